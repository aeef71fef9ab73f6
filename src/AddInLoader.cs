/*
 * Adds the Office command bars and buttons, holds the shared configuration document, and handles
 * the button clicks by opening forms or starting work through Synchroniser. Static helpers write
 * settings into AppConf and save it; the URL and product-name setters then call AFolders.LoadURL
 * so the values AFolders holds follow the saved document. AppConf has to be assigned before any
 * static helper runs, since each one dereferences it. When a new inspector opens on an unsent
 * mail, any earlier bar with the add-in's name is removed and a new top bar is built for it.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Outlook;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System.Diagnostics;
using AlbeVik.Forms;
using System.Media;
using System.Xml.Serialization;
namespace AlbeVik
{
     partial class AddInLoader : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        protected static CommandBar menuBar;
        protected static CommandBar InsmenuBar;
        protected static CommandBarPopup evdezaCRMDD;
        protected static CommandBarButton Login;
        protected static CommandBarButton Logout;
        protected static CommandBarButton Settings;
        protected static CommandBarButton SendLog;
        protected static CommandBarButton Help;
        protected static CommandBarButton About;
        protected static CommandBarButton SyncContact;
        protected static CommandBarButton SyncTask;
        protected static CommandBarButton SyncEvent;
        protected static CommandBarButton AddMail;
        protected static CommandBarButton SearchAndAddMail;
        protected static CommandBarButton SendandAdd;
        protected static CommandBarButton AddCase;
        protected static CommandBarButton SelectLang;



        private Microsoft.Office.Interop.Outlook.Application olApplication;
        private Inspectors olInspectors;
        public static Forms.LoginForm loginForm;
        private MailItem InspectorCurrentItem;

        /// <summary>
        /// The one configuration document shared by the static setters here and by
        /// AFolders.EnableSaleInbox through setEnableSaleInbox.
        /// </summary>
        private static XMLDoc AppConf;
        

        /// <summary>
        /// A missing or non-boolean value makes bool.Parse throw, so the answer is then false.
        /// </summary>
        public static bool showsalesinboxUrl()
        {
            try
            {
                return bool.Parse( AppConf.GetValue("//showsalesinboxUrl"));
            }
            catch (System.Exception)
            {
               return false;

            }
        }
        /// <summary>
        /// Saves the document right after adding the node, so the setting persists even if nothing
        /// else saves it later.
        /// </summary>
        public static void setEnableSaleInbox(string value) {
            AppConf.AddChild("zohocrm", "enableSaleInbox", value, false, true);
            AppConf.Savefile();

        }
        /// <summary>
        /// Both nodes are deleted first so an empty argument removes that setting; LoadURL then
        /// falls back to the default name. ("", "X") leaves the default product name and company X.
        /// </summary>
        public static  void setProductName(string ProductName, string CompanyName)
        {
            AppConf.DeleteNode("productName");
            AppConf.DeleteNode("companyName");

            if (ProductName != "")
            {
                AppConf.AddChild("zohocrm", "productName", ProductName, false, true);

            }
            if (CompanyName != "")
            {
                AppConf.AddChild("zohocrm", "companyName", CompanyName, false, true);
            }
            AppConf.Savefile();
            AFolders.LoadURL(AddInLoader.AppConf);

        }
        /// <summary>
        /// The account URL is the explicit Accounturl when given. Otherwise a CRM URL that does not
        /// contain the default CRM URL is reused as the account URL, and a URL containing it gets
        /// the default account URL. The document is saved and reloaded so AFolders picks up both
        /// values.
        /// </summary>
        public static void setCrmURL(string CRMurl,string Accounturl=null)
        {
            AppConf.AddChild("zohocrm", "crmurl", CRMurl, false, true);
            if (Accounturl != null)
            {
                AppConf.AddChild("zohocrm", "iamurl", Accounturl, false, true);
            }
            else if (!CRMurl.Contains(UrlConstantClass.crmurl))
            {
                AppConf.AddChild("zohocrm", "iamurl", CRMurl, false, true);
            }
            else
            {
                AppConf.AddChild("zohocrm", "iamurl", UrlConstantClass.iamurl, false, true);
            }
            AppConf.Savefile();
            AFolders.LoadURL(AppConf);

        }
        public static XMLDoc appConf
        {
            get { return AppConf;}
        }
        /// <summary>
        /// Passed for the optional COM parameters that Controls.Add and CommandBars.Add take.
        /// </summary>
        private System.Reflection.Missing missing = System.Reflection.Missing.Value;

       
       
        /// <summary>
        /// Only unsent mail items get the bar. Deleting any existing bar with this name first
        /// leaves a single bar per inspector, which SendAndAdd.sendandadd then fills with its
        /// controls; errors are logged and the inspector opens without the bar.
        /// </summary>
        private void olInspectors_NewInspector(Microsoft.Office.Interop.Outlook.Inspector Inspector)
         {
            if (Inspector.CurrentItem is Microsoft.Office.Interop.Outlook.MailItem && !(((Microsoft.Office.Interop.Outlook.MailItem)Inspector.CurrentItem).Sent))
            {
                try
                {
                    CommandBars bars = Inspector.CommandBars;
                    foreach (CommandBar bar in bars)
                    {
                        if (bar.Name == "EvdezaCRMMenuBar")
                        {
                            bar.Delete();
                        }
                    }
                    InsmenuBar = Inspector.CommandBars.Add("EvdezaCRMMenuBar", Microsoft.Office.Core.MsoBarPosition.msoBarTop, missing, true);
                    InsmenuBar.Visible = true;
                    SendAndAdd.sendandadd(InsmenuBar);
                }
                catch (System.Exception ex)
                {
                    AFolders.WriteError("Error", ex);
                }
            }
        }
       
        internal void SendandAdd_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            AFolders.WriteLog("Inside SendandAdd_Click");
            // The item is saved before Synchroniser gets it, and it is categorised and sent only
            // when Send_AddEmail reports success. Assigning Categories replaces any categories the
            // mail already had.
            InspectorCurrentItem = (Microsoft.Office.Interop.Outlook.MailItem)olApplication.ActiveInspector().CurrentItem;
            InspectorCurrentItem.Save();
            Synchroniser syn = new Synchroniser();
            
            if (syn.Send_AddEmail(InspectorCurrentItem))
            {
                InspectorCurrentItem.Categories = "Added To Evdeza";
                InspectorCurrentItem.Send();
                InspectorCurrentItem = null;
            }

        }

        /// <summary>
        /// Returns null after logging on failure, so callers must check before adding controls to
        /// the popup.
        /// </summary>
        private CommandBarPopup AddDropDownButton(CommandBar MB,string caption,string Tag)
        {
            try
            {
                CommandBarPopup cPopUp = (CommandBarPopup)MB.Controls.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);
                cPopUp.Caption = caption;
                cPopUp.Tag = Tag;
                return cPopUp;
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in AddDropDownButton", ex);
                return null;
            }
        }
        /// <summary>
        /// The target is dynamic so one method serves both a CommandBar and a CommandBarPopup, each
        /// of which exposes Controls; the final true argument adds the control as temporary.
        /// Returns null after logging on failure.
        /// </summary>
        private CommandBarButton AddButton(string caption, string Tag, dynamic MenuBarOrDropDown)
        {
            try
            {
                CommandBarButton commandBarButton1 = MenuBarOrDropDown.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
                commandBarButton1.Style = MsoButtonStyle.msoButtonIconAndCaption;
                commandBarButton1.Caption = caption;
                commandBarButton1.Tag = Tag;
                return commandBarButton1;
            }
            catch (System.Exception ex)
            {
                AFolders.WriteError("Error in AddButton", ex);
                return null;
            }

        }

        private void AddInLoader_Quit()
        {

            Synchroniser syn = new Synchroniser();
            syn.exitOutlook();

        }
        private void SendLog_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            sendLog _log = new sendLog();
            _log.StartPosition = FormStartPosition.CenterScreen;
            _log.ShowDialog();
        }
        private void About_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            AboutPlugin _about = new AboutPlugin();
            _about.StartPosition = FormStartPosition.CenterScreen;
            _about.ShowDialog();

        }
        private void Help_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            String url = "https://crm-help.example/crm/help/outlook/";
            Process.Start(url);
        }
        private void AddMail_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Synchroniser syn = new Synchroniser();
            syn.AddEmail();
        }
        private void AddCase_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Synchroniser syn = new Synchroniser();
            syn.AddCase();
        }
        private void SearchAndAddMail_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Synchroniser syn = new Synchroniser();
            syn.Search_AddEmail();
        }
        private void SignOut_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            Synchroniser syn = new Synchroniser();

            if (syn.signOutCRM())
            {
                MessageBox.Show(String.Format(Properties.Resources.MsgBox_Loggedout, UrlConstantClass.productName), String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void SignIn_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            // Office's COMAddIns collection is indexed from 1. If any installed add-in has the
            // older plugin's description, an error is shown and the login form is never opened.
            int count = olApplication.COMAddIns.Count;
            for (int i = 1; i <= count; i++)
            {
                COMAddIn comadd;
                string name;
                comadd = olApplication.COMAddIns.Item(i);
                name = comadd.Description;
                if (name.Equals("Evdeza CRM Outlook Plugin."))
                {
                    MessageBox.Show( String.Format ( Properties.Resources.MsgBox_HavingOldPlugin,UrlConstantClass.productName), String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            loginForm = new Forms.LoginForm();
            loginForm.StartPosition = FormStartPosition.CenterScreen;
            loginForm.ShowDialog();



        }
        private void Settings_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            SettingsForm setfrm = new SettingsForm("Contacts");
            setfrm.StartPosition = FormStartPosition.CenterScreen;
            setfrm.ShowDialog();

        }
        private void SyncContacts_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.contactModule);

        }
        private void SyncTask_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.taskModule);
        }
        private void SyncEvent_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.eventModule);
        }
        private void Button1_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
        }
        /// <summary>
        /// A missing or non-numeric setting makes long.Parse throw, so the count is then 0.
        /// </summary>
        public static long getShowMsgNo()
        {
            string ShowNMsg = AppConf.GetValue("//shownmsgnum");
            try
            {
                return long.Parse(ShowNMsg);
            }
            catch (System.Exception)
            {

                return 0;
            }

        }
    }
}
