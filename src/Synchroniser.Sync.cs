using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlbeVik.Forms;

namespace AlbeVik
{
    /// <summary>
    /// The two-way sync of contacts, tasks and events, and its conflict resolution.
    /// </summary>
    partial class Synchroniser
    {
        public static string ntfyconflict = "0";

        /// <summary>
        /// The module whose sync is running; null when none runs or it was cancelled.
        /// </summary>
        private static string syncModule;
        /// <summary>
        /// The pairs found on both sides (entryid, Outlook name, entityid, CRM name, wins, action)
        /// and the two versions of each conflicting pair, as ConflictResForm shows them.
        /// </summary>
        private static List<string[]> syncPairs = new List<string[]>();
        private static XMLDoc crmVersions = new XMLDoc();
        private static XMLDoc olVersions = new XMLDoc();
        /// <summary>
        /// Records added, changed and deleted in the CRM by this sync, for the closing message.
        /// </summary>
        private static int[] sentCounts = new int[3];

        /// <summary>
        /// Records per request; Updateitems and BulkItems_CRM send at most 500 at a time.
        /// </summary>
        public static int getDataSendLimit()
        {
            return 500;
        }

        /// <summary>
        /// Sends the new Outlook items. Each created record is mapped and leaves addData; a record
        /// that the CRM already holds is mapped to it and returned, to be sent as a change instead.
        /// Items that already carry an entityid are left to PutAddedData_Duplicated_CRM.
        /// </summary>
        public static XMLDoc PutAddedData_CRM(string module, XMLDoc addData, XMLDoc mapDoc, bool completeSync, bool synOrgData)
        {
            OLHandler handler = OLhandler(module);
            XMLDoc duplicates = new XMLDoc();
            duplicates.CreateRLoadXMLDoc("modifieditems", "");
            XMLDoc toSend = new XMLDoc();
            toSend.CreateRLoadXMLDoc("additems", "");
            foreach (XmlNode item in records(addData))
            {
                if (attribute(item, "entityid") == "")
                    toSend.MergeNode(item);
            }
            ProgressHandler.startFunctionProgress(11, string.Format(Properties.Resources.Progress2_11, UrlConstantClass.productName));
            if (toSend.Count() == 0)
                return duplicates;
            XMLDoc answer = new EvdezaCRMHandler().Updateitems(module, Constants.Add, toSend, completeSync, synOrgData);
            foreach (XmlNode result in answer.XmlDocObj.DocumentElement.ChildNodes)
            {
                string entryid = attribute(result, "entryid"), entityid = attribute(result, "entityid");
                XmlNode sent = addData.GetNode("//" + handler.ItemName + "[@entryid='" + entryid + "']");
                if (sent == null || entityid == "")
                    continue;
                addMapping(mapDoc, handler.ItemName, attribute(result, "status") == "duplicate" ? "evdeza" : "outlook", entityid, entryid);
                if (attribute(result, "status") == "duplicate")
                {
                    addData.AddAttrib(sent, "entityid", entityid);
                    duplicates.MergeNode(sent);
                }
                else
                    sentCounts[0]++;
                sent.ParentNode.RemoveChild(sent);
            }
            mapDoc.Savefile();
            return duplicates;
        }

        /// <summary>
        /// Sends the new Outlook items that a conflict resolution paired with a CRM record (they
        /// carry its entityid and Outlook won): the record takes the Outlook version, the pair is
        /// mapped and the item leaves addData.
        /// </summary>
        public static void PutAddedData_Duplicated_CRM(string module, XMLDoc addData, XMLDoc mapDoc, bool completeSync)
        {
            OLHandler handler = OLhandler(module);
            XMLDoc toSend = new XMLDoc();
            toSend.CreateRLoadXMLDoc("additems", "");
            foreach (XmlNode item in records(addData))
            {
                if (attribute(item, "entityid") != "")
                    toSend.MergeNode(item);
            }
            if (toSend.Count() == 0)
                return;
            ProgressHandler.startFunctionProgress(12, string.Format(Properties.Resources.Progress2_11, UrlConstantClass.productName));
            XMLDoc answer = new EvdezaCRMHandler().BulkItems_CRM(module, toSend, Constants.Modify, completeSync);
            foreach (XmlNode result in answer.XmlDocObj.DocumentElement.ChildNodes)
            {
                string entryid = attribute(result, "entryid"), entityid = attribute(result, "entityid");
                XmlNode sent = addData.GetNode("//" + handler.ItemName + "[@entryid='" + entryid + "']");
                if (sent == null || entityid == "")
                    continue;
                addMapping(mapDoc, handler.ItemName, "evdeza", entityid, entryid);
                sent.ParentNode.RemoveChild(sent);
                sentCounts[1]++;
            }
            mapDoc.Savefile();
        }

