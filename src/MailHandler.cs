/*
 * Links Outlook mail to a CRM by turning a mail item into an XML document, working out which
 * addresses to search for, and passing the result to the synchroniser along with the module
 * settings. Mail arrives by two paths. item_ItemAdd reacts to a new item in the watched folder
 * when auto add is on. getSelectedEmail takes the single mail selected in the active explorer, or
 * a mail passed in by the caller. Both paths store the mail in SelectedMail and its XML in
 * MailXML, and the later calls (getSearchValue, GetMailItemXML, getAttachments, setCategory,
 * GetCaseContent, ItemtoCaseXML) read that shared state, so one of the two must run first. Search,
 * create-new and creation-module settings are kept as YES/NO or module values in the configuration
 * document and are copied to and from the settings tab controls by LoadSettingForm and
 * SaveSettingForm.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Web;
using Microsoft.Office.Interop.Outlook;
using AlbeVik.Properties;

namespace AlbeVik
{
    /// <summary>
    /// Mail-specific handler built on OLHandler; it overrides the item-added, event-clearing and
    /// settings-form members.
    /// </summary>
    class MailHandler : OLHandler
    {
        #region Fields

        private CheckBox SearchInLead;    // Checkbox to search a mail in Leads

        private CheckBox SearchInContact; // Checkbox to search a mail in Contacts

        private ComboBox CreateAt;     // Combobox to set a module to create new in CRM

        private XMLDoc MailXML;  // To store a selected mail properties
        /// <summary>
        /// The mail currently being worked on, set by getSelectedEmail or item_ItemAdd.
        /// getSelectedEmail resets it to null at its start and again when the selected item was
        /// never sent. setCategory, getAttachments, GetCaseContent and ItemtoCaseXML dereference
        /// it, so they need it set first.
        /// </summary>
        private MailItem SelectedMail;


        private CheckBox CreateNewrecord;     //checkbox to create new when no match found
        #endregion Fields

        #region Constructor

        public MailHandler(XMLDoc ZC)
            : base(ZC)  // Default values of module specific fields
        {

            try
            {
                // Sent Mail is the default folder; if Outlook throws while opening it, the Outbox
                // is used instead.
                DefaultFolder = nameSapaceObj.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
            }
            catch (System.Exception)
            {
                DefaultFolder = nameSapaceObj.GetDefaultFolder(OlDefaultFolders.olFolderOutbox);
            }

            // Node names for this module's folder and auto-add settings; ItemName is also the root
            // element name of every XML document built here.
            XmlFolderNodeName = "emailfldr";
            XmlAutoAddNodeName = "addmail";
            ModuleName = Constants.Mail;
            ItemName = "mailitem";

            // Called only after the module and node names above are assigned.
            getFolder();
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Property to store and access a search in leads setting 
        /// </summary>
        public bool SearchLead
        {
            get
            {
                // Any stored value other than exactly YES or NO is treated as YES, and YES is
                // stored, so a fresh configuration searches leads.
                string sl = zohoconf.GetValue("//searchlead");
                if (sl == "YES")
                    return true;
                else if (sl == "NO")
                    return false;
                else
                {
                    zohoconf.AddChild("", "searchlead", "YES", true, true);
                    return true;
                }
            }

            set
            {
                // Stores the flag as YES or NO, the only two values the getter reads back as
                // given.
                if (value == true)
                    zohoconf.AddChild("", "searchlead", "YES", true, true);
                else
                    zohoconf.AddChild("", "searchlead", "NO", true, true);
            }
        }

        /// <summary>
        /// Property to store and access a search in contacts setting 
        /// </summary>
        public bool SearchContact
        {
            get
            {
                // Same defaulting as SearchLead: anything but YES or NO becomes YES and is stored.
                string sc = zohoconf.GetValue("//searchcontact");
                if (sc == "YES")
                    return true;
                else if (sc == "NO")
                    return false;
                else
                {
                    zohoconf.AddChild("", "searchcontact", "YES", true, true);
                    return true;
                }
            }
            set
            {
                if (value == true)
                    zohoconf.AddChild("", "searchcontact", "YES", true, true);
                else
                    zohoconf.AddChild("", "searchcontact", "NO", true, true);
            }
        }

        /// <summary>
        /// Property to store and access create new or not 
        /// </summary>
        public bool CreateNewContactOrLead
        {
            get
            {
                // Same defaulting rule: anything but YES or NO is stored and returned as YES, so
                // creating new records is on by default.
                string createNew = zohoconf.GetValue("//createnewcontactorlead");
                if (createNew == "YES")               // means, enabled
                    return true;
                else if (createNew == "NO")               // means, false
                    return false;
                else
                {
                    zohoconf.AddChild("", "createnewcontactorlead", "YES", true, true);
                    return true;
                }
            }
            set
            {
                if (value == true)
                    zohoconf.AddChild("", "createnewcontactorlead", "YES", true, true);
                else
                    zohoconf.AddChild("", "createnewcontactorlead", "NO", true, true);
            }
        }

        /// <summary>
        /// Property to store and access a module name for choose at create menu 
        /// </summary>
        public string NewCreationAt
        {
            get
            {
                // Only the lead or contact singular constants are accepted as stored. For anything
                // else a value is derived and stored: contact when contact search is on, else lead
                // when lead search is on, else empty. On a fresh configuration both search getters
                // default to YES, so the result is the contact singular.
                string creationAt = zohoconf.GetValue("//NewCreationAt");
                if (creationAt != Constants.leadSingular && creationAt != Constants.contactSingular)
                {
                    if (SearchContact)
                        creationAt = Constants.contactSingular;
                    else if (SearchLead)
                        creationAt = Constants.leadSingular;
                    else
                        creationAt = "";
                    zohoconf.AddChild("", "NewCreationAt", creationAt, true, true);
                }
                return creationAt;
            }
            set
            {
                // Values other than the two singular constants, including an empty string, are
                // ignored and leave the stored value unchanged.
                if (value == Constants.leadSingular || value == Constants.contactSingular)
                    zohoconf.AddChild("", "NewCreationAt", value, true, true);
            }
        }
        #endregion Properties

       
        /// <summary>
        /// Mails the application log and user log as attachments with the given subject and body,
        /// then confirms with a message box. Nothing happens when the connection check fails. Send
        /// errors are written to the error log with no message shown to the user.
        /// </summary>
        public static void sendLog_supportTicket(string sub, string msg)
        {

            if (EvdezaCRMHandler.CheckForInternetConnection(true))
            {
                try
                {
                    MailItem mail = olApplication.CreateItem(OlItemType.olMailItem);

                    mail.To = "support@crm-plugin.example";
                    mail.Subject = sub;
                    mail.Body = msg;
                    // Both log files are attached by value, so copies travel with the mail.
                    mail.Attachments.Add(AFolders.ApplicationLog, OlAttachmentType.olByValue, Missing.Value, Missing.Value);
                    mail.Attachments.Add(AFolders.UserLog, OlAttachmentType.olByValue, Missing.Value, Missing.Value);
                    mail.Send();

                    MessageBox.Show(Resources.MsgBox_LogSent,
                        String.Format(Resources.MsgBox1_Title, UrlConstantClass.productName),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (System.Exception f)
                {
                    AFolders.WriteError("Error while sending logs", f);
                }
            }
        }

        #region Methods

        /// <summary>
        /// Adds a newly sent mail of the synced folder to CRM, when auto add is enabled
        /// </summary>
        /// <param name="Item">Item added to the folder</param>
        protected override void item_ItemAdd(object Item)
        {
            // Runs for each item added to the watched folder. Only sent items go further, and only
            // while auto add is on and the added-to-CRM category is absent. Anything else falls
            // through silently, and any exception is logged.
            AFolders.WriteLog("Inside item_ItemAdd");
            string searchModules = "";
            string createModule = "";
            try
            {
                MailItem mailItem = Item as MailItem;
                if (AutoAddStatus && mailItem.Sent)
                {
                    // Categories is one delimited string, so Contains is a substring test over the
                    // whole list.
                    if (mailItem.Categories == null || !mailItem.Categories.Contains(UrlConstantClass.addedToEvdeza))
                    {
                        // Sets the shared state read by setCategory, getSearchValue and the other
                        // instance methods.
                        SelectedMail = mailItem;
                        AFolders.WriteLog("Listening mail");
                        MailXML = ItemToXML(mailItem);
                        string searchValue = getSearchValue();
                        // With no address to search for there is nothing to link the mail to, so
                        // it is not passed on.
                        if (searchValue.Equals(""))
                            return;
                        // The search value is also kept in the mail XML under addmailto.
                        MailXML.AddChild("//" + ItemName, "addmailto", searchValue, true, true);

                        // Reading these getters may store defaults for settings that are missing
                        // or invalid.
                        bool searchLead = SearchLead;
                        bool searchContact = SearchContact;
                        string creationAt = NewCreationAt;
                        bool createNew = CreateNewContactOrLead;

                        // Builds a semicolon-terminated list. With both searches on it is the
                        // contact module then the lead module, each followed by ';'. With neither
                        // on it stays empty.
                        if (searchContact)
                        {
                            searchModules = searchModules + Constants.contactModule + ";";
                            AFolders.WriteLog("Search Contact Selected");
                        }
                        if (searchLead)
                        {
                            searchModules = searchModules + Constants.leadModule + ";";
                            AFolders.WriteLog("Search Lead Selected");
                        }

                        // createModule stays empty when NewCreationAt is empty.
                        if (creationAt.Equals(Constants.contactSingular))
                            createModule = Constants.contactModule;
                        else if (creationAt.Equals(Constants.leadSingular))
                            createModule = Constants.leadModule;

                        AFolders.WriteLog("Outgoing Email createnewrecort " + createNew.ToString());
                        Synchroniser.AddEmail_EvdezaCRM("", "", searchModules, createModule, true, false, createNew);
                    }
                }
            }
            catch (System.Exception e)
            {
                AFolders.WriteError("Error", e);
            }
        }

        public override void clearEvents()
        {
            // When no Items collection is held there is nothing to release; that case is only
            // logged.
            if (items != null)
            {
                // The EntryID is captured first so the folder can be looked up again after the COM
                // wrapper is released.
                string folderEid = syncFolder.EntryID;
                // FinalReleaseComObject drops every reference this runtime wrapper holds on the
                // Items collection, so the old object is unusable afterwards; a freshly fetched
                // folder and Items collection replace it.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(items);
                this.syncFolder = nameSapaceObj.GetFolderFromID(folderEid, Type.Missing);
                items = syncFolder.Items;
            }
            else
                AFolders.WriteLog("items==null");
        }

        /// <summary>
        /// Genaral methods used to get the fields for Email in order
        /// </summary>
        /// <param name="isPotentials">True if the request is to get fields for potential, else false</param>
        /// <returns></returns>
        public OrderedDictionary getFieldsForDisplayInOrder(bool isPotentials = false)
        {
            // OrderedDictionary keeps insertion order, which is the display order. Keys are field
            // identifiers and values are localised labels. Potential requests get four entries;
            // all other requests get three.
            OrderedDictionary orderedFields = new OrderedDictionary();
            if (isPotentials)
            {
                orderedFields.Add("potentailname", Resources.PotentailField_potentailName);
                orderedFields.Add("closingdate", Resources.PotentailField_closingDate);
                orderedFields.Add("stage", Resources.PotentailField_stage);
                orderedFields.Add("Accountname", Resources.ContactsField_accountname);
            }
            else
            {
                orderedFields.Add("fullname", Resources.ContactsField_fullname);
                orderedFields.Add("emailaddress", Resources.ContactsField_emailaddress);
                orderedFields.Add("companyname", Resources.ContactsField_accountname);
            }
            return orderedFields;
        }
        
        public void setCategory()
        {
            // Requires SelectedMail from getSelectedEmail or item_ItemAdd; the category is what
            // makes item_ItemAdd skip this mail later.
            AFolders.WriteLog("Inside setCategory");
            addCatagory(UrlConstantClass.addedToEvdeza, SelectedMail);
            // Save persists the new category on the Outlook item.
            SelectedMail.Save();
        }

        /// <summary>
        /// Method to get an Email selected in Active Explorer 
        /// </summary>
        /// <returns>If Explorer is not active or more than one item is selected 
        /// or the selected item is not an email, it will return false, else true.</returns>
        public bool getSelectedEmail(MailItem currentItem = null)
        {
            // Reset first so a rejected selection leaves no earlier mail behind.
            SelectedMail = null;
            AFolders.WriteLog("Inside getSelectedEmail");

            if (currentItem == null)
            {
                // Rejected when the active folder holds a different item type than the default
                // mail folder, or when nothing is selected.
                if (olApplication.ActiveExplorer().CurrentFolder.DefaultItemType != this.DefaultFolder.DefaultItemType ||
                    olApplication.ActiveExplorer().Selection.Count < 1)
                {
                    MessageBox.Show(Resources.MsgBox_SelectMail,
                                    String.Format(Resources.MsgBox1_Title, UrlConstantClass.productName),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else if (olApplication.ActiveExplorer().Selection.Count > 1)
                {
                    MessageBox.Show(Resources.MsgBox_SelectOneMail,
                                String.Format(Resources.MsgBox1_Title, UrlConstantClass.productName),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Outlook selections are 1-based, so index 1 is the single selected item.
                this.SelectedMail = olApplication.ActiveExplorer().Selection[1];

                // Unsent items such as drafts are refused, and SelectedMail is reset.
                if (!SelectedMail.Sent)
                {
                    MessageBox.Show(Resources.MsgBox_SelectSentOrReceived,
                                String.Format(Resources.MsgBox1_Title, UrlConstantClass.productName),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SelectedMail = null;
                    return false;
                }
            }
            else
            {
                // A passed-in item skips every selection check, including the sent test.
                SelectedMail = currentItem;
            }
            MailXML = ItemToXML(this.SelectedMail);
            // Only for a passed-in item is senton replaced with the current time in UTC, formatted
            // with evdezaDateFormat.
            if (currentItem != null)
                MailXML.AddChild("//" + ItemName, "senton", TimeZoneInfo.ConvertTimeToUtc(DateTime.Now, TimeZoneInfo.Local).ToString(evdezaDateFormat));
            //Adding current date, if no otherwise the while saving current date will save in the system's local time and gives wrong date

            return true;
        }

        /// <summary>
        /// Method to get attachments of an Email
        /// </summary>
        /// <returns>String contains the files that are larger and deleted</returns>
        public string getAttachments(string Eids)
        {
            // Uploads each attachment of SelectedMail to the records in Eids and returns the names
            // of attachments skipped for size, each followed by ', '. Eids must contain only
            // digits and semicolons. Anything else, including an empty string, uploads nothing and
            // returns an empty string.
            AFolders.WriteLog("Inside getAttachments.");
            string largeFiles = "";
            if (Regex.IsMatch(Eids, @"^[0-9;]+$"))
            {

                Attachments atcs = SelectedMail.Attachments;

                // Attachments are indexed from 1 to Count inclusive.
                for (int atc = 1; atc <= atcs.Count; atc++)
                {
                    long filesize = atcs[atc].Size;
                    string filename = atcs[atc].FileName;

                    // The limit is 1,024,000 bytes. A 1,500,000-byte file is skipped and its name
                    // listed, while a 900,000-byte file is uploaded.
                    if (filesize > 1024000)
                    {
                        AFolders.WriteLog(filename + " file length is larger, so deleted.");
                        largeFiles += filename + ", ";
                    }
                    else
                    {
                        string content = null;
                        FileStream fs;
                        byte[] fby;
                        try
                        {
                            // First the attachment bytes are read directly through the
                            // PropertyAccessor. If that throws, content stays null and the
                            // save-to-disk route below is taken.
                            object byteProperty = atcs[atc].PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x37010102");
                            content = Convert.ToBase64String((byte[])byteProperty);
                        }
                        catch (System.Exception)
                        {
                            AFolders.WriteLog("PR_ATTACH_DATA_BIN cannot be found.");
                        }

                        if (content == null)
                        {

                            // Fallback: the attachment is saved into the user folder with a CRM_
                            // prefix, read back whole, Base64-encoded, and the temporary file
                            // deleted.
                            string saveFileName = AFolders.UserFolder + '/' + "CRM_" + Path.GetFileName(atcs[atc].FileName);

                            atcs[atc].SaveAsFile(saveFileName);

                            fs = new FileStream(saveFileName, FileMode.Open);
                            fby = new byte[fs.Length];
                            fs.Read(fby, 0, (int)fs.Length);
                            content = Convert.ToBase64String(fby);
                            fs.Close();

                            File.Delete(saveFileName);
                        }

                        // The parameters form a query fragment; name and content are URL-encoded
                        // because Base64 text can contain '+', '/' and '='.
                        StringBuilder para = new StringBuilder("");

                        para.Append("&eid=" + Eids);
                        para.Append("&fname=" + HttpUtility.UrlEncode(filename));
                        // fsize carries the byte count with a ' bytes' suffix, for example '2048
                        // bytes'.
                        para.Append("&fsize=" + filesize + " bytes");
                        para.Append("&fcontent=" + HttpUtility.UrlEncode(content));

                        string result = Synchroniser.AddAttachment_EvdezaCRM(para.ToString());

                        // A response containing sizeexceeds, in any letter case, shows one error
                        // and ends the loop. Attachments after it are neither uploaded nor listed
                        // in the returned string.
                        if (result.ToLower().Contains("sizeexceeds"))
                        {
                            MessageBox.Show(String.Format(Resources.MsgBox_SizeExceeds, UrlConstantClass.productName),
                                            String.Format(Resources.MsgBox1_Title, UrlConstantClass.productName),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                }
            }
            return largeFiles;
        }
        
        /// <summary>
        /// Method to get a search value of an item 
        /// </summary>
        /// <returns></returns>
        public string getSearchValue()
        {
            // Depends on MailXML from ItemToXML, where isSent is stored as 'True' or 'False';
            // hence the lower-case comparison.
            string toEmails, cc, bcc;
            //if email is sent by CRM/user
            if (MailXML.GetValue("//isSent").ToLower().Equals("true"))
            {
                toEmails = MailXML.GetValue("//toEmails").Trim();
                cc = MailXML.GetValue("//ccEmails").Trim();
                bcc = MailXML.GetValue("//bccEmails").Trim();
                // The three lists are concatenated directly in to, cc, bcc order; an empty result
                // makes item_ItemAdd stop.
                return toEmails + cc + bcc;
            }
            //if email is received by CRM/user
            else
            {
                return MailXML.GetValue("//SenderEmail").Trim();
            }
        }

        /// <summary>
        /// Methos to save mail settings in the settings form
        /// </summary>
        public override void SaveSettingForm()
        {
            // The folder is stored first, then each control's state goes into its setting through
            // the property setters, and the configuration is saved once at the end.
            setFolder();
            this.AutoAddStatus = AutoAddCheckBox.Checked;
            this.SearchLead = this.SearchInLead.Checked;
            this.SearchContact = this.SearchInContact.Checked;
            this.CreateNewContactOrLead = this.CreateNewrecord.Checked;
            // The combo box shows localised module names, which are mapped back to the lead or
            // contact singular constants; text matching neither leaves the setting as it was.
            if (!String.IsNullOrWhiteSpace(CreateAt.Text))
            {
                if (CreateAt.Text == Resources.ModuleName_Contact)
                    NewCreationAt = Constants.contactSingular;
                else if (CreateAt.Text == Resources.ModuleName_Lead)
                    NewCreationAt = Constants.leadSingular;
            }
            else
                NewCreationAt = "";
            zohoconf.Savefile();
        }

        /// <summary>
        /// Methos to load mail settings in the settings form
        /// </summary>
        public override void LoadSettingForm()
        {
            // Without a sync folder, auto add is forced off and its checkbox disabled, since there
            // is no folder to watch.
            if (this.syncFolder != null)
            {
                FolderTextBox.Text = syncFolder.FolderPath;
                AutoAddCheckBox.Enabled = true;
            }
            else
            {
                AutoAddStatus = false;
                AutoAddCheckBox.Enabled = false;
            }
            AutoAddCheckBox.Checked = this.AutoAddStatus;
            this.SearchInContact.Checked = this.SearchContact;
            this.SearchInLead.Checked = this.SearchLead;
            // Constant_LocalLangMapping turns the stored singular constant into the localised text
            // shown in the combo box.
            if (!String.IsNullOrWhiteSpace(NewCreationAt))
                CreateAt.Text = Constants.Constant_LocalLangMapping[NewCreationAt];
            else
                CreateAt.Text = "";
            this.CreateNewrecord.Checked = this.CreateNewContactOrLead;
            // The creation-module choice can be edited only while create-new is checked.
            if (CreateNewrecord.Checked)
                CreateAt.Enabled = true;
            else
                CreateAt.Enabled = false;
        }

        /// <summary>
        /// called at startup
        /// </summary>
        /// <param name="TB">Textbox to display selected folder</param>
        /// <param name="AddCB">Checkbox to set sync status</param>
        /// <param name="LeadCB">Checkbox to search in leads</param>
        /// <param name="ContactCB">Checkbox to search in contact</param>
        /// <param name="CreateCB">Combobox to set module to create new record</param>
        public override void setSettingTabControls(TextBox TB, CheckBox AddCB, CheckBox LeadCB, CheckBox ContactCB, ComboBox CreateCB, CheckBox createnewcheckbox)
        {

            // Shared controls go to the five-argument overload, with null in the slots mail does
            // not use. The mail-only controls are kept in fields that LoadSettingForm and
            // SaveSettingForm read, so this must run before either of them.
            this.setSettingTabControls(TB, null, AddCB, null, null);
            this.SearchInLead = LeadCB;
            this.SearchInContact = ContactCB;
            this.CreateAt = CreateCB;
            this.CreateNewrecord = createnewcheckbox;
        }

        /// <summary>
        /// Method to get fields need to be displayed for adding new record for crm module
        /// </summary>
        /// <returns>Array list of fields</returns>
        public Hashtable getFields()
        {
            try
            {
                // Keys are the XML element names written by ItemToXML; values are Outlook property
                // names looked up in ItemProperties. Hashtable keeps no insertion order, so the
                // element order in the XML is not fixed.
                Hashtable fields = new Hashtable();
                fields.Add("subject", "Subject");
                fields.Add("body", "HTMLBody");
                fields.Add("senton", "SentOn");
                return fields;
            }
            catch (System.Exception e2)
            {
                AFolders.WriteError("Error in getFields", e2);
                return null;
            }
        }


        /// <summary>
        /// method to say whether mail is sent or received
        /// </summary>
        /// <returns>returns true if sent, else false</returns>
        public static bool isSent(MailItem olMailItem)
        {
            // A mail counts as sent when its sender's SMTP address belongs to an account in the
            // current profile, or when ReceivedByName is null or empty. A sender matching a
            // configured account gives true; a mail from outside with ReceivedByName set gives
            // false.
            bool res = false;
            try
            {
                string tempSender = getSenderEmailAddress(olMailItem);
                if (tempSender != null && isSenderAccountConfigured(tempSender))
                    res = true;
                else if (olMailItem.ReceivedByName == null || olMailItem.ReceivedByName.Equals(""))
                    res = true;
            }
            catch (System.Exception e11)
            {
                AFolders.WriteError("Error while find whether the email is sent", e11);
                // If the sender lookup throws, the ReceivedByName test alone decides.
                if (olMailItem.ReceivedByName == null || olMailItem.ReceivedByName.Equals(""))
                    res = true;
            }
            return res;
        }

        private static bool isSenderAccountConfigured(String smtpAddress)
        {
            // The comparison is exact and case-sensitive against each account's SmtpAddress.
            foreach (Account account in olApplication.Session.Accounts)
            {
                if (smtpAddress.Equals(account.SmtpAddress))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///  Creates a XMLDoc file for an Email item.
        /// </summary>
        /// <param name="olMailItem">Takes an Email Item as input</param>
        /// <returns>Returns a XMLDoc file for the input Email item</returns>
        public XMLDoc ItemToXML(MailItem olMailItem)
        {
            // Builds a fresh document rooted at ItemName with an entryid attribute. It then adds
            // elements for the mapped fields, recipients, sender and isSent, plus
            // SentOnBehalfOfName for received mail. Any exception is logged and the document built
            // so far is returned, so callers may get a partial result.
            XMLDoc xmlmailItem = new XMLDoc();
            try
            {
                #region initialisation
                Hashtable fields = getFields();


                ItemProperties mailprops = olMailItem.ItemProperties;

                xmlmailItem.CreateRLoadXMLDoc(this.ItemName, "");

                System.Xml.XmlNode rootNode = xmlmailItem.XmlDocObj.DocumentElement;
                xmlmailItem.AddAttrib(rootNode, "entryid", mailprops["EntryID"].Value);

                #endregion initialisation

                foreach (DictionaryEntry df in fields)
                {
                    // A property name Outlook does not know gives null and is skipped.
                    ItemProperty p = mailprops[(string)df.Value];

                    if (p != null)
                    {
                        AFolders.WriteLog("property:" + p.Name);
                        if (p.Value is DateTime)
                        {
                            //skipping the empty date Outlook returns with year 4501
                            if (p.Value.ToString("yyyy").Equals("4501"))
                                continue;
                            // Dates are converted from local time to UTC before formatting, so
                            // senton is stored in UTC.
                            DateTime datetime = TimeZoneInfo.ConvertTimeToUtc((DateTime)p.Value, TimeZoneInfo.Local);
                            xmlmailItem.AddChild("//" + this.ItemName, (string)df.Key, datetime.ToString(evdezaDateFormat));
                        }
                        else
                        {
                            // Empty string values produce no element.
                            if (p.Value.ToString().Equals(""))
                                continue;
                            xmlmailItem.AddChild("//" + this.ItemName, (string)df.Key, p.Value.ToString(), true);
                        }
                    }
                }

                #region recipients
                // Index 0 holds To addresses, 1 holds CC and 2 holds BCC; each list is trimmed and
                // written only when non-empty.
                StringBuilder[] recipientsEmailAddress = getRecipientsEmailAddress(olMailItem.Recipients);
                {
                    string recipientsEmail = recipientsEmailAddress[0].ToString().Trim();
                    if (!recipientsEmail.Equals(""))
                        xmlmailItem.AddChild("//" + this.ItemName, "toEmails", recipientsEmail, true, true);
                    recipientsEmail = recipientsEmailAddress[1].ToString().Trim();
                    if (!recipientsEmail.Equals(""))
                        xmlmailItem.AddChild("//" + this.ItemName, "ccEmails", recipientsEmail, true, true);
                    recipientsEmail = recipientsEmailAddress[2].ToString().Trim();
                    if (!recipientsEmail.Equals(""))
                        xmlmailItem.AddChild("//" + this.ItemName, "bccEmails", recipientsEmail, true, true);
                }
                #endregion recipients

                #region sender
                string senderEmail = getSenderEmailAddress(olMailItem);
                if (!senderEmail.Equals(""))
                    xmlmailItem.AddChild("//" + this.ItemName, "SenderEmail", senderEmail, true, true);
                #endregion sender

                #region isSent
                // bool.ToString gives 'True' or 'False'; getSearchValue compares it
                // case-insensitively and Convert.ToBoolean below reads it back.
                string isSent = MailHandler.isSent(olMailItem).ToString();
                xmlmailItem.AddChild("//" + this.ItemName, "isSent", isSent, true, true);
                #endregion isSent

                #region SentOnBehalfOfName field
                string sentOnBehalfOfName = olMailItem.SentOnBehalfOfName;

                // SentOnBehalfOfName is recorded only for received mail, and only when present.
                if (!Convert.ToBoolean(isSent) && sentOnBehalfOfName != null && !sentOnBehalfOfName.Equals(""))
                    xmlmailItem.AddChild("//" + this.ItemName, "SentOnBehalfOfName", sentOnBehalfOfName, true, true);
                #endregion SentOnBehalfOfName field
            }//try
            catch (System.Exception e12)
            {
                AFolders.WriteError("Item to XML", e12);
            }//catch

            return xmlmailItem;
        }

        public XMLDoc GetMailItemXML(string Module, string ids, string Search, string Create, bool createnewrecord)
        {
            // MailXML must already be built by getSelectedEmail or item_ItemAdd; the four elements
            // are added to that same document, which is then returned.
            if (!MailXML.isnull())
            {
                MailXML.AddChild("//" + this.ItemName, "module", Module);
                MailXML.AddChild("//" + this.ItemName, "relatedto", ids);
                MailXML.AddChild("//" + this.ItemName, "search", Search);
                // When create-new is off, create is written as an empty string, so the element is
                // always present.
                if (createnewrecord)
                {
                    MailXML.AddChild("//" + this.ItemName, "create", Create);
                }
                else
                {
                    MailXML.AddChild("//" + this.ItemName, "create", "");
                }
                return MailXML;
            }
            else
                return null;
        }

        /// <summary>
        /// Method to get the address of sender of an Email item
        /// </summary>
        /// <param name="EMailItem"></param>
        /// <returns></returns>
        // http://msdn.microsoft.com/en-us/library/bb644754%28v=office.12%29.aspx
        public static string getSenderEmailAddress(MailItem EMailItem)
        {
            // Stays an empty string when no branch sets an address or when an exception is logged.
            string tempSender = "";
            try
            {
                // An unsent item has no sender yet, so the sending account's SMTP address is used,
                // falling back to the current user's address entry.
                if (!EMailItem.Sent)
                {
                    // For sending and adding mail
                    AFolders.WriteLog("Send and add mail");
                    if (EMailItem.SendUsingAccount != null)
                    {
                        AFolders.WriteLog("EMailItem.SendUsingAccount != null");
                        tempSender = EMailItem.SendUsingAccount.SmtpAddress;
                    }
                    else
                    {
                        AFolders.WriteLog("EMailItem.SendUsingAccount == null");
                        tempSender = nameSapaceObj.CurrentUser.AddressEntry.Address;
                    }
                }
                else if (EMailItem.SenderEmailType.ToLower().Equals("ex"))
                {
                    // Exchange senders carry an internal address, so the primary SMTP address is
                    // looked up. Above major version 12 it comes through Sender; on version 12
                    // through a recipient created from SenderEmailAddress. Older versions leave
                    // the result empty.
                    AFolders.WriteLog("Exchange");
                    if (OLHandler.getOutlookMajorVersion() > 12)  // POST MS office version 2007
                        tempSender = (EMailItem.Sender).GetExchangeUser().PrimarySmtpAddress;
                    else if (OLHandler.getOutlookMajorVersion() > 11) // Less than or equal to office version 2007
                    {
                        Recipient rep = nameSapaceObj.CreateRecipient(EMailItem.SenderEmailAddress);
                        tempSender = rep.AddressEntry.GetExchangeUser().PrimarySmtpAddress;
                    }
                }
                else
                {
                    AFolders.WriteLog("Sender Address");
                    // Other sender types already carry a usable address.
                    tempSender = EMailItem.SenderEmailAddress;
                }
            }
            catch (System.Exception e14)
            {
                AFolders.WriteError("Error in getSenderEmailAddress", e14);
            }
            AFolders.WriteLog("result:" + tempSender);
            return tempSender;
        }

        public string GetCaseContent()
        {
            // Plain-text body of SelectedMail; needs a selected mail.
            return SelectedMail.Body;
        }

        public XMLDoc ItemtoCaseXML(string entityid, string CaseStatus, string type, string emailid)
        {

            // Reads SelectedMail, so getSelectedEmail or item_ItemAdd must have set it.
            MailItem item = SelectedMail;
            XMLDoc xmlMailItem = new XMLDoc();
            xmlMailItem.CreateRLoadXMLDoc(this.ItemName, "");
            try
            {

                xmlMailItem.AddChild("//" + this.ItemName, "entityid", entityid);

                string messageStrTmp = item.Subject;
                if (messageStrTmp == null || messageStrTmp.Equals(""))
                    messageStrTmp = "";

                xmlMailItem.AddChild("//" + this.ItemName, "subject", messageStrTmp);
                // The sender element is always written empty.
                xmlMailItem.AddChild("//" + this.ItemName, "sender", "");

                // The 4501 sentinel year becomes an empty datesent. Other dates are formatted as
                // they come, without the UTC conversion ItemToXML applies.
                DateTime sentOn = item.SentOn;
                if (sentOn.ToString("yyyy").Equals("4501"))
                    messageStrTmp = "";
                else
                    messageStrTmp = sentOn.ToString(evdezaDateFormat);

                xmlMailItem.AddChild("//" + this.ItemName, "datesent", messageStrTmp);

                xmlMailItem.AddChild("//" + this.ItemName, "casestatus", CaseStatus);
                xmlMailItem.AddChild("//" + this.ItemName, "type", type);
                xmlMailItem.AddChild("//" + this.ItemName, "emailid", emailid);
            }//try
            catch (System.Exception e14)
            {
                // Errors are logged, and the document is returned with whatever elements were
                // added.
                AFolders.WriteError("Error in ItemtoCaseXML", e14);
            }
            return xmlMailItem;
        }
        #endregion Methods
    }

}
