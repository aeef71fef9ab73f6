/*
 * Builds the add-in's ribbon behaviour for the Outlook explorer window: on load it fills in labels
 * and images from resources, then sets sign-in state. Each button handler opens a modal form or
 * creates a fresh Synchroniser and makes one call on it, so no handler shares an instance with
 * another. The only state shared across handlers is the sales inbox setting in
 * AFolders.EnableSaleInbox, which two check boxes under one split button keep in step. After
 * either box changes, the current selection is handed to SalesBoxClass again.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using AlbeVik.Forms;

namespace AlbeVik
{
    public partial class EvdezaAddin
    {
        /// <summary>
        /// Load is wired in the designer code, so this runs once the ribbon is built. Labels and
        /// images are set first, then sign-in state, so the buttons are filled in before they are
        /// enabled or disabled.
        /// </summary>
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            setText();
            logincheck();
        }

        /// <summary>
        /// Every visible string comes from Properties.Resources. Where Format is used, the resource
        /// is a format string that takes the product name as its first argument.
        /// </summary>
        private void setText()
        {
            this.Evdeza.Label = String.Format(Properties.Resources.Menu_EvdezaCRM, UrlConstantClass.productName);
            this.SignIn.Label = Properties.Resources.Menu_signin;
            this.SignOut.Label = Properties.Resources.Menu_signout;
            this.Settings.Label = Properties.Resources.Menu_settings;
            this.SendLog.Label = Properties.Resources.Menu_sendlog;
            this.Help.Label = Properties.Resources.Menu_help;
            this.About.Label = Properties.Resources.Menu_about;
            this.SyncContacts.Label = Properties.Resources.Menu_syncCnts;
            this.SyncTasks.Label = Properties.Resources.Menu_syncTasks;
            this.SyncCalendar.Label = Properties.Resources.Menu_syncEvnts;
            this.AddEmail.Label = Properties.Resources.Menu_addMail;
            this.SearchAndAdd.Label = Properties.Resources.Menu_searchAdd;
            this.AddCase.Label = Properties.Resources.Menu_addCase;
            this.EvdezaCrmMenu.Label = Properties.Resources.Common_Menu;
            this.saleInbox.Label = Properties.Resources.SalesInbox_Title1;
            this.enable_Cb.Label = Properties.Resources.SalesInbox_Enable;
            this.disable_Cb.Label = Properties.Resources.SalesInbox_Disable;

            // Only one box is ticked from the stored setting. The other keeps its default unticked
            // state, so the pair starts with exactly one ticked.
            if (AFolders.EnableSaleInbox)
            {
                enable_Cb.Checked = true;
            }
            else
            {
                disable_Cb.Checked = true;
            }


            // The first group shows the formatted product title wrapped in dots and spaces. The
            // remaining groups get only dots and spaces, so they show no words.
            this.group1.Label = ".       " + String.Format(Properties.Resources.Menu_EvdezaCRM, UrlConstantClass.productName) + "       .";
            this.group2.Label = ".                             .";
            this.group3.Label = ".                             .";
            this.group4.Label = ".                             .";
            this.group5.Label = ".                             .";
            this.group6.Label = ".                             .";
            this.group7.Label = ".                             .";
            this.group8.Label = ".                             .";

            this.EvdezaCrmMenu.Image = Properties.Resources.CRM;
            this.SyncContacts.Image = Properties.Resources.Contact;
            this.SyncTasks.Image = Properties.Resources.Task;
            this.SyncCalendar.Image = Properties.Resources.Calendar_Sync;
            this.AddEmail.Image = Properties.Resources.Add_Mail;
            this.SearchAndAdd.Image = Properties.Resources.Search_and_Add;
            this.AddCase.Image = Properties.Resources.Add_Cases;
            this.saleInbox.Image = Properties.Resources.salesinbox32px;

            this.SignIn.Image = Properties.Resources.SignIn;
            this.SignOut.Image = Properties.Resources.Signout;
            this.Settings.Image = Properties.Resources.settings;
            this.SendLog.Image = Properties.Resources.Send_log_file;
            this.Help.Image = Properties.Resources.Help;
            this.About.Image = Properties.Resources.About;
        }

        /// <summary>
        /// Asks a new Synchroniser whether a session exists and lets ButtonHandler switch the
        /// sign-in controls to match. In both cases it writes a non-error log line.
        /// </summary>
        private void logincheck()
        {
            Synchroniser sync = new Synchroniser();
            if (sync.checkSignedIn())
            {
                ButtonHandler.DisableLogIn();
                AFolders.WriteLog("Already Logged In", false);
            }
            else
            {
                ButtonHandler.EnableLogIn();
                AFolders.WriteLog("Already Logged Out", false);
            }

        }

        /// <summary>
        /// The dialog is modal, so this handler waits until the login form closes.
        /// </summary>
        private void SignIn_Click(object sender, RibbonControlEventArgs e)
        {
            LoginForm loginform = new LoginForm();
            loginform.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            loginform.ShowDialog();
        }

        private void SignOut_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser sync = new Synchroniser();
            // The message box appears only when sign-out reports success. A failed sign-out
            // returns silently from this handler.
            if (sync.signOutCRM())
            {
                System.Windows.Forms.MessageBox.Show(String.Format(Properties.Resources.MsgBox_Loggedout, UrlConstantClass.productName), String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void Settings_Click(object sender, RibbonControlEventArgs e)
        {
            // The form is opened with the "Contacts" argument each time.
            SettingsForm _frm = new SettingsForm("Contacts");
            _frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            _frm.ShowDialog();
        }

        private void SendLog_Click(object sender, RibbonControlEventArgs e)
        {
            sendLog _sLog = new sendLog();
            _sLog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            _sLog.ShowDialog();
        }

        private void Help_Click(object sender, RibbonControlEventArgs e)
        {
            string _site = "https://www.crmvendor.example/crm/help/outlook/";
            // Process.Start hands the address to the shell, which opens it in the default browser.
            System.Diagnostics.Process.Start(_site);
        }

        private void About_Click(object sender, RibbonControlEventArgs e)
        {
            AboutPlugin _about = new AboutPlugin();
            _about.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            _about.ShowDialog();
        }

        /// <summary>
        /// The three sync buttons differ only in the module constant passed to DoSync. Each click
        /// creates its own Synchroniser.
        /// </summary>
        private void SyncContacts_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.contactModule);
        }

        private void SyncTasks_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.taskModule);
        }

        private void SyncCalendar_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser sync = new Synchroniser();
            sync.DoSync(Constants.eventModule);
        }

        private void AddEmail_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser snch = new Synchroniser();
            snch.AddEmail();
        }

        private void SearchAndAdd_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser sync = new Synchroniser();
            sync.Search_AddEmail();

        }

        private void AddCase_Click(object sender, RibbonControlEventArgs e)
        {
            Synchroniser snch = new Synchroniser();
            snch.AddCase();
        }

        private void dropDown1_SelectionChanged(object sender, RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// By the time Click fires, Checked already holds the box's new state. For example,
        /// clicking an already ticked Enable unticks it, so the else branch ticks Disable and
        /// stores false. Either way, exactly one box in the pair ends up ticked.
        /// </summary>
        private void enable_Cb_Click(object sender, RibbonControlEventArgs e)
        {
            if (enable_Cb.Checked == true)
            {
                this.disable_Cb.Checked = false;
                AFolders.EnableSaleInbox = true;
            }
            else
            {
                this.disable_Cb.Checked = true;
                AFolders.EnableSaleInbox = false;
            }
            // The split button itself is marked checked after this box is clicked.
            saleInbox.Checked = true;
            SalesBoxClass.ActiveExplorer_SelectionChange();
        }

        /// <summary>
        /// This mirrors the Enable handler with the roles swapped. Unticking Disable ticks Enable
        /// and stores true.
        /// </summary>
        private void disable_Cb_Click(object sender, RibbonControlEventArgs e)
        {
            if (disable_Cb.Checked == true)
            {
                this.enable_Cb.Checked = false;
                AFolders.EnableSaleInbox = false;
            }
            else
            {
                this.enable_Cb.Checked = true;
                AFolders.EnableSaleInbox = true;
            }
            // The current explorer selection is re-run through the sales inbox logic, so the new
            // setting applies at once and not only on the next selection change.
            SalesBoxClass.ActiveExplorer_SelectionChange();
        }
    }
}
