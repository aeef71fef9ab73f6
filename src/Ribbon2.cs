/*
 * Adds a tab to Outlook's mail compose window. Its button saves the open draft and passes it to
 * Synchroniser.Send_AddEmail, and only when that returns true tags and sends the message. Loading
 * the ribbon sets the captions from resource format strings and disables the button when
 * EvdezaCRMHandler reports no sign-in.
 */
namespace AlbeVik
{
    using System.ComponentModel;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Office.Interop.Outlook;

    public partial class Ribbon2 : RibbonBase
    {
        /// <summary>
        /// Cleared only after a successful send, so a failed hand-off leaves the unsent draft
        /// referenced here.
        /// </summary>
        MailItem InspectorCurrentItem = null;
        private IContainer components;
        internal RibbonGroup group1;
        internal RibbonButton SendAndAdd;
        internal RibbonTab tab2;

        public Ribbon2()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the compose window's tab with its Send and Add button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab2 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.SendAndAdd = this.Factory.CreateRibbonButton();
            this.tab2.Name = "tab2";
            this.tab2.Groups.Add(this.group1);
            this.group1.Items.Add(this.SendAndAdd);
            this.SendAndAdd.Click += new RibbonControlEventHandler(this.SendAndAdd_Click);
            this.Name = "Ribbon2";
            this.RibbonType = "Microsoft.Outlook.Mail.Compose";
            this.Tabs.Add(this.tab2);
            this.Load += new RibbonUIEventHandler(this.Ribbon2_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Ribbon2_Load(object sender, RibbonUIEventArgs e)
        {
            this.SendAndAdd.Image = AlbeVik.Properties.Resources.Add_Mail;
            tab2.Label = string.Format(AlbeVik.Properties.Resources.Menu_EvdezaCRM, UrlConstantClass.productName);
            SendAndAdd.Label = string.Format(AlbeVik.Properties.Resources.Menu_sendAdd, UrlConstantClass.productName);
            group1.Label = ".                             .";



            // Nothing in this class re-enables the button after this.
            if (!EvdezaCRMHandler.isSignedIn())
            {
                SendAndAdd.Enabled = false;
            }
        }

        private void SendAndAdd_Click(object sender, RibbonControlEventArgs e)
        {
            InspectorCurrentItem = Globals.ThisAddIn.Application.ActiveInspector().CurrentItem;
            // The draft is saved before it is handed on.
            InspectorCurrentItem.Save();
            if (new Synchroniser().Send_AddEmail(InspectorCurrentItem))
            {
                // Assigning this string replaces any categories already on the item.
                InspectorCurrentItem.Categories = "Added To Evdeza";
                InspectorCurrentItem.Send();
                InspectorCurrentItem = null;
            }
        }
    }
}
