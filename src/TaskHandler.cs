/*
 * Synchronizes Outlook tasks with XML queues: it binds to the default Tasks folder, turns task
 * items into XML and back through a field map, and records pending adds, changes and deletes when
 * Outlook raises item events. The constructor must run first, because it configures the node names
 * and item type, loads categories and the sync folder, and saves the mapping document. Each event
 * handler looks up the task's entryid in that mapping document (entryid to entityid) to choose
 * among addData, modifyData and deleteData, clears any earlier entry for that entryid from the
 * queues it touches, merges the new XML and calls AutoSyncOL. CreateItem and searchForOLItem both
 * match tasks by subject and due date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Microsoft.Office.Interop.Outlook;
using AlbeVik.Properties;

namespace AlbeVik
{
    class TaskHandler : OLHandler
    {
        public TaskHandler(XMLDoc ZC, XMLDoc Mapolzoho)
            : base(ZC)
        {

            // These fields are assigned before getCategoriesInOL and getFolder run, and ItemName
            // names the XML element used in every XPath query below.
            DefaultFolder = nameSapaceObj.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
            mapolzoho = Mapolzoho;
            XmlFolderNodeName = "taskfldr";
            XmlAutoAddNodeName = "addtask";
            XmlFieldsNodeName = "TaskFields";
            XmlCategoryNodeName = "TaskCategory";
            XmlSynOrgData = "taskSynOrgData";
            ModuleName = Constants.taskModule;
            ItemName = "taskitem";
            ItemType = "IPM.Task";

            getCategoriesInOL();
            getFolder();
            // A null mapping document is tolerated here, so the save is skipped.
            if (mapolzoho != null)
                mapolzoho.Savefile();
            AFolders.WriteLog("TaskHandler completed");
        }

        protected override string CreateItem(XmlNode item)
        {
            try
            {
                AFolders.WriteLog("Inside CreateItem New");
                TaskItem newtask = null;
                XmlNode subject = item.SelectSingleNode("subject");
                XmlNode dueDate = item.SelectSingleNode("duedate");
                String filter = "";
                if (subject != null && (subject.InnerText.Equals("") == false))
                {
                    // Doubling each double quote escapes it inside the quoted Restrict value, so a
                    // subject of He said "hi" becomes [Subject] = "He said ""hi""".
                    filter = "[Subject] = " + (char)doubleQuotes + subject.InnerText.Replace("\"", "\"\"") + (char)doubleQuotes;
                }
                else
                {
                    // An empty or missing subject matches tasks whose subject is an empty string.
                    filter = "[Subject] = " + (char)doubleQuotes + (char)doubleQuotes;
                }
                if (dueDate != null && (dueDate.InnerText.Equals("") == false))
                {
                    // Unlike the subject, the due date text goes into the filter without quote
                    // escaping.
                    filter += " and [DueDate] = " + (char)doubleQuotes + dueDate.InnerText + (char)doubleQuotes;
                }
                else
                {
                    filter += " and [DueDate] = " + (char)doubleQuotes + (char)doubleQuotes;
                }
                Items filteredTasks = syncFolder.Items.Restrict(filter);
                // Outlook collections are 1-based, hence i starts at 1 and runs up to Count.
                for (int i = 1; i <= filteredTasks.Count; i++)
                {
                    string entryid = filteredTasks[i].EntryID;
                    // The first matching task that has no mapping entry is reused, so an existing
                    // but unlinked task with the same subject and due date is filled in instead of
                    // creating a duplicate.
                    XmlNode existingOLId = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + entryid + "']");
                    if (existingOLId == null)
                    {
                        newtask = filteredTasks[i] as TaskItem;
                        break;
                    }
                }
                if (newtask == null)
                {
                    newtask = syncFolder.Items.Add(ItemType) as TaskItem;
                }
                XMLtoItem(getFieldMap(), newtask.ItemProperties, item);
                // This replaces any categories the reused task had with the single company-name
                // category.
                newtask.Categories = UrlConstantClass.companyName;
                newtask.Save();
                AFolders.WriteLog("Task saved EntryID:" + newtask.EntryID);
                // The EntryID is read after Save, which is the call that stores the item; on any
                // exception the method logs and returns an empty string instead.
                return newtask.EntryID;
            }
            catch (System.Exception e)
            {
                AFolders.WriteError("Error in CreateItem new", e);
            }
            return "";

        }

        public override bool ModuleCheck_IsnotNull(dynamic olItem)
        {
            // The dynamic argument is converted to TaskItem, and a null or empty subject counts as
            // not syncable.
            TaskItem TaskitemAsTask = olItem;
            if (TaskitemAsTask.Subject == null || TaskitemAsTask.Subject.Equals(""))
                return false;
            return true;
        }

        protected override void item_ItemAdd(Object Item)
        {
            AFolders.WriteLog("Inside Tasks item_ItemAdd " + ListenFld);
            // Events are ignored unless listening is on and the addData document is present.
            if (ListenFld == true && !(addData.isnull()))
            {
                AFolders.WriteLog("Listening ");
                TaskItem oltask = Item as TaskItem;
                if (ModuleCheck_IsnotNull(oltask) && olitemInSelectedCategories(oltask, SelectedCategories))
                {
                    XMLDoc EvdezaItem = ItemToXML(getFieldMap(), oltask.ItemProperties);
                    XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                    // A task that already has a mapping entry is queued as a modification carrying
                    // its entityid, and any pending delete for it is dropped; only unmapped tasks
                    // go to addData.
                    if (mapNode != null)
                    {
                        AFolders.WriteLog("Deleting deleteData entry and add item to modifyData");
                        deleteData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                        modifyData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                        string entityid = mapNode.Attributes["entityid"].Value;
                        EvdezaItem.AddAttrib(EvdezaItem.GetNode("//" + ItemName), "entityid", entityid);
                        modifyData.MergeXML(EvdezaItem);
                    }
                    else
                    {
                        AFolders.WriteLog("add item to addData");
                        addData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                        addData.MergeXML(EvdezaItem);
                    }
                    AutoSyncOL();
                }
            }
        }

        protected override void item_ItemChange(Object Item)
        {
            AFolders.WriteLog("Inside Task item_ItemChange " + ListenFld);
            // The guard checks modifyData, although the unmapped branch below writes to addData.
            if (ListenFld == true && !(modifyData.isnull()))
            {
                AFolders.WriteLog("Listening ");
                TaskItem oltask = Item as TaskItem;
                AFolders.WriteLog("item.Cat::" + oltask.Categories);
                AFolders.WriteLog("item.time::" + oltask.LastModificationTime.ToString(evdezaDateFormat));
                XMLDoc EvdezaItem = ItemToXML(getFieldMap(), oltask.ItemProperties);
                XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                if (mapNode != null)
                {
                    AFolders.WriteLog("add item to modifyData");
                    modifyData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                    deleteData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                    // A mapped task that now has an empty subject or lies outside the selected
                    // categories is queued for deletion using only the display fields, instead of
                    // being modified.
                    if (!(ModuleCheck_IsnotNull(oltask) && olitemInSelectedCategories(oltask, SelectedCategories)))
                    {
                        EvdezaItem = ItemToXML(getFieldsForDisplay(), oltask.ItemProperties);

                        string entityid = mapNode.Attributes["entityid"].Value;
                        EvdezaItem.AddAttrib(EvdezaItem.GetNode("//" + ItemName), "entityid", entityid);
                        deleteData.MergeXML(EvdezaItem);
                    }
                    else
                    {
                        string entityid = mapNode.Attributes["entityid"].Value;
                        EvdezaItem.AddAttrib(EvdezaItem.GetNode("//" + ItemName), "entityid", entityid);
                        modifyData.MergeXML(EvdezaItem);
                    }
                }
                else
                {
                    // The stale add entry is always removed, and it is re-added only if the task
                    // still qualifies, so a task edited out of the selected categories drops out
                    // of the add queue.
                    addData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                    if (ModuleCheck_IsnotNull(oltask) && olitemInSelectedCategories(oltask, SelectedCategories))
                    {
                        AFolders.WriteLog("add item to addData");
                        if (Unoltozoho != null)
                        {
                            check_forUnchecked(Unoltozoho, EvdezaItem);
                        }
                        addData.MergeXML(EvdezaItem);

                    }
                }




                // AutoSyncOL runs even when neither branch queued anything.
                AutoSyncOL();
            }
        }

        protected override void OLHandler_BeforeItemMove(Object Item, MAPIFolder MoveTo, ref bool Cancel)
        {
            AFolders.WriteLog("Inside Task OLHandler_BeforeItemMove " + ListenFld);
            // A null MoveTo is logged as a deletion, but any move is handled the same way: the
            // task leaves every queue.
            if (ListenFld == true)
            {
                AFolders.WriteLog("Listening");
                TaskItem oltask = Item as TaskItem;
                if (MoveTo != null)
                    AFolders.WriteLog("Moveto:" + MoveTo.FolderPath);
                else
                    AFolders.WriteLog("Deleted");
                addData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                modifyData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                deleteData.DeleteNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                XmlNode mapNode = mapolzoho.GetNode("//" + ItemName + "[@entryid='" + oltask.EntryID + "']");
                // Only tasks with a mapping entry get a delete entry, since an unmapped task has
                // nothing to delete on the other side.
                if (mapNode != null)
                {
                    XMLDoc EvdezaItem = ItemToXML(getFieldsForDisplay(), oltask.ItemProperties);
                    string entityid = mapNode.Attributes["entityid"].Value;
                    EvdezaItem.AddAttrib(EvdezaItem.GetNode("//" + ItemName), "entityid", entityid);
                    deleteData.MergeXML(EvdezaItem);
                }
                AutoSyncOL();
            }

        }

        /// <summary>
        /// Builds an XPath predicate from the incoming node's subject and due date and returns the
        /// first matching item in the given document, or null.
        /// </summary>
        public override XmlNode searchForOLItem(XMLDoc oltozohoAdd, XmlNode ZChild)
        {
            AFolders.WriteLog("Inside searchForOLItem Tasks New");
            XmlNode olmatchingItem = null;
            XmlNode subject = ZChild.SelectSingleNode("subject");
            XmlNode dueDate = ZChild.SelectSingleNode("duedate");
            String filter = "";
            if (subject != null && (subject.InnerText.Equals("") == false))
            {
                // For subject Call with no due date the query becomes //taskitem[subject='Call'
                // and not(duedate)], given ItemName taskitem.
                filter = "subject=" + XPathLiteral(subject.InnerText);
            }
            else
            {
                filter = "not(subject)";
            }

            if (dueDate != null && (dueDate.InnerText.Equals("") == false))
            {
                filter += " and duedate=" + XPathLiteral(dueDate.InnerText);
            }
            else
            {
                filter = filter + " and not(duedate)";
            }

            olmatchingItem = oltozohoAdd.GetNode("//" + ItemName + "[" + filter + "]");
            return olmatchingItem;
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so a value is wrapped in single
        /// quotes, else double quotes, else split with concat.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            // For O'Brien "x" each apostrophe splits the literal, giving concat('O', "'", 'Brien
            // "x"').
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        public override string GetFullIdentity(XmlNode Item)
        {
            String fullIdentity = "";
            XmlNode subject = Item.SelectSingleNode("subject");
            if (subject != null)
            {
                // The result keeps a trailing space after the subject and is empty when there is
                // no subject node.
                fullIdentity = fullIdentity + subject.InnerText + " ";
            }
            return fullIdentity;
        }

        public override System.Collections.Specialized.OrderedDictionary getFieldsForDisplay(Boolean ForInfoForm = false)
        {
            System.Collections.Specialized.OrderedDictionary fieldsForDisplay = new System.Collections.Specialized.OrderedDictionary();
            // This fixed field set is used for delete entries; only the subject gets a length
            // limit, 255.
            fieldsForDisplay.Add("subject", new Field("Subject", Properties.Resources.TasksField_subject, 255)); ;
            fieldsForDisplay.Add("duedate", new Field("DueDate", Properties.Resources.TasksField_duedate));
            fieldsForDisplay.Add("status", new Field("Status", Properties.Resources.TasksField_status));
            return fieldsForDisplay;
        }

        public override System.Collections.Specialized.OrderedDictionary getFields()
        {
            try
            {
                string fields = zohoconf.GetValue("//" + XmlFieldsNodeName);
                // When no field list is configured, the default list is written back to the
                // configuration so later calls read it from there.
                if (fields == "")
                {
                    StringBuilder DefaultFields = new StringBuilder();
                    // Each pair is OutlookProperty=xmlName; the dictionary built below is keyed by
                    // the xml name.
                    DefaultFields.Append("Subject=subject;");
                    DefaultFields.Append("DueDate=duedate;");
                    DefaultFields.Append("Status=status;");
                    DefaultFields.Append("Importance=priority;");
                    DefaultFields.Append("Body=description;");
                    fields = DefaultFields.ToString();
                    zohoconf.AddChild("", XmlFieldsNodeName, fields, true, true, null);
                }
                System.Collections.Specialized.OrderedDictionary Fields = new System.Collections.Specialized.OrderedDictionary();
                System.Collections.Hashtable labels = getFieldLabel();
                System.Collections.Hashtable limits = getFieldLimits();
                // Splitting on both separators yields alternating names, and the trailing
                // semicolon adds one empty element, for example Subject=subject;DueDate=duedate;
                // becomes five parts, which the Length - 1 bound skips.
                String[] fieldsArr = fields.Split(new char[] { '=', ';' });
                for (int j = 0; j < fieldsArr.Length - 1; j = j + 2)
                {
                    string label = fieldsArr[j];
                    // The label is looked up by the Outlook name and falls back to that name,
                    // while the limit is looked up by the xml name and defaults to 0.
                    if (labels[fieldsArr[j]] != null)
                    {
                        label = (string)labels[fieldsArr[j]];
                    }
                    Int32 limit = 0;
                    if (limits[fieldsArr[j + 1]] != null)
                    {
                        limit = (Int32)limits[fieldsArr[j + 1]];
                    }
                    // A repeated xml name makes Add throw, which the catch turns into a null
                    // return.
                    Fields.Add(fieldsArr[j + 1], new Field(fieldsArr[j], label, limit));
                }
                return Fields;
            }
            catch (System.Exception e)
            {
                AFolders.WriteError("Error in Task Fields", e);
                return null;
            }
        }
    }
}