        /// <summary>
        /// Sends the changed Outlook items; each one the CRM answered leaves modifyData.
        /// </summary>
        public static void PutModifiedData_CRM(string module, XMLDoc modifyData, bool completeSync, bool synOrgData)
        {
            OLHandler handler = OLhandler(module);
            ProgressHandler.startFunctionProgress(13, string.Format(Properties.Resources.Progress2_13, UrlConstantClass.productName));
            if (modifyData.Count() == 0)
                return;
            XMLDoc answer = new EvdezaCRMHandler().Updateitems(module, Constants.Modify, modifyData, completeSync, synOrgData);
            foreach (XmlNode result in answer.XmlDocObj.DocumentElement.ChildNodes)
            {
                XmlNode sent = modifyData.GetNode("//" + handler.ItemName + "[@entityid='" + attribute(result, "entityid") + "']");
                if (sent == null)
                    continue;
                sent.ParentNode.RemoveChild(sent);
                sentCounts[1]++;
            }
        }

        /// <summary>
        /// Deletes the records of the items deleted or moved out in Outlook; each one the CRM
        /// answered loses its mapping and leaves deleteData.
        /// </summary>
        public static void PutDeletedData_CRM(string module, XMLDoc deleteData, XMLDoc mapDoc, bool completeSync, bool synOrgData)
        {
            OLHandler handler = OLhandler(module);
            ProgressHandler.startFunctionProgress(14, string.Format(Properties.Resources.Progress2_14, UrlConstantClass.productName));
            if (deleteData.Count() == 0)
                return;
            XMLDoc answer = new EvdezaCRMHandler().Updateitems(module, Constants.Delete, deleteData, completeSync, synOrgData);
            foreach (XmlNode result in answer.XmlDocObj.DocumentElement.ChildNodes)
            {
                string entityid = attribute(result, "entityid");
                if (entityid == "")
                    continue;
                deleteData.DeleteNode("//" + handler.ItemName + "[@entityid='" + entityid + "']");
                mapDoc.DeleteNode("//" + handler.ItemName + "[@entityid='" + entityid + "']");
                sentCounts[2]++;
            }
            mapDoc.Savefile();
        }

        /// <summary>
        /// Ends a cancelled sync: the progress closes, the module's configuration, mapping and
        /// pending files are read again as they were saved (what was already sent stays sent and
        /// mapped), and the handler listens again.
        /// </summary>
        public static void returnToBeforeSyncState()
        {
            ProgressHandler.CloseProgressHandler();
            if (syncModule == null)
                return;
            AFolders.WriteLog("returnToBeforeSyncState " + syncModule, false);
            OLHandler handler = OLhandler(syncModule);
            syncModule = null;
            zohoconf.CreateRLoadXMLDoc("zohocrm", AFolders.EvdezaConf);
            handler.mapolzoho.CreateRLoadXMLDoc("mapolzoho", AFolders.MapOlEvdeza(handler.ModuleName));
            handler.LoadXMLFiles();
            handler.ListenFld = true;
        }

        /// <summary>
        /// Lists the conflicting pairs: entryid, Outlook name, entityid, CRM name, wins, action.
        /// </summary>
        public static void LoadConflictResolver(DataGridView nameList)
        {
            foreach (string[] pair in syncPairs)
            {
                if (pair[4] != "NoConflict")
                    nameList.Rows.Add(pair);
            }
        }

        /// <summary>
        /// Shows a pair field by field, the Outlook value beside the CRM value.
        /// </summary>
        public static void LoadDetailConflictView(DataGridView detailView, string entryid, string entityid)
        {
            OLHandler handler = OLhandler(syncModule);
            XmlNode olItem = olVersions.GetNode("//" + handler.ItemName + "[@entryid='" + entryid + "']");
            XmlNode crmItem = crmVersions.GetNode("//" + handler.ItemName + "[@entityid='" + entityid + "']");
            foreach (System.Collections.DictionaryEntry field in handler.getFieldMap())
            {
                XmlNode olValue = olItem == null ? null : olItem.SelectSingleNode((string)field.Key);
                XmlNode crmValue = crmItem == null ? null : crmItem.SelectSingleNode((string)field.Key);
                detailView.Rows.Add(((Field)field.Value).DisplayField, olValue == null ? "" : olValue.InnerText,
                    crmValue == null ? "" : crmValue.InnerText, entryid, entityid, field.Key);
            }
        }

