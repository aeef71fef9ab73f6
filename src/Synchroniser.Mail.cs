using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Interop.Outlook;
using AlbeVik.Forms;

namespace AlbeVik
{
    /// <summary>
    /// Filing mails and cases into the CRM.
    /// </summary>
    partial class Synchroniser
    {
        // Set by AddEmail_EvdezaCRM, so that Send and Add knows whether its form filed the mail.
        private static bool mailFiled;

        private static MailHandler mailHandler
        {
            get { return (MailHandler)OLhandler(Constants.Mail); }
        }

        /// <summary>
        /// The grid keeps its check column (0) and hidden entity-id column (1); one column per
        /// field of the module follows, named by the field's label.
        /// </summary>
        public static void SetFields(string module, DataGridView grid)
        {
            grid.Rows.Clear();
            while (grid.Columns.Count > 2)
                grid.Columns.RemoveAt(2);
            foreach (DictionaryEntry field in mailHandler.getFieldsForDisplayInOrder(module == Constants.potentialModule))
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = (string)field.Value;
                column.HeaderText = (string)field.Value;
                column.ReadOnly = true;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Fills the grid with the CRM records that match the value; false when none matched.
        /// </summary>
        public static bool searchByMail(string module, string criteria, string value, DataGridView grid)
        {
            SetFields(module, grid);
            XMLDoc result = new XMLDoc();
            if (!result.LoadXmlFromString(new EvdezaCRMHandler().searchByMail(module, criteria, value)))
                return false;
            OrderedDictionary fields = mailHandler.getFieldsForDisplayInOrder(module == Constants.potentialModule);
            string[] keys = new string[fields.Count];
            fields.Keys.CopyTo(keys, 0);
            foreach (XmlNode record in result.XmlDocObj.SelectNodes("//*[@entityid]"))
            {
                object[] row = new object[2 + keys.Length];
                row[0] = false;
                row[1] = record.Attributes["entityid"].Value;
                for (int i = 0; i < keys.Length; i++)
                {
                    XmlNode field = record.SelectSingleNode(keys[i]);
                    row[2 + i] = field == null ? "" : field.InnerText;
                }
                grid.Rows.Add(row);
            }
            AFolders.WriteLog("searchByMail " + module + " found " + grid.Rows.Count);
            return grid.Rows.Count > 0;
        }

        /// <summary>
        /// Files the mail that MailHandler holds: related to the given records (modules and ids,
        /// ';'-lists), or to the records that the CRM finds in searchModules, creating a
        /// createModule record when none matches and createNew is on. Attachments go to the filed
        /// mail, and the mail is tagged as added.
        /// </summary>
        /// <returns>true once the CRM filed the mail</returns>
        public static bool AddEmail_EvdezaCRM(string modules, string entityIds, string searchModules, string createModule, bool attachments, bool showMessages, bool createNew)
        {
            AFolders.WriteLog("Inside AddEmail_EvdezaCRM");
            mailFiled = false;
            try
            {
                MailHandler handler = mailHandler;
                XMLDoc mailXml = handler.GetMailItemXML(modules, entityIds, searchModules, createModule, createNew);
                if (mailXml != null)
                {
                    if (searchModules != "")
                        mailXml.AddChild("//" + handler.ItemName, "addmailto", handler.getSearchValue(), true, true);
                    string mailIds = answerIds(new EvdezaCRMHandler().AddMail(mailXml), "//@mailid");
                    if (mailIds != "")
                    {
                        mailFiled = true;
                        if (attachments)
                        {
                            string largeFiles = handler.getAttachments(mailIds);
                            if (largeFiles != "")
                                AFolders.WriteLog("Attachments not added: " + largeFiles);
                        }
                        handler.setCategory();
                    }
                }
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in AddEmail_EvdezaCRM", ex);
            }
            if (showMessages)
            {
                MessageBox.Show(string.Format(mailFiled ? Properties.Resources.MsgBox_MailAdded : Properties.Resources.MsgBox_MailNotAdded, UrlConstantClass.productName),
                    string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                    MessageBoxButtons.OK, mailFiled ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }
            return mailFiled;
        }

        /// <summary>
        /// The ids of the records the CRM answered it stored (the attributes the path selects), as
        /// a ';'-list.
        /// </summary>
        private static string answerIds(string answer, string idPath)
        {
            string ids = "";
            XMLDoc result = new XMLDoc();
            if (answer != "" && result.LoadXmlFromString(answer))
            {
                foreach (XmlNode id in result.XmlDocObj.SelectNodes(idPath))
                    ids += id.Value + ";";
            }
            return ids;
        }

        /// <summary>
        /// Uploads one attachment (the body getAttachments builds); returns the CRM's answer.
        /// </summary>
        public static string AddAttachment_EvdezaCRM(string content)
        {
            return new EvdezaCRMHandler().AddAttachment(content);
        }

        /// <summary>
        /// Creates a case from the mail for the ticked contacts (';'-lists of ids and addresses),
        /// with the mail's attachments when asked.
        /// </summary>
        public static void AddCase_EvdezaCRM(string contactIds, string status, bool attachments, string emailAddresses)
        {
            AFolders.WriteLog("Inside AddCase_EvdezaCRM");
            string caseIds = "";
            try
            {
                MailHandler handler = mailHandler;
                XMLDoc caseXml = handler.ItemtoCaseXML(contactIds, status, "Email", emailAddresses);
                caseIds = answerIds(new EvdezaCRMHandler().AddCase(caseXml, handler.GetCaseContent()), "//result[@status='added']/@entityid");
                if (caseIds != "" && attachments)
                    handler.getAttachments(caseIds);
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in AddCase_EvdezaCRM", ex);
            }
            MessageBox.Show(string.Format(caseIds != "" ? Properties.Resources.MsgBox_CaseAdded : Properties.Resources.MsgBox_CaseNotAdded, UrlConstantClass.productName),
                string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                MessageBoxButtons.OK, caseIds != "" ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>
        /// Add Email: the selected mail is filed by the saved mail settings.
        /// </summary>
        public void AddEmail()
        {
            MailHandler handler = mailHandler;
            if (handler == null || !handler.getSelectedEmail())
                return;
            string searchModules = "";
            string createModule = "";
            if (handler.SearchContact)
                searchModules += Constants.contactModule + ";";
            if (handler.SearchLead)
                searchModules += Constants.leadModule + ";";
            string creationAt = handler.NewCreationAt;
            if (creationAt == Constants.contactSingular)
                createModule = Constants.contactModule;
            else if (creationAt == Constants.leadSingular)
                createModule = Constants.leadModule;
            AddEmail_EvdezaCRM("", "", searchModules, createModule, true, true, handler.CreateNewContactOrLead);
        }

        /// <summary>
        /// Search and Add: the user finds the records to file the selected mail with.
        /// </summary>
        public void Search_AddEmail()
        {
            MailHandler handler = mailHandler;
            if (handler == null || !handler.getSelectedEmail())
                return;
            SearchAndAdd form = new SearchAndAdd(false, handler.getSearchValue());
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
        }

        /// <summary>
        /// Add Case: a case from the selected mail, with the case statuses of the licence answer.
        /// </summary>
        public void AddCase()
        {
            MailHandler handler = mailHandler;
            if (handler == null || !handler.getSelectedEmail())
                return;
            string caseStatus = new EvdezaCRMHandler().CaseStatus ?? "";
            AddCase form = new AddCase(handler.getSearchValue(), caseStatus.Split(','));
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
        }

        /// <summary>
        /// Send and Add: the compose window's mail is filed through the send-and-add form.
        /// </summary>
        /// <returns>true once the mail was filed, so the caller tags and sends it</returns>
        public bool Send_AddEmail(MailItem mail)
        {
            MailHandler handler = mailHandler;
            if (handler == null || !handler.getSelectedEmail(mail))
                return false;
            mailFiled = false;
            SearchAndAdd form = new SearchAndAdd(true, handler.getSearchValue());
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
            return form.FormResult && mailFiled;
        }
    }
}
