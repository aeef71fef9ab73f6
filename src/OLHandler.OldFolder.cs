/*
 * Sorts the items recorded in the mapping document by where their Outlook counterpart now sits.
 * Items moved out of the sync folder into another non-deleted folder, and carrying no createdAt
 * attribute, are serialized for re-adding into both the returned XML and modifyData. Items still
 * in the sync folder that pass the module and category checks are skipped. Every other mapped item
 * is written to deleteData, and entries whose Outlook item no longer resolves are dropped from the
 * mapping. Progress advances across the loop and the method returns null if the user cancels.
 */
using System;
using System.Xml;
using Microsoft.Office.Interop.Outlook;
using AlbeVik;
using AlbeVik.Properties;
using System.Windows.Forms;

namespace AlbeVik
{
    internal partial class OLHandler
    {
        public XMLDoc get_ItemsFromOldFld()
        {
            AFolders.WriteLog("Inside get_ItemsFromOldFld", false);
            XMLDoc retXML = new XMLDoc();
            ProgressHandler.startFunctionProgress(8, Resources.Progress1_08);
            retXML.CreateRLoadXMLDoc("additems", "");
            // Any existing delete-data file for this module is removed before deleteData is set up
            // from that same path.
            if (System.IO.File.Exists(AFolders.DeleteData(ModuleName)))
            {
                System.IO.File.Delete(AFolders.DeleteData(ModuleName));
            }

            string selectedCategories = getSelectedCategories();

            deleteData.CreateRLoadXMLDoc("deleteitems", AFolders.DeleteData(ModuleName));

            XmlNodeList mapNodes = mapolzoho.GetNodeList("//" + ItemName);
            double proIncre = 0.0;
            // The loop's share of the bar is 80 points split evenly, e.g. 40 nodes give 2.0 per
            // node; with no nodes the increment stays 0 and the division is skipped.
            if (mapNodes.Count > 0)
            {
                proIncre = 80.0 / mapNodes.Count;
            }
            AFolders.WriteLog("proIncre:" + proIncre.ToString(), false);
            for (int i = 0; i < mapNodes.Count; i++)
            {
                // On cancel the caller gets null, not the partial result.
                if (ProgressHandler.isProgressCancelled()) { return null; }
                ProgressHandler.FunctionProgress += proIncre;
                dynamic objItem = null;
                var outlookID = mapNodes[i].Attributes["entryid"].Value;
                // Default used when the node has no createdAt attribute; only such items qualify
                // for re-adding below.
                string createdAt = "evdeza";
                if (mapNodes[i].Attributes["createdAt"] != null)
                {
                    createdAt = mapNodes[i].Attributes["createdAt"].Value;
                }
                try
                {
                    objItem = GetItemFromID(outlookID);
                    if (objItem == null)
                    {
                        // The entry no longer resolves to an Outlook item, so it leaves the
                        // mapping and gets no delete record.
                        mapNodes[i].ParentNode.RemoveChild(mapNodes[i]);
                        continue;
                    }
                    string curFName = objItem.Parent.FolderPath;
                    if (!curFName.Contains("Deleted Items") && !curFName.Equals(syncFolder.FolderPath))
                    {
                        if (createdAt == "evdeza")
                        {
                            if (ModuleCheck_IsnotNull(objItem) && olitemInSelectedCategories(objItem, selectedCategories))
                            {
                                // The same serialized item, tagged with its entityid, goes into
                                // both the returned XML and modifyData.
                                XMLDoc olItemXML = ItemToXML(getFieldMap(), objItem.ItemProperties);
                                olItemXML.AddAttrib(olItemXML.GetNode("//" + ItemName), "entityid", mapNodes[i].Attributes["entityid"].Value);
                                retXML.MergeXML(olItemXML);
                                modifyData.MergeXML(olItemXML);
                                continue;
                            }
                        }
                    }
                    else if (curFName.Equals(syncFolder.FolderPath))
                    {
                        if (ModuleCheck_IsnotNull(objItem) && olitemInSelectedCategories(objItem, selectedCategories))
                        {
                            continue;
                        }
                    }
                }
                catch (System.Exception)
                {
                }

                // Reached by every path that did not continue above, including caught exceptions,
                // so those items are recorded for deletion using the display fields.
                XMLDoc deleteItemXml = ItemToXML(getFieldsForDisplay(false), objItem.ItemProperties);
                deleteItemXml.AddAttrib(deleteItemXml.GetNode("//" + ItemName), "entityid", mapNodes[i].Attributes["entityid"].Value);
                deleteData.MergeXML(deleteItemXml);
            }
            // Pins progress to exactly 80 at the end of the loop.
            ProgressHandler.FunctionProgress = 80;
            return retXML;
        }
    }
}