        /// <summary>
        /// Keeps each row's choice ("1" Outlook wins, "2" CRM wins) for the sync to apply.
        /// </summary>
        public static void SaveConflictResolver(DataGridView nameList, string module)
        {
            foreach (DataGridViewRow row in nameList.Rows)
            {
                string[] pair = syncPairs.Find(p => p[0] == (string)row.Cells[0].Value && p[2] == (string)row.Cells[2].Value);
                if (pair != null)
                    pair[4] = (string)row.Cells[4].Value;
            }
        }

        /// <summary>
        /// Two-way sync of one module, its steps in the order of the progress bar: the CRM's
        /// additions, changes and deletions (1, 2, 4, 5), the Outlook changes (6), a changed folder
        /// or categories (8, 9), the pairs found on both sides (7, 10) with their conflicts
        /// resolved, the Outlook changes sent, and the CRM changes written to Outlook (16-18).
        /// A cancel at any step returns to the state before the sync.
        /// </summary>
        public void DoSync(string module)
        {
            OLHandler handler = OLhandler(module);
            if (handler.syncFolderIsNull())
            {
                SettingsForm settings = new SettingsForm(module);
                settings.StartPosition = FormStartPosition.CenterScreen;
                settings.ShowDialog();
                if (handler.syncFolderIsNull())
                    return;
            }
            try
            {
                runSync(handler, module);
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in DoSync", ex);
                returnToBeforeSyncState();
            }
        }

