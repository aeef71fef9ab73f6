/*
 * Searches the contacts module by email address and sends the rows the user ticks to
 * Synchroniser.AddCase_EvdezaCRM, along with the chosen case status and the attachment flag. The
 * constructor fills the status list. Load has Synchroniser.SetFields build the grid columns.
 * Search has Synchroniser.searchByMail fill the grid. Add reads the tick cell (column 0), the ID
 * cell (column 1) and the email column, which it finds by name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    public partial class AddCase : Form
    {
        public AddCase(string SearchValue, string[] caseStatus)
        {
            InitializeComponent();
            value_TB.Text = SearchValue;
            setText();
            // caseStatus is read in pairs and only odd indices are taken, skipping "-None-". For
            // example, {"a","New","b","-None-"} adds only "New".
            for (int i = 1; i < caseStatus.Length; i += 2)
            {
                if (!caseStatus[i].Equals("-None-"))
                    Status_CB.Items.Add(caseStatus[i]);
            }
            // The fallback index 1 requires at least two statuses to survive the filter.
            if (Status_CB.Items.Contains("New"))
                Status_CB.SelectedItem = "New";
            else
                Status_CB.SelectedIndex = 1;
        }

        private void setText()
        {
            selectModule_lbl.Text = AlbeVik.Properties.Resources.Common_SelectModule;
            status_lbl.Text = AlbeVik.Properties.Resources.AddCase_Status;
            searchValue_lbl.Text = AlbeVik.Properties.Resources.Common_SearchValue;
            attachCheckBox.Text = AlbeVik.Properties.Resources.Common_AddAttachments;
            // Module_TB's text is later the key into Constants.LocalLang_ConstantMapping in Load
            // and Search, so this resource must match a key there.
            Module_TB.Text = AlbeVik.Properties.Resources.ModuleName_Contacts;
            add_button.Text = AlbeVik.Properties.Resources.Common_Add;
            close_button.Text = AlbeVik.Properties.Resources.Common_Cancel;
            doSearchLbl.Text = AlbeVik.Properties.Resources.Common_HitSearch;           
            NorecordLbl.Text = AlbeVik.Properties.Resources.Common_Nomatch;
            this.Text = AlbeVik.Properties.Resources.AddCase_Title;
            this.Icon = AlbeVik.Properties.Resources.favicon;
            searchButton.BackgroundImage = AlbeVik.Properties.Resources.Search;
        }

        private void add_button_Click(object sender, EventArgs e)
        {
            // Both lists end each entry with ";" and keep row order. For example, two ticked rows
            // give "id1;id2;" and "a@x;b@y;".
            string contactIDs = "";
            string status = this.Status_CB.Text;
            string emailAddrs = "";            
            // The column is looked up by its resource name, so the grid columns built by SetFields
            // or searchByMail must include it.
            int emailColumnIndex = SearchListView.Columns[Properties.Resources.ContactsField_emailaddress].Index;
            int actCount = SearchListView.Rows.Count;
            for (int i = 0; i < actCount; i++)
            {
                // Each row's tick cell is expected to hold a bool.
                if ((bool)SearchListView.Rows[i].Cells[0].Value)
                {                   
                    contactIDs += SearchListView.Rows[i].Cells[1].Value + ";";
                    emailAddrs += SearchListView.Rows[i].Cells[emailColumnIndex].Value + ";";
                }
            }
            Synchroniser.AddCase_EvdezaCRM(contactIDs, status, attachCheckBox.Checked, emailAddrs);
            Close();
        }
        
        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
            value_TB.Focus();
        }
        
        private void close_button_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void value_TB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Search();
        }
        /// <summary>
        /// Both hint labels are hidden first so that neither sits over the results. An empty
        /// trimmed value stops with a message box and leaves the grid as it was.
        /// </summary>
        private void Search()
        {
            NorecordLbl.Visible = false;
            doSearchLbl.Visible = false;
            string module = Constants.LocalLang_ConstantMapping[Module_TB.Text.Trim()];
            string searchCriteria = Constants.EmailAddress;
            string searchvalue = value_TB.Text.Trim();
            if (searchvalue.Equals(string.Empty))
            {
                MessageBox.Show(AlbeVik.Properties.Resources.MsgBox_EnterSearachvalue, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The "no match" label is shown only when searchByMail returns false.
            if (!Synchroniser.searchByMail(module, searchCriteria, searchvalue, this.SearchListView))
                NorecordLbl.Visible = true;

        }

        private void AddCase_Load(object sender, EventArgs e)
        {
            string module = Constants.LocalLang_ConstantMapping[Module_TB.Text.Trim()];
            // Columns must exist before the first search fills rows.
            Synchroniser.SetFields(module, SearchListView);
            NorecordLbl.Visible = false;
            doSearchLbl.Visible = true;
            value_TB.Focus();
        }

        private void add_mailPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
