/*
 * Applies queued XML change records to Outlook items, detects records that exist on both sides,
 * and drives the push of queued Outlook changes through Synchroniser. The Put*_OL methods consume
 * the record children of a document's root, changing Outlook items and keeping mapolzoho in step,
 * where each mapping element pairs an Outlook entryid with a remote entityid. The duplicate checks
 * match records between the two add queues or the two modify queues, compare mapped fields with
 * HasConflict, copy conflicting pairs into the two modify documents and report each pair as a
 * six-string row. SyncOL_CRM then sends addData, modifyData and deleteData in that order.
 * Progress, cancellation and persistence are shared through ProgressHandler and the XMLDoc fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Collections.Specialized;
using System.Xml;
using System.Windows.Forms;

namespace AlbeVik
{
    partial class OLHandler
    {
        /// <summary>
        /// Records with an entryid already exist in Outlook and are moved into syncFolder. Records
        /// without one are created through CreateItem and get a new mapping element. Each record
        /// that succeeds is removed from the input, so after a cancel the input holds only records
        /// not yet done.
        /// </summary>
        public void PutAddedData_OL(XMLDoc zohotoolAdd)
        {
            ProgressHandler.startFunctionProgress(16, Properties.Resources.Progress2_16);
            XmlNode zData = zohotoolAdd.XmlDocObj.DocumentElement;
            AFolders.WriteLog("zohotoolAdd.Count:" + zohotoolAdd.Count(), false);
            // With no records this is a double division by zero, which gives infinity rather than
            // throwing, and the loop body never runs to use it.
            double progPer = 100.0 / zData.ChildNodes.Count;
            for (int i = 0; i < zData.ChildNodes.Count; i++)
            {
                AFolders.WriteLog("Inside Loop",false);
                if (ProgressHandler.isProgressCancelled())
                {
                    return;
                }
                try
                {
                    XmlAttribute id = zData.ChildNodes[i].Attributes["entryid"];
                    if (id != null)
                    {

                        var o = GetItemFromID(id.Value);
                        // Move returns the moved item, and its EntryID replaces the old id in the
                        // mapping. The mapping lookup on the next line still uses the old id,
                        // which is why it matches.
                        string newEntryID = o.Move(syncFolder).EntryID;
                        XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + id.Value + "']");

                        mapolzoho.AddAttrib(mapNode, "entryid", newEntryID);
                    }
                    else
                    {
                        AFolders.WriteLog("New Creation",false);
                        string newEntryID = CreateItem(zData.ChildNodes[i]);
                        // An empty id means nothing was created, so no mapping is written. The
                        // base CreateItem always returns empty, so only an override produces
                        // mappings.
                        if (!newEntryID.Equals(""))
                        {
                            XmlNode keyMap = mapolzoho.AddChild("", ItemName, "", false, false, null);
                            mapolzoho.AddAttrib(keyMap, "createdAt", "evdeza");
                            mapolzoho.AddAttrib(keyMap, "entityid", zData.ChildNodes[i].Attributes["entityid"].Value);
                            mapolzoho.AddAttrib(keyMap, "entryid", newEntryID);
                        }
                    }
                    // Removing a child shifts later siblings down one index, and the decrement
                    // makes the next pass read the same index. For example, with three records,
                    // removing index 0 sets i to -1, then 0, which now holds the former second
                    // record.
                    zData.RemoveChild(zData.ChildNodes[i]);
                    i--;
                    // Saving after every record keeps the mappings made so far on disk if a later
                    // record fails.
                    mapolzoho.Savefile();
                }
                catch (Exception ex)
                {
                    // A failed record is neither removed nor re-indexed, so the loop moves past it
                    // and it stays in the input document.
                    AFolders.WriteError("Error in PutAddedData_OL", ex);
                }
                ProgressHandler.FunctionProgress += progPer;
            }
            mapolzoho.Savefile();
        }
        /// <summary>
        /// Finds the mapping by entityid, loads the mapped Outlook item, writes the record's fields
        /// into it through XMLtoItem with the field map, and saves it. Records with no entityid, no
        /// mapping or no item are still removed as done. The mapping is read but not changed, so it
        /// is not saved here.
        /// </summary>
        public void PutModifiedData_OL(XMLDoc zohotoolModify)
        {
            ProgressHandler.startFunctionProgress(17, Properties.Resources.Progress2_17);
            XmlNode zData = zohotoolModify.XmlDocObj.DocumentElement;
            double progPer = 100.0 / zData.ChildNodes.Count;
            for (int i = 0; i < zData.ChildNodes.Count; i++)
            {
                if (ProgressHandler.isProgressCancelled())
                {
                    return;
                }
                try
                {
                    XmlAttribute id = zData.ChildNodes[i].Attributes["entityid"];
                    if (id != null)
                    {
                        XmlNode keyMap = mapolzoho.GetNode("//" + ItemName + "[@entityid='" + id.Value + "']");
                        if (keyMap != null)
                        {
                            string olEntryId = keyMap.Attributes["entryid"].Value;

                            var o = GetItemFromID(olEntryId);

                            if (o != null)
                            {
                                XMLtoItem(getFieldMap(), o.ItemProperties, zData.ChildNodes[i]);
                                o.Save();
                            }

                        }
                    }

                    zData.RemoveChild(zData.ChildNodes[i]);
                    i--;
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in PutModifiedData_OL", ex);
                }
                ProgressHandler.FunctionProgress += progPer;
            }
        }
        /// <summary>
        /// The index is never incremented. Every pass removes the front record, even after an
        /// exception, so the loop runs until the input is empty or progress is cancelled. A missing
        /// entryid attribute throws inside the try, is logged, and the record is still dropped.
        /// </summary>
        public void PutDeletedData_OL(XMLDoc zohotoolDelete)
        {
            ProgressHandler.startFunctionProgress(18, Properties.Resources.Progress2_18);
            XmlNode zData = zohotoolDelete.XmlDocObj.DocumentElement;
            double progPer = 100.0 / zData.ChildNodes.Count;
            int i = 0;
            while (i < zData.ChildNodes.Count)
            {
                if (ProgressHandler.isProgressCancelled())
                {
                    return;
                }
                try
                {

                    string olEntryId = zData.ChildNodes[i].Attributes["entryid"].Value;

                    var o = GetItemFromID(olEntryId);

                    if (o != null)
                    {
                        // The mapping is removed only when the Outlook item was found and deleted.
                        // When GetItemFromID returns null, the mapping element stays.
                        o.Delete();

                        XmlNode keyMap = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + olEntryId + "']");

                        if (keyMap != null)
                        {
                            keyMap.ParentNode.RemoveChild(keyMap);
                        }
                    }
                    mapolzoho.Savefile();
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in PutDeletedData_OL", ex);
                }
                zData.RemoveChild(zData.ChildNodes[i]);
                ProgressHandler.FunctionProgress += progPer;
            }
            mapolzoho.Savefile();
        }
        protected virtual string CreateItem(XmlNode item)
        {
            // Returning empty means no item was created, and callers then skip adding a mapping.
            return "";
        }


        /// <summary>
        /// Stores OLLST, formatted with evdezaDateFormat, as the FCT value under the module's time
        /// element, then saves the add, modify and config documents. deleteData is not saved here.
        /// </summary>
        public void saveXMLdataFile()
        {
            string filetime = OLLST.ToString(evdezaDateFormat);
            AFolders.WriteLog("FCT:" + filetime, false);
            zohoconf.AddChild("//" + ModuleName + "Time", "FCT", filetime, true, true, null);
            addData.Savefile();
            modifyData.Savefile();
            zohoconf.Savefile();
        }

        public void saveXML()
        {
            addData.Savefile();
            modifyData.Savefile();
            deleteData.Savefile();

            mapolzoho.Savefile();
        }

        public virtual XmlNode searchForOLItem(XMLDoc oltozohoAdd, XmlNode ZChild)
        {
            // Returning null means no match, so Add_duplicateCheck pairs nothing unless this is
            // overridden.
            return null;
        }
        /// <summary>
        /// Each row is laid out as: Outlook entryid, Outlook identity, remote entityid, remote
        /// identity, a state of NoConflict, 1 or 2, and Add or Modify. A cancel returns null
        /// instead of a list, and callers must tell the two apart.
        /// </summary>
        public List<string[]> Add_duplicateCheck(XMLDoc zohotoolAdd, XMLDoc oltozohoAdd, XMLDoc Modify_evdeza, XMLDoc Modify_ol, string ConflictAction)
        {
            List<string[]> DuplicateMap = new List<string[]>();
            AFolders.WriteLog("Inside Add_duplicateCheck", false);

            XmlNode zData = zohotoolAdd.XmlDocObj.DocumentElement;
            XmlNode olData = oltozohoAdd.XmlDocObj.DocumentElement;


            Modify_evdeza.CreateRLoadXMLDoc("Modifyzoho", "");
            Modify_ol.CreateRLoadXMLDoc("Modifyol", "");
            ProgressHandler.startFunctionProgress(7, Properties.Resources.Progress1_07);
            // Pairs need records on both sides. Otherwise the loop is skipped and progress is set
            // straight to 100.
            if (zData.ChildNodes.Count > 0 && olData.ChildNodes.Count > 0)
            {
                double progPer = 100.0 / zData.ChildNodes.Count;
                for (int i = 0; i < zData.ChildNodes.Count; i++)
                {
                    if (ProgressHandler.isProgressCancelled())
                    {
                        return null;
                    }
                    XmlNode zd = zData.ChildNodes[i];
                    try
                    {
                        XmlNode olRow = searchForOLItem(oltozohoAdd, zd);
                        if (olRow != null)
                        {

                            AFolders.WriteLog("Both are equal", false);
                            string[] duplicate = new string[6];
                            duplicate[0] = olRow.Attributes["entryid"].Value;
                            duplicate[1] = GetFullIdentity(olRow);
                            duplicate[2] = zd.Attributes["entityid"].Value;
                            duplicate[3] = GetFullIdentity(zd);
                            duplicate[4] = "NoConflict";
                            duplicate[5] = "Add";
                            // For a conflict, each record is stamped with the other side's id and
                            // both are merged into the modify documents. The state is 2 only when
                            // ConflictAction is the string 2; otherwise it is 1.
                            if (HasConflict(zd, olRow, getFieldMap()))
                            {
                                AFolders.WriteLog("Has Conflict", false);
                                zohotoolAdd.AddAttrib(zd, "entryid", duplicate[0]);
                                oltozohoAdd.AddAttrib(olRow, "entityid", duplicate[2]);
                                Modify_evdeza.MergeNode(zd);
                                Modify_ol.MergeNode(olRow);
                                duplicate[4] = "1";
                                if (ConflictAction.Equals("2"))
                                {
                                    duplicate[4] = "2";
                                }
                            }
                            // Matched pairs leave both add queues whether or not they conflict, so
                            // neither side creates the item a second time.
                            zData.RemoveChild(zd);
                            i--;
                            olData.RemoveChild(olRow);
                            DuplicateMap.Add(duplicate);
                        }
                    }
                    catch (Exception e)
                    {
                        AFolders.WriteError("Error in Add_duplicateCheck", e);
                        // A record that throws is dropped from the remote add queue without a row,
                        // so it is not added in this run.
                        zData.RemoveChild(zd);
                        i--;
                    }
                    ProgressHandler.FunctionProgress += progPer;
                }
            }
            ProgressHandler.FunctionProgress = 100;
            return DuplicateMap;
        }
        /// <summary>
        /// Walks the Outlook modify queue and looks up a remote modify record with the same
        /// entityid. Rows are appended to the list that Add_duplicateCheck returned.
        /// </summary>
        public void Modify_duplicateCheck(XMLDoc zohotoolModify, XMLDoc oltozohoModify, XMLDoc Modify_evdeza, XMLDoc Modify_ol, string ConflictAction, List<string[]> DuplicateMap)
        {
            AFolders.WriteLog("Inside Modify_duplicateCheck", false);
            ProgressHandler.startFunctionProgress(10, Properties.Resources.Progress1_10);
            XmlNode zData = zohotoolModify.XmlDocObj.DocumentElement;
            XmlNode olData = oltozohoModify.XmlDocObj.DocumentElement;
            // Progress per record stays 0 when the queue is empty, so there is no division.
            double progPer = 0;
            if (olData.ChildNodes.Count > 0)
            {
                progPer = 100.0 / olData.ChildNodes.Count;
            }
            for (int i = 0; i < olData.ChildNodes.Count; i++)
            {
                if (ProgressHandler.isProgressCancelled())
                {
                    return;
                }
                XmlNode olRow = olData.ChildNodes[i];
                string entityId = olRow.Attributes["entityid"].Value;
                XmlNode zRow = zohotoolModify.GetNode("//" + ItemName + "[@entityid='" + entityId + "']");
                if (zRow != null)
                {
                    AFolders.WriteLog("Same item exist in zohodata",false);
                    // Only conflicting pairs produce a row. Unlike the add check, only the remote
                    // record gets stamped with the Outlook entryid.
                    if (HasConflict(zRow, olRow, getFieldMap()))
                    {
                        AFolders.WriteLog("Has Conflict", false);
                        string[] duplicate = new string[6];
                        duplicate[0] = (olRow.Attributes["entryid"].Value);
                        duplicate[1] = GetFullIdentity(olRow);
                        duplicate[2] = entityId;
                        duplicate[3] = GetFullIdentity(zRow);
                        duplicate[5] = "Modify";
                        zohotoolModify.AddAttrib(zRow, "entryid", duplicate[0]);
                        Modify_evdeza.MergeNode(zRow);
                        Modify_ol.MergeNode(olRow);
                        duplicate[4] = "1";
                        if (ConflictAction.Equals("2"))
                        {
                            duplicate[4] = "2";
                        }
                        DuplicateMap.Add(duplicate);
                    }
                    // Matched records leave both modify queues even without a conflict, since the
                    // two sides already hold the same mapped values.
                    zData.RemoveChild(zRow);
                    olData.RemoveChild(olRow);
                    i--;
                }
                ProgressHandler.FunctionProgress += progPer;
            }
            ProgressHandler.FunctionProgress = 100;
        }
        /// <summary>
        /// Each field-map key is used as an XPath relative to the record, and its trimmed texts are
        /// compared ignoring case in the current culture. A missing node counts as empty, and an
        /// Outlook recipients value of None also counts as empty. For example, a remote value of
        /// "Smith " and an Outlook value of "smith" match, while a missing remote node against "x"
        /// is a conflict. The method returns at the first mismatch, and an empty map gives false.
        /// </summary>
        protected bool HasConflict(XmlNode Evdeza, XmlNode OL, OrderedDictionary flds)
        {
            AFolders.WriteLog("Inside HasConflict",false);
            foreach (System.Collections.DictionaryEntry entry in flds)
            {
                string key = (string)entry.Key;
                XmlNode nativeNode = Evdeza.SelectSingleNode(key);
                XmlNode olNode = OL.SelectSingleNode(key);
                string olValue = "", zValue = "";
                if (olNode != null)
                {
                    olValue = olNode.InnerText.Trim();
                    if (key.Equals("recipients") && olValue == "None")
                    {
                        olValue = "";
                    }
                }
                if (nativeNode != null)
                {
                    zValue = nativeNode.InnerText.Trim();
                }


                if (!zValue.Equals(olValue,StringComparison.CurrentCultureIgnoreCase))
                {

                    return true;
                }

            }
            return false;
        }

        public void SyncOL_CRM(bool completeSync)
        {
            if (EvdezaCRMHandler.CheckForInternetConnection(completeSync))
            {
                XMLDoc duplicateModifyData = Synchroniser.PutAddedData_CRM(ModuleName, addData, mapolzoho, completeSync, SynOrgData);

                // Records that PutAddedData_CRM hands back as duplicates are merged into
                // modifyData, so the modify step sends them.
                modifyData.MergeXML(duplicateModifyData);

                Synchroniser.PutAddedData_Duplicated_CRM(ModuleName, addData, mapolzoho, completeSync);

                // A cancel rolls back and stops only in a complete sync. In an automatic sync,
                // execution goes on to the next step.
                if (ProgressHandler.isProgressCancelled())
                {
                    if (completeSync)
                    {
                        addData.Savefile();
                        Synchroniser.returnToBeforeSyncState();
                        return;
                    }
                }

                Synchroniser.PutModifiedData_CRM(ModuleName, modifyData, completeSync, SynOrgData);

                // The olLST time is written only when both queues are empty after sending, and
                // only if OLLST is later than FCTime or this is a complete sync.
                if (addData.Count() <= 0 && modifyData.Count() <= 0)
                {
                    if (OLLST > FCTime || completeSync)
                    {
                        zohoconf.AddChild("//" + ModuleName + "Time", "olLST", DateTime.Now.ToString(evdezaDateFormat), true, true, null);
                        zohoconf.Savefile();
                    }
                }

                if (ProgressHandler.isProgressCancelled())
                {
                    if (completeSync)
                    {
                        addData.Savefile();
                        modifyData.Savefile();
                        Synchroniser.returnToBeforeSyncState();
                        return;
                    }
                }

                Synchroniser.PutDeletedData_CRM(ModuleName, deleteData, mapolzoho, completeSync, SynOrgData);

            }

            // The queues are saved on every path except the cancel returns above, including when
            // the connection check fails.
            deleteData.Savefile();
            modifyData.Savefile();
            addData.Savefile();
        }
        /*Function to remove unchecked Items while auto Synchronization*/
        public void remove_unchecked_items(XMLDoc add)
        {
            try
            {
                // Drops every record whose checked attribute is No, so automatic sync sends only
                // the records left in the queue. Only SystemException is caught and logged.
                XmlNodeList xmllist = add.GetNodeList("//" + ItemName + "[@checked='No']");
                AFolders.WriteLog("Inside remove_unchecked_items ItemName=" + ItemName, false);
                if (xmllist != null)
                {
                    AFolders.WriteLog("xmllist is not null", false);
                    foreach (XmlNode node in xmllist)
                    {
                        AFolders.WriteLog("Got  " + ItemName + " " + node.InnerText.ToString(), false);
                        if (node.ParentNode != null)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                AFolders.WriteError("Error in rem unch items", ex);
            }
        }

        public void AutoSyncOL()
        {
            AFolders.WriteLog("Inside AutoSyncOL",false);
            // When AutoAddStatus is off, nothing is sent and the queues are only saved.
            if (AutoAddStatus)
            {
                AFolders.WriteLog("before calling rem",false);
                // Pruning is skipped when the module folder is missing or addData is null, but the
                // sync still runs.
                if (System.IO.Directory.Exists(AFolders.ModuleFolder(ModuleName)) && addData != null)
                {
                    remove_unchecked_items(addData);
                }
                SyncOL_CRM(false);
            }
            else
            {
                deleteData.Savefile();
                modifyData.Savefile();
                addData.Savefile();
            }
            AFolders.WriteLog("Finished AutoSyncOL", false);
        }

        public virtual string GetFullIdentity(XmlNode Item)
        {
            // The base returns empty identity text for the report columns, and overrides supply
            // it.
            return "";
        }

    }
}
