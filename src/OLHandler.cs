/*
 * Keeps the Outlook state that sync handlers share, and reads the sync folder and its items into
 * XML documents. The application, the MAPI namespace and the zohoconf settings document are
 * static, so they are shared by every handler. The add, modify and delete documents, the category
 * settings and the folder subscription belong to each handler. OlApplication must be set before
 * the static helpers run, and zohoconf must be passed to the constructor before LoadXMLFiles or
 * changingFolderListening use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Xml;
using System.Collections.Specialized;

namespace AlbeVik
{
    partial class OLHandler
    {
        protected static Outlook.Application olApplication;
        public static Outlook.Application OlApplication
        {
            // This is a setter only. Assigning the application also gets the "MAPI" namespace from
            // it, so both stay set from the same instance for every handler.
            set
            {
                olApplication = value;
                nameSapaceObj = olApplication.GetNamespace("MAPI");
            }
        }
        protected Outlook.MAPIFolder syncFolder;

        /// <summary>
        /// This is static, so each call to the OLHandler(XMLDoc) constructor replaces it for all
        /// handlers already created.
        /// </summary>
        protected static XMLDoc zohoconf;

        protected XMLDoc addData = new XMLDoc();
        protected XMLDoc modifyData = new XMLDoc();
        protected XMLDoc deleteData = new XMLDoc();
        /// <summary>
        /// This is the only one of these public documents that starts as null, so it stays null
        /// until something outside this code assigns it.
        /// </summary>
        public XMLDoc mapolzoho;
        public XMLDoc Unoltozoho = new XMLDoc();
        public XMLDoc Unzohotool = new XMLDoc();
        private string selectedCategories;
        protected string evdezaDateFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// This is a 12-hour clock with an AM/PM marker, unlike the 24-hour evdezaDateFormat and
        /// DateWithTimeDF.
        /// </summary>
        protected string OlDateFormat = "dd/MM/yyyy hh:mm tt";
        protected string GeneralDF = "yyyy-MM-dd";
        protected static Outlook.NameSpace nameSapaceObj;
        protected int doubleQuotes = 34;
        protected List<string> categorieList;
        protected Outlook.MAPIFolder DefaultFolder;
        protected string XmlFolderNodeName;
        protected string XmlAutoAddNodeName;
        protected string XmlFieldsNodeName;
        protected string XmlCategoryNodeName;
        protected string XmlSynOrgData;
        public string ModuleName;
        public string ItemName;
        protected string ItemType;
        protected TextBox FolderTextBox;
        protected DataGridView CategorieDGV;
        protected CheckBox AutoAddCheckBox;
        protected CheckBox SelectAll;
        protected RadioButton allItems;
        protected RadioButton myItems;
        /// <summary>
        /// These two fields hold the event sources that changingFolderListening subscribes to, so
        /// they stay referenced while their handlers are attached.
        /// </summary>
        protected Outlook.Items items;
        public bool ListenFld = true;
        protected Outlook.MAPIFolderEvents_12_Event FolderEvent;
        protected OrderedDictionary fieldMap;
        public OLHandler(XMLDoc ZC)
        {
            AFolders.WriteLog("Inside OLHandler Cons", false);
             zohoconf = ZC;
        }
        /// <summary>
        /// This constructor leaves the static zohoconf as the last constructor call set it.
        /// </summary>
        public OLHandler()
        {

        }

        /// <summary>
        /// The result is a root OlAccounts element with one Account element per session account,
        /// each holding SmtpAddress and AccountType. If one account fails, the error is logged and
        /// the loop goes on, so an Account node added before the failure can be left without its
        /// children.
        /// </summary>
        public static string getAccountsDetails()
        {

            XMLDoc doc = new XMLDoc();
            doc.CreateRLoadXMLDoc("OlAccounts", "");
            XmlNode objnode = default(XmlNode);
            foreach (Outlook.Account acc in olApplication.Session.Accounts)
            {
                try
                {
                    objnode = doc.AddChild("", "Account", "", false, false, null);
                    doc.AddChild("", "SmtpAddress", acc.SmtpAddress, true, true, objnode);
                    doc.AddChild("", "AccountType", acc.AccountType.ToString(), true, true, objnode);
                }
                catch (Exception ex)
                {
                    AFolders.WriteError("Error in getAccountsDetails", ex);
                }
            }
            return doc.XmlDocObj.OuterXml;
        }
        /// <summary>
        /// The new category goes in front of the existing text. For example, Categories "Work" with
        /// customCat "Sync" becomes "Sync, Work". When the text already contains customCat, the
        /// item is not changed.
        /// </summary>
        public void addCatagory(string customCat, dynamic olItem)
        {
            AFolders.WriteLog("addCatagory:" + olItem.Categories);
            if ((olItem.Categories == null))
            {
                olItem.Categories = customCat;
            }
            else if (!olItem.Categories.Contains(customCat))
            {
                olItem.Categories = string.Format("{0}, {1}", customCat, olItem.Categories);
            }
            AFolders.WriteLog("addCatagory:" + olItem.Categories);
        }

        /// <summary>
        /// The map is read once and cached. A map that is null or empty is read again through
        /// getFields on the next call.
        /// </summary>
        public OrderedDictionary getFieldMap()
        {
            if (fieldMap == null || fieldMap.Count < 1)
            {
                fieldMap = getFields();
            }
            return fieldMap;
        }
        /// <summary>
        /// When the item's entryid is found as an ItemName node in un, the item's own node is
        /// marked with checked="No". An item with no entryid attribute, or one that is not in un,
        /// is left unchanged.
        /// </summary>
        public void check_forUnchecked(XMLDoc un, XMLDoc item)
        {

            XmlAttribute entryid = item.GetNode("//" + ItemName).Attributes["entryid"];

            AFolders.WriteLog("ID Value =" + (entryid != null ? entryid.Value : ""));
            AFolders.WriteLog("Inside Auto Sync check_forUnchecked");
            AFolders.WriteLog("ID =" + (entryid != null ? entryid.Value : ""));
            XmlNode itemNode = null;
            if ((entryid != null))
            {
                itemNode = un.GetNode("//" + ItemName + "[@entryid='" + entryid.Value + "']");
            }

            if ((itemNode == null))
            {
                return;
            }

            if ((itemNode != null))
            {
                AFolders.WriteLog("Node present in Unoltozoho");
                item.AddAttrib(item.GetNode("//" + ItemName), "checked", "No");
                AFolders.WriteLog("Added No" + item.ToString());
            }
        }
        public bool LoadXMLFiles()
        {
            try
            {

                int addLoadResult, modifyLoadResult;
                bool deleteFileExisted;
                //the new items to evdeza
                addLoadResult = addData.CreateRLoadXMLDoc("additems", AFolders.AddData(ModuleName));
                //theupdated itemes to evdeza
                modifyLoadResult = modifyData.CreateRLoadXMLDoc("modifieditems", AFolders.ModifyData(ModuleName));
                //if the last sync is recent then give the latest sync time
                if ((addLoadResult == 2 | modifyLoadResult == 2))
                {
                    // When either the add load or the modify load returns 2, the current time is
                    // written as FCT under the ModuleName + "Time" node.
                    zohoconf.AddChild("//" + ModuleName + "Time", "FCT", DateTime.Now.ToString(evdezaDateFormat), true, true, null);
                }
                //check whether the delete xml doc exists
                deleteFileExisted = File.Exists(AFolders.DeleteData(ModuleName));
                //the deleted items
                if (deleteData.CreateRLoadXMLDoc("deleteitems", AFolders.DeleteData(ModuleName)) == 2)
                {
                    //check first whether the xml doc deleteitems exist
                    if ((deleteFileExisted))
                    {
                        // deleteFileExisted is read before CreateRLoadXMLDoc runs, so this scan happens only
                        // when the delete file already existed and the load still returned 2.
                        findDeleteData(syncFolder);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AFolders.WriteError("Error in LoadXMLFiles", ex);
                // Any exception from the loads or from the delete scan ends up here, so the caller
                // only gets false.
                return false;
            }
        }

    

        /// <summary>
        /// Date format with the time part, written with the invariant culture.
        /// </summary>
        protected static string DateWithTimeDF = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// An item passes when one of its categories is in the ';'-list of selected categories;
        /// "None" in the list stands for an item without categories.
        /// </summary>
        protected bool olitemInSelectedCategories(dynamic item, string selected)
        {
            // A null selection is treated as empty. An empty string split on ';' gives one empty
            // entry, so it matches nothing but "None" would.
            List<string> selectedList = new List<string>((selected ?? "").Split(';'));
            string itemCategories = item.Categories ?? "";
            if (itemCategories.Trim() == "")
                return selectedList.Contains("None");
            // Item categories are split on ',' or ';' and trimmed. For example, "Home, Work" with
            // the selection "Work;None" gives "Home" and "Work", and "Work" matches, so the result
            // is true.
            foreach (string category in itemCategories.Split(new char[] { ',', ';' }))
            {
                if (selectedList.Contains(category.Trim()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the To, Cc and Bcc addresses, each followed by ';'.
        /// </summary>
        protected System.Text.StringBuilder[] getRecipientsEmailAddress(Outlook.Recipients recipients)
        {
            System.Text.StringBuilder[] addresses = { new System.Text.StringBuilder(), new System.Text.StringBuilder(), new System.Text.StringBuilder() };
            foreach (Outlook.Recipient recipient in recipients)
            {
                // Slot 1 is CC and slot 2 is BCC. Every other recipient type goes to slot 0, so a
                // recipient A in To and B in CC give ["A;", "B;", ""].
                int index = recipient.Type == (int)Outlook.OlMailRecipientType.olCC ? 1 : recipient.Type == (int)Outlook.OlMailRecipientType.olBCC ? 2 : 0;
                addresses[index].Append(recipient.Address + ";");
            }
            return addresses;
        }

        public static int getOutlookMajorVersion()
        {
            // The version string is parsed and only the major part is kept, so "16.0.0.1234" gives
            // 16. The Version constructor throws when the string has fewer than two parts.
            return new Version(olApplication.Version).Major;
        }

        /// <summary>
        /// Stops listening to the old sync folder and listens to the new one; null stops listening.
        /// A change from one folder to another is flagged so that the next sync handles it.
        /// </summary>
        public void changingFolderListening(Outlook.MAPIFolder folder)
        {
            if (syncFolder != null && folder != null && syncFolder.EntryID != folder.EntryID)
            {
                zohoconf.AddChild("", ModuleName + "FolderChanged", "Yes", false, true);
            }
            // The handlers were attached to the old Items and folder objects, so they are detached
            // before those references are replaced.
            if (items != null)
            {
                items.ItemAdd -= item_ItemAdd;
                items.ItemChange -= item_ItemChange;
                FolderEvent.BeforeItemMove -= OLHandler_BeforeItemMove;
            }
            syncFolder = folder;
            items = null;
            FolderEvent = null;
            if (folder != null)
            {
                items = folder.Items;
                // Folder events are reached by casting the folder to its events interface, which
                // is where BeforeItemMove is exposed.
                FolderEvent = (Outlook.MAPIFolderEvents_12_Event)folder;
                items.ItemAdd += item_ItemAdd;
                items.ItemChange += item_ItemChange;
                FolderEvent.BeforeItemMove += OLHandler_BeforeItemMove;
            }
        }
    }
}
