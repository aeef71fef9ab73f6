/*
 * Builds a list of items to delete from this module's mapping entries. Each mapped Outlook item
 * that has left the sync folder, fails ModuleCheck_IsnotNull or is outside the selected categories
 * is added to deleteData with its entityid. Entries whose item no longer resolves are dropped from
 * the mapping. Progress goes through ProgressHandler and can be cancelled between entries.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Net.Mail;


namespace AlbeVik
{
    partial class OLHandler
    {

        #region Delete Items in Other Category
        public void DltItemsInOtherCategory()
        {
            AFolders.WriteLog("Inside " + "DltItemsInOtherCategory", false);
            ProgressHandler.startFunctionProgress(9, AlbeVik.Properties.Resources.Progress1_09);
            string selectedCat = getSelectedCategories();
            // Any delete file left from an earlier run is removed before the deleteitems document
            // is set up at that path.
            if (System.IO.File.Exists(AFolders.DeleteData(this.ModuleName)))
            {
                System.IO.File.Delete(AFolders.DeleteData(this.ModuleName));
            }
            this.deleteData.CreateRLoadXMLDoc("deleteitems", AFolders.DeleteData(this.ModuleName));
            System.Xml.XmlNodeList mapNodes = mapolzoho.GetNodeList("//" + this.ItemName);
            double steps = 0;
            // Each entry advances progress by an equal share, so with 4 entries steps is 25. With
            // no entries, steps stays 0 and the loop is skipped.
            if (mapNodes.Count > 0)
                steps = 100.0 / mapNodes.Count;
            for (int x = 0; x < mapNodes.Count; x++)
            {
                // Cancelling returns without setting progress to 100, and deleteData keeps only
                // the entries handled so far.
                if (ProgressHandler.isProgressCancelled())
                {
                    return;
                }
                dynamic olItem = null;
                try
                {
                    string entryID = mapNodes[x].Attributes["entryid"].Value;
                    olItem = this.GetItemFromID(entryID);
                    if (olItem != null)
                    {
                        if (!olItem.Parent.FolderPath.Equals(this.syncFolder.FolderPath)
                            || !ModuleCheck_IsnotNull(olItem)
                            || !olitemInSelectedCategories(olItem, selectedCat))
                        {
                            XMLDoc Doc = ItemToXML(this.getFieldsForDisplay(false), olItem.ItemProperties);
                            Doc.AddAttrib(Doc.GetNode("//" + this.ItemName), "entityid", mapNodes[x].Attributes["entityid"].Value);
                            this.deleteData.MergeXML(Doc);
                        }
                    }
                    else
                    {
                        // An entry whose item no longer resolves is removed from the mapping
                        // rather than queued for deletion.
                        mapNodes[x].ParentNode.RemoveChild(mapNodes[x]);
                    }
                }
                catch (Exception ex)
                {
                    // A failing entry is logged and skipped, and progress still advances for it.
                    AFolders.WriteError("Error in DltItemsInOtherCategory", ex);
                }
                ProgressHandler.FunctionProgress = ProgressHandler.FunctionProgress + steps;
            }
            ProgressHandler.FunctionProgress = 100;

        }
        #endregion Delete Items in Other Category
    }
}
