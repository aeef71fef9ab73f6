/*
 * Handles two Outlook sync tasks: rebuilding the synced folder's COM objects, and recording which
 * remote entity an Outlook item maps to. clearEvents releases the folder's item collection and
 * event source, then reopens the folder by its saved EntryID so fresh objects replace them.
 * old_newMapping finds an item, rewrites its mapping node in mapolzoho, and queues the item's
 * fields into deleteData when it no longer belongs to the sync.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using System.Collections.Specialized;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlbeVik
{
    internal partial class OLHandler
    {
        public virtual void clearEvents()
        {

            AFolders.WriteLog("Inside clearEvents", false);
            if (items != null)
            {
                if (FolderEvent != null)
                {
                    // The id is captured before the release so the folder can be reopened and new
                    // items and event objects obtained from it.
                    string folderID = syncFolder.EntryID;
                    // FinalReleaseComObject drops the runtime wrapper whatever its reference
                    // count, so any other reference to these wrappers becomes unusable.
                    Marshal.FinalReleaseComObject(items);
                    Marshal.FinalReleaseComObject(FolderEvent);

                    syncFolder = nameSapaceObj.GetFolderFromID(folderID, Type.Missing);
                    items = syncFolder.Items;
                    FolderEvent = (MAPIFolderEvents_12_Event)syncFolder;
                }
            }
        }



        /// <summary>
        /// Returns 0 when no item matches entryid, 1 when the item's MessageClass equals ItemType
        /// and its mapping was rewritten, and 2 otherwise, including after any exception.
        /// </summary>
        public int old_newMapping(string entryid, string entityid)
        {
            Object olItem;
            try
            {
                olItem = GetItemFromID(entryid);

                if (olItem == null)
                {
                    return 0;
                }

                if (ItemType.Equals(((dynamic)olItem).MessageClass))
                {
                    // A prior node for this entryid is removed so the node added below replaces it
                    // rather than sitting beside it.
                    System.Xml.XmlNode node = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + entryid + "']");
                    if (node != null)
                    {
                        mapolzoho.XmlDocObj.DocumentElement.RemoveChild(node);
                    }

                    System.Xml.XmlNode itemNode = mapolzoho.AddChild("", ItemName, "", false);
                    mapolzoho.AddAttrib(itemNode, "createdAt", "evdeza");
                    mapolzoho.AddAttrib(itemNode, "entityid", entityid);
                    mapolzoho.AddAttrib(itemNode, "entryid", entryid);

                    // The item is queued for deletion if it has moved out of syncFolder, fails
                    // ModuleCheck_IsnotNull, or is outside SelectedCategories.
                    if (!syncFolder.FolderPath.Equals(((dynamic)olItem).Parent.FolderPath) || !ModuleCheck_IsnotNull((dynamic)olItem) || !olitemInSelectedCategories((dynamic)olItem, SelectedCategories))
                    {
                        OrderedDictionary fieldDict = getFieldsForDisplay(false);
                        XMLDoc doc = ItemToXML(fieldDict, ((dynamic)olItem).ItemProperties);
                        doc.AddAttrib(doc.GetNode("//" + ItemName), "entityid", entityid);
                        deleteData.MergeXML(doc);
                    }
                    return 1;
                }

            }
            catch (System.Exception)
            {
            }
            return 2;
        }
    }
}