        private void runSync(OLHandler handler, string module)
        {
            AFolders.WriteLog("Inside DoSync " + module, false);
            syncModule = module;
            sentCounts = new int[3];
            handler.ListenFld = false;
            handler.saveXML();
            if (zohoconf.GetNode("//" + module + "Time") == null)
                zohoconf.AddChild("", module + "Time", "", false, true);
            zohoconf.Savefile();
            string title = module == Constants.contactModule ? Properties.Resources.Menu_syncCnts
                : module == Constants.taskModule ? Properties.Resources.Menu_syncTasks : Properties.Resources.Menu_syncEvnts;
            ProgressHandler.StartProgressHandler(18, title);

            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            string lastSync = handler.EvdezaLST.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            XMLDoc crmAdded = crm.get_AddData(module, lastSync, handler.SynOrgData);
            if (stopped(crmAdded == null)) return;
            XMLDoc crmModified = crm.get_ModifyData(module, lastSync, handler.SynOrgData);
            if (stopped(crmModified == null)) return;
            // Records already mapped were added from here.
            foreach (XmlNode record in records(crmAdded))
            {
                if (handler.mapolzoho.GetNode("//" + handler.ItemName + "[@entityid='" + attribute(record, "entityid") + "']") != null)
                    record.ParentNode.RemoveChild(record);
            }
            if (module == Constants.eventModule)
            {
                foreach (XmlNode record in records(crmAdded))
                    CalenderHandler.ConvertGMTtoLocalTime(record);
                foreach (XmlNode record in records(crmModified))
                    CalenderHandler.ConvertGMTtoLocalTime(record);
            }
            string deletedIds = crm.get_DeleteData(module, handler.mapolzoho, handler.SynOrgData);
            if (stopped(deletedIds == null)) return;
            XMLDoc crmDeleted = handler.DeletedItemsDetails(deletedIds);
            if (stopped(crmDeleted == null)) return;

            XMLDoc localAdded = handler.AddData;
            if (stopped(localAdded == null)) return;
            // Each of the two rebuilds the deletions from the mapping, and the folder's one also
            // checks the categories, so only one runs.
            XMLDoc moved = null;
            if (zohoconf.GetValue("//" + module + "FolderChanged") == "Yes")
            {
                moved = handler.get_ItemsFromOldFld();
                if (stopped(moved == null)) return;
            }
            else if (zohoconf.GetValue("//" + module + "CategoryChanged") == "Yes")
            {
                handler.DltItemsInOtherCategory();
                if (stopped()) return;
            }
            zohoconf.AddChild("", module + "FolderChanged", "No", false, true);
            zohoconf.AddChild("", module + "CategoryChanged", "No", false, true);
            // Nothing more is sent for a record deleted in the CRM.
            foreach (XmlNode record in records(crmDeleted))
            {
                handler.ModifyData.DeleteNode("//" + handler.ItemName + "[@entityid='" + attribute(record, "entityid") + "']");
                handler.DeleteData.DeleteNode("//" + handler.ItemName + "[@entityid='" + attribute(record, "entityid") + "']");
            }

            crmVersions = new XMLDoc();
            olVersions = new XMLDoc();
            syncPairs = handler.Add_duplicateCheck(crmAdded, localAdded, crmVersions, olVersions, ntfyconflict);
            if (stopped(syncPairs == null)) return;
            handler.Modify_duplicateCheck(crmModified, handler.ModifyData, crmVersions, olVersions, ntfyconflict, syncPairs);
            if (stopped()) return;
            if (ntfyconflict == "0" && syncPairs.Exists(p => p[4] != "NoConflict"))
            {
                ConflictResForm conflictForm = new ConflictResForm(module);
                conflictForm.StartPosition = FormStartPosition.CenterScreen;
                conflictForm.ShowDialog();
                if (stopped()) return;
            }
            // A pair is mapped; the winner's version goes to the other side (an added pair that
            // Outlook won through PutAddedData_Duplicated_CRM).
            foreach (string[] pair in syncPairs)
            {
                if (pair[5] == "Add" && pair[4] != "1")
                    addMapping(handler.mapolzoho, handler.ItemName, "evdeza", pair[2], pair[0]);
                if (pair[4] == "1")
                    (pair[5] == "Add" ? localAdded : handler.ModifyData).MergeNode(olVersions.GetNode("//" + handler.ItemName + "[@entryid='" + pair[0] + "']"));
                else if (pair[4] == "2")
                    crmModified.MergeNode(crmVersions.GetNode("//" + handler.ItemName + "[@entityid='" + pair[2] + "']"));
            }

            handler.SyncOL_CRM(true);
            if (stopped()) return;

            if (moved != null)
                crmAdded.MergeXML(moved);
            int[] written = { crmAdded.Count(), crmModified.Count(), 0 };
            handler.PutAddedData_OL(crmAdded);
            if (stopped()) return;
            handler.PutModifiedData_OL(crmModified);
            if (stopped()) return;
            written[0] -= crmAdded.Count();
            written[1] -= crmModified.Count();
            if (crmDeleted.Count() > 0)
            {
                string names = "";
                foreach (XmlNode record in records(crmDeleted))
                    names += handler.GetFullIdentity(record).Trim() + "\n";
                if (MessageBox.Show(string.Format(Properties.Resources.MsgBox_ConfirmCRMDelete, UrlConstantClass.productName, names),
                    string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    written[2] = crmDeleted.Count();
                    handler.PutDeletedData_OL(crmDeleted);
                    if (stopped()) return;
                }
                else
                {
                    // The Outlook items stay, no longer linked to a record.
                    foreach (XmlNode record in records(crmDeleted))
                        handler.mapolzoho.DeleteNode("//" + handler.ItemName + "[@entityid='" + attribute(record, "entityid") + "']");
                }
            }

            zohoconf.AddChild("//" + module + "Time", "evdezaLST", crm.evdezaTime, true, true);
            handler.saveXML();
            zohoconf.Savefile();
            handler.ListenFld = true;
            syncModule = null;
            ProgressHandler.CloseProgressHandler();
            AFolders.WriteLog("DoSync done " + module, false);
            MessageBox.Show(string.Format(Properties.Resources.MsgBox_SyncDone, UrlConstantClass.productName, written[0], written[1], written[2], sentCounts[0], sentCounts[1], sentCounts[2]),
                string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True when the step failed or the sync was cancelled; the state before the sync is then
        /// back.
        /// </summary>
        private static bool stopped(bool failed = false)
        {
            if (!failed && syncModule != null && !ProgressHandler.isProgressCancelled())
                return false;
            returnToBeforeSyncState();
            return true;
        }

        private static void addMapping(XMLDoc mapDoc, string itemName, string createdAt, string entityid, string entryid)
        {
            mapDoc.DeleteNode("//" + itemName + "[@entryid='" + entryid + "']");
            XmlNode node = mapDoc.AddChild("", itemName, "", false, false);
            mapDoc.AddAttrib(node, "createdAt", createdAt);
            mapDoc.AddAttrib(node, "entityid", entityid);
            mapDoc.AddAttrib(node, "entryid", entryid);
        }

        private static List<XmlNode> records(XMLDoc doc)
        {
            return new List<XmlNode>(doc.XmlDocObj.DocumentElement.ChildNodes.Cast<XmlNode>());
        }

        private static string attribute(XmlNode node, string name)
        {
            return node.Attributes != null && node.Attributes[name] != null ? node.Attributes[name].Value : "";
        }
    }
}
