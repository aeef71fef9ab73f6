namespace AlbeVik
{
    partial class EvdezaAddin : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SignIn;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SignOut;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Settings;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SendLog;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Help;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton About;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SyncTasks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SyncCalendar;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton AddEmail;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SearchAndAdd;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton AddCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SyncContacts;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group6;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group7;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu EvdezaCrmMenu;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox enable_Cb;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox disable_Cb;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group8;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton saleInbox;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab Evdeza;

        public EvdezaAddin()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the tab, its groups and controls through the runtime's factory and wires their
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonFactory factory = this.Factory;
            this.Evdeza = factory.CreateRibbonTab();
            this.group1 = factory.CreateRibbonGroup();
            this.group2 = factory.CreateRibbonGroup();
            this.group3 = factory.CreateRibbonGroup();
            this.group4 = factory.CreateRibbonGroup();
            this.group5 = factory.CreateRibbonGroup();
            this.group6 = factory.CreateRibbonGroup();
            this.group7 = factory.CreateRibbonGroup();
            this.group8 = factory.CreateRibbonGroup();
            this.SignIn = factory.CreateRibbonButton();
            this.SignOut = factory.CreateRibbonButton();
            this.SyncContacts = factory.CreateRibbonButton();
            this.SyncTasks = factory.CreateRibbonButton();
            this.SyncCalendar = factory.CreateRibbonButton();
            this.AddEmail = factory.CreateRibbonButton();
            this.SearchAndAdd = factory.CreateRibbonButton();
            this.AddCase = factory.CreateRibbonButton();
            this.saleInbox = factory.CreateRibbonSplitButton();
            this.enable_Cb = factory.CreateRibbonCheckBox();
            this.disable_Cb = factory.CreateRibbonCheckBox();
            this.EvdezaCrmMenu = factory.CreateRibbonMenu();
            this.Settings = factory.CreateRibbonButton();
            this.SendLog = factory.CreateRibbonButton();
            this.Help = factory.CreateRibbonButton();
            this.About = factory.CreateRibbonButton();

            this.Evdeza.Name = "Evdeza";
            this.Evdeza.Groups.Add(this.group1);
            this.Evdeza.Groups.Add(this.group2);
            this.Evdeza.Groups.Add(this.group3);
            this.Evdeza.Groups.Add(this.group4);
            this.Evdeza.Groups.Add(this.group5);
            this.Evdeza.Groups.Add(this.group6);
            this.Evdeza.Groups.Add(this.group7);
            this.Evdeza.Groups.Add(this.group8);
            this.group1.Items.Add(this.SignIn);
            this.group1.Items.Add(this.SignOut);
            this.group2.Items.Add(this.SyncContacts);
            this.group3.Items.Add(this.SyncTasks);
            this.group4.Items.Add(this.SyncCalendar);
            this.group5.Items.Add(this.AddEmail);
            this.group5.Items.Add(this.SearchAndAdd);
            this.group6.Items.Add(this.AddCase);
            this.group7.Items.Add(this.saleInbox);
            this.saleInbox.Items.Add(this.enable_Cb);
            this.saleInbox.Items.Add(this.disable_Cb);
            this.group8.Items.Add(this.EvdezaCrmMenu);
            this.EvdezaCrmMenu.Items.Add(this.Settings);
            this.EvdezaCrmMenu.Items.Add(this.SendLog);
            this.EvdezaCrmMenu.Items.Add(this.Help);
            this.EvdezaCrmMenu.Items.Add(this.About);

            this.SignIn.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SignIn_Click);
            this.SignOut.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SignOut_Click);
            this.SyncContacts.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SyncContacts_Click);
            this.SyncTasks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SyncTasks_Click);
            this.SyncCalendar.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SyncCalendar_Click);
            this.AddEmail.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AddEmail_Click);
            this.SearchAndAdd.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SearchAndAdd_Click);
            this.AddCase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AddCase_Click);
            this.enable_Cb.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.enable_Cb_Click);
            this.disable_Cb.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.disable_Cb_Click);
            this.Settings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Settings_Click);
            this.SendLog.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SendLog_Click);
            this.Help.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Help_Click);
            this.About.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.About_Click);

            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Outlook.Explorer";
            this.Tabs.Add(this.Evdeza);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
