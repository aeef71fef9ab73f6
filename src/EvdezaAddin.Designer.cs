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

        public EvdezaAddin()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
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
