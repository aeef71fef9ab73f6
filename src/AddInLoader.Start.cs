/*
 * Starts the add-in inside Outlook. The constructor registers the instance in Globals and leaves
 * the rest to the Startup event. That event prepares the application folder and configuration,
 * shares the Outlook application with Synchroniser, and hooks the inspector, quit and selection
 * events. The command-bar menu is built only on Outlook below major version 14, or when the
 * configuration asks for it. Separately, the runtime takes both ribbons from CreateRibbonObjects.
 */
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace AlbeVik
{
    /// <summary>
    /// The add-in's start: Outlook creates this class, hands it the application and asks it for
    /// its ribbons.
    /// </summary>
    partial class AddInLoader
    {
        public AddInLoader()
        {
            // Set first, so that Globals.Factory and any code that reaches the add-in through
            // Globals.ThisAddIn finds this instance.
            Globals.ThisAddIn = this;
            this.Startup += AddInLoader_Startup;
        }

        /// <summary>
        /// Loads the application configuration, or creates it with the defaults, and hooks the
        /// Outlook events that the add-in follows.
        /// </summary>
        private void AddInLoader_Startup(object sender, System.EventArgs e)
        {
            Directory.CreateDirectory(AFolders.AppFolder);
            AppConf = new XMLDoc();
            // A result of 2 is the only case that gets the defaults: the five zohocrm entries are
            // added and the file is saved. Any other result keeps the file as it was loaded.
            if (AppConf.CreateRLoadXMLDoc("zohocrm", AFolders.AppConf) == 2)
            {
                AppConf.AddChild("zohocrm", "crmurl", UrlConstantClass.crmurl, false, true);
                AppConf.AddChild("zohocrm", "iamurl", UrlConstantClass.iamurl, false, true);
                AppConf.AddChild("zohocrm", "crmsalesinboxurl", UrlConstantClass.crmsalesinboxurl, false, true);
                AppConf.AddChild("zohocrm", "servicename", UrlConstantClass.servicename, false, true);
                AppConf.AddChild("zohocrm", "culture", UrlConstantClass.culture, false, true);
                AppConf.Savefile();
            }
            // Reads the URLs from the configuration, so it must come after the defaults above.
            AFolders.LoadURL(AppConf);
            AFolders.WriteLog("Add-in started", false);

            olApplication = this.Application;
            // Set before the events are hooked, because the selection handler reaches Outlook
            // through Synchroniser.OlApplication.
            Synchroniser.OlApplication = olApplication;
            // Kept in a field, so the collection whose NewInspector event is hooked stays
            // referenced.
            olInspectors = olApplication.Inspectors;
            olInspectors.NewInspector += olInspectors_NewInspector;
            ((ApplicationEvents_11_Event)olApplication).Quit += AddInLoader_Quit;
            olApplication.ActiveExplorer().SelectionChange += SalesBoxClass.ActiveExplorer_SelectionChange;

            // LoadMenuBarAlone is compared with the exact string "true", so any other text or
            // letter case leaves newer Outlook without the menu bar.
            if (OLHandler.getOutlookMajorVersion() < 14 || AFolders.LoadMenuBarAlone == "true")
            {
                AddMenuBar();
            }
        }

        /// <summary>
        /// The command-bar menu for Outlook without the ribbon, or when loadMenuBarAlone is set.
        /// </summary>
        private void AddMenuBar()
        {
            // The final true makes the bar temporary: Outlook drops it on closing, and each start
            // that meets the condition above adds it again.
            menuBar = olApplication.ActiveExplorer().CommandBars.Add("EvdezaCRMMenuBar", MsoBarPosition.msoBarTop, missing, true);
            menuBar.Visible = true;
            evdezaCRMDD = AddDropDownButton(menuBar, string.Format(Properties.Resources.Menu_EvdezaCRM, UrlConstantClass.productName), "EvdezaCRM");
            Login = AddButton(Properties.Resources.Menu_signin, "SignIn", evdezaCRMDD);
            Login.Click += SignIn_Click;
            Logout = AddButton(Properties.Resources.Menu_signout, "SignOut", evdezaCRMDD);
            Logout.Click += SignOut_Click;
            SyncContact = AddButton(Properties.Resources.Menu_syncCnts, "SyncContacts", evdezaCRMDD);
            SyncContact.Click += SyncContacts_Click;
            SyncTask = AddButton(Properties.Resources.Menu_syncTasks, "SyncTasks", evdezaCRMDD);
            SyncTask.Click += SyncTask_Click;
            SyncEvent = AddButton(Properties.Resources.Menu_syncEvnts, "SyncCalendar", evdezaCRMDD);
            SyncEvent.Click += SyncEvent_Click;
            AddMail = AddButton(Properties.Resources.Menu_addMail, "AddEmail", evdezaCRMDD);
            AddMail.Click += AddMail_Click;
            SearchAndAddMail = AddButton(Properties.Resources.Menu_searchAdd, "SearchAndAdd", evdezaCRMDD);
            SearchAndAddMail.Click += SearchAndAddMail_Click;
            AddCase = AddButton(Properties.Resources.Menu_addCase, "AddCase", evdezaCRMDD);
            AddCase.Click += AddCase_Click;
            Settings = AddButton(Properties.Resources.Menu_settings, "Settings", evdezaCRMDD);
            Settings.Click += Settings_Click;
            SendLog = AddButton(Properties.Resources.Menu_sendlog, "SendLog", evdezaCRMDD);
            SendLog.Click += SendLog_Click;
            Help = AddButton(Properties.Resources.Menu_help, "Help", evdezaCRMDD);
            Help.Click += Help_Click;
            About = AddButton(Properties.Resources.Menu_about, "About", evdezaCRMDD);
            About.Click += About_Click;
            UrlConstantClass.addSelectLangCommandButton(evdezaCRMDD);
        }

        /// <summary>
        /// Both ribbons are stored in Globals.Ribbons before they are returned, so other code
        /// reaches the same instances the runtime uses.
        /// </summary>
        public override RibbonBase[] CreateRibbonObjects()
        {
            Globals.Ribbons.Ribbon1 = new EvdezaAddin();
            Globals.Ribbons.Ribbon2 = new Ribbon2();
            return new RibbonBase[] { Globals.Ribbons.Ribbon1, Globals.Ribbons.Ribbon2 };
        }
    }
}
