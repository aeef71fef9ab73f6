using System;
using System.Linq;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AlbeVik
{
    /// <summary>
    /// This is the class which will be called in case if any Outlook item is present
    /// </summary>
    
    internal partial class OLHandler
    {
        /// <summary>
        /// This method is used to find the items that are deleted from Outlook
        /// </summary>
        /// <param name="NewSyncfolder">Folder that is being synchronised</param>
        private void findDeleteData(Outlook.MAPIFolder NewSyncfolder)
        {
            XmlNodeList datanodes = mapolzoho.GetNodeList("//" + ItemName);
            string folderchagned = zohoconf.GetValue("//" + ModuleName + "FolderChanged");
            string categorychanged = zohoconf.GetValue("//" + ModuleName + "CategoryChanged");
            // The selected categories are read once here and reused for every mapping in the loop.
            string catagories = getSelectedCategories();
            
            // The scan runs only when neither the folder nor the category setting is "Yes"; the
            // match is exact and case-sensitive.
            if (!folderchagned.Equals("Yes") && !categorychanged.Equals("Yes"))
            {
                for (int i = 0; i < datanodes.Count; i++)
                {
                    // Every mapping node must carry an "entryid" attribute, or this line throws.
                    string entryid = datanodes[i].Attributes["entryid"].Value;
                    AFolders.WriteLog("Entryid:" + entryid, false);
                    dynamic item = GetItemFromID(entryid);
                    if (item != null)
                    {
                        //the item has moved to another folder, fails the module check or is no longer in the selected categories
                        if (!NewSyncfolder.FolderPath.Equals(item.Parent.FolderPath) || !ModuleCheck_IsnotNull(item) || !olitemInSelectedCategories(item, catagories))
                        {
                            // The entityid attribute is copied onto the item's XML so the queued
                            // deletion can be matched to its mapping.
                            XMLDoc itemNode = ItemToXML(getFieldsForDisplay(false), item.ItemProperties);
                            itemNode.AddAttrib(itemNode.GetNode("//" + ItemName), "entityid", datanodes[i].Attributes["entityid"].Value);
                            deleteData.MergeXML(itemNode);
                        }
                    }
                    else
                        datanodes[i].ParentNode.RemoveChild(datanodes[i]);
                }
            }
        }
        /// <summary>
        /// This function return the Outlook item corresponding to the Entryid
        /// </summary>
        /// <param name="Entryid">EntryID of type string</param>
        /// <returns>Outlook Item</returns>
        private dynamic GetItemFromID(string Entryid)
        {
            // Any failure to resolve the EntryID returns null, which the caller takes as a missing
            // item and drops the mapping.
            try
            {
                return nameSapaceObj.GetItemFromID(Entryid);
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
}
}
