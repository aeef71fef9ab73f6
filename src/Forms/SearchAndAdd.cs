using System;
using System.Windows.Forms;

namespace AlbeVik.Forms
{

    public partial class SearchAndAdd : Form
    {
        public bool FormResult = false;
        public static int defaultSelectedModule;

        /// <summary>
        /// The constructor of the searchandAdd form.
        /// </summary>
        /// <param name="issendandadd">Whether the required one is sendandadd or addemail</param>
        /// <param name="SearchValue">the email of the sender/receiver</param>
        #region "Constructors"
        public SearchAndAdd(bool issendandadd, string SearchValue)
        {
            InitializeComponent();
            this.FormResult = false;
            // setText replaces the criteria items, and setWindowSearch_Add then selects index 0,
            // so at least one criteria item must exist by then.
            setText();
            if (issendandadd)
            {
                this.Text = Properties.Resources.searchAndAdd_Title1;
                // The send-and-add button panel becomes the panel that the layout methods
                // position. It must be assigned before setWindowAddMail runs, because that method
                // reads sending_panel.
                sending_panel = send_addPanel;
                add_mailPanel.Visible = false;
                setWindowAddMail();
            }
            else
            {
                this.Text = Properties.Resources.searchAndAdd_Title2;
                // The add-only button panel is used instead here. It is assigned before
                // setWindowSearch_Add, which places sending_panel below Search_panel.
                sending_panel = add_mailPanel;
                send_addPanel.Visible = false;
                setWindowSearch_Add(false);
            }
            this.value_TB.Text = SearchValue;
        }
		#endregion

        /// <summary>
        /// Intializes the contents of the controls in form with the string readed from resource file.
        /// </summary>
        #region "SearchAndAdd-UIText"
        private void setText()
        {
            this.Icon = Properties.Resources.favicon;
            this.searchButton.BackgroundImage = Properties.Resources.Search;

            //combobox
            this.module_CB.Items.Clear();
            this.module_CB.Items.Add(Properties.Resources.ModuleName_Contacts);
            this.module_CB.Items.Add(Properties.Resources.ModuleName_Leads);
            this.module_CB.Items.Add(Properties.Resources.ModuleName_Potentials);
            this.criteria_CB.Items.Clear();
            this.criteria_CB.Items.Add(Properties.Resources.ContactsField_emailaddress);

            //checkbox
            this.attachCheckBox.Text = Properties.Resources.Common_AddAttachments;

            //Label
            this.selectModule_lbl.Text = Properties.Resources.Common_SelectModule;
            this.searchCriteria_lbl.Text = Properties.Resources.searchAndAdd_Searchcriteria;
            this.searchValue_lbl.Text = Properties.Resources.Common_SearchValue;
            this.doSearchLbl.Text = Properties.Resources.Common_HitSearch;
            this.NorecordLbl.Text = Properties.Resources.Common_Nomatch;
            this.shift_addLbl.Text = Properties.Resources.searchAndAdd_shift_addLbl;
            this.shift_searchAddLbl.Text = Properties.Resources.searchAndAdd_shift_searchAddLbl;

            //buttons
            this.sendAddButton.Text = Properties.Resources.searchAndAdd_SendAddButton;
            this.closeButton1.Text = Properties.Resources.Common_Cancel;
            this.add_button.Text = Properties.Resources.Common_Add;
            this.closeButton2.Text = Properties.Resources.Common_Cancel;
        }
		#endregion

        /// <summary>
        /// After Form is loaded fields need to be intialized for the respective module.
        /// </summary>
        #region "SearchAndAdd_Load"
        private void SearchAndAdd_Load(object sender, EventArgs e)
        {
            // defaultSelectedModule is static, so the last chosen module carries over to the next
            // dialog. It must stay within 0 to 2, the three module items. A change of index here
            // also raises module_CB_SelectedIndexChanged.
            this.module_CB.SelectedIndex = defaultSelectedModule;
            // The displayed module text is localized. The mapping turns it into the internal
            // module name, and that text must exist as a key.
            string currMod = Constants.LocalLang_ConstantMapping[this.module_CB.Text.Trim()]; //changed for multilang
            Synchroniser.SetFields(currMod, this.SearchListView);

            this.doSearchLbl.Visible = true;
            this.value_TB.Focus();
        }
		#endregion

        /// <summary>
        /// Title and Panel alignment of the window if required workflow is sendAndAdd.
        /// </summary>
        #region "setWindow - based on Add/Search/Add"
        private void setWindowAddMail()
        {
            this.SC_panel.Visible = false;
            this.Search_panel.Visible = false;
            this.sending_panel.Location = getLocation(this.SM_panel);
            this.shift_addLbl.Visible = false;
            this.shift_searchAddLbl.Visible = true;
            // The window height fits the last panel plus 50 pixels. With SM_panel at Y 8 and
            // height 102, the button panel sits at 110, so the height is 110 + 65 + 50 = 225.
            this.Height = this.sending_panel.Location.Y + this.sending_panel.Height + 50;
        }
		#endregion

        /// <summary>
        /// Title and Panel alignment of the window if required workflow is Search and add.
        /// </summary>
        #region "setWindow - based on Add/Search/Add"
        private void setWindowSearch_Add(bool IsSearchCri)
        {
            this.SC_panel.Location = getLocation(this.SM_panel);
            this.SC_panel.Visible = true;
            this.criteria_CB.SelectedIndex = 0;
            if (!IsSearchCri)
            {
                SC_panel.Enabled = false;
            }
            else
            {
                SC_panel.Enabled = true;
            }
            this.Search_panel.Location = getLocation(this.SC_panel);
            this.Search_panel.Visible = true;
            this.sending_panel.Location = getLocation(this.Search_panel);
            this.shift_addLbl.Visible = true;
            this.shift_searchAddLbl.Visible = false;
            // With the designer sizes, SC_panel sits at 110, Search_panel at 164, and the button
            // panel at 164 + 538 = 702, so the height is 702 + 65 + 50 = 817.
            this.Height = this.sending_panel.Location.Y + this.sending_panel.Height + 50;
        }

        #region "Utlites"
        /// <summary>
        /// Gets location in the window.
        /// </summary>
        /// <param name="perviousCtrl">Control searched for its bottom location</param>
        /// <returns>window location</returns>
        private System.Drawing.Point getLocation(Control perviousCtrl)
        {
            // The point sits directly below the control with no gap, so stacked panels touch each
            // other.
            return (new System.Drawing.Point(perviousCtrl.Location.X, perviousCtrl.Location.Y + perviousCtrl.Height));
		}
		#endregion
		#endregion

        /// <summary>
        /// Changes the window to add mail only window.
        /// </summary>
        #region "Shift the window based on the required work-flow"
        private void shift_addLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.setWindowAddMail();
        }
		#endregion

        /// <summary>
        /// Changes the window to search and add window.
        /// </summary>
        #region "Shift the window based on the required work-flow"
        private void shift_searchAddLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.module_CB.Text.Trim().Equals(Properties.Resources.ModuleName_Potentials))
            {
                this.setWindowSearch_Add(true);
            }
            else
            {
                this.setWindowSearch_Add(false);
            }
        }
		#endregion

        /// <summary>
        /// Appropiate search criteria fields need to be provided according to module change
        /// </summary>
        #region "ModuleChange - search fields reseting"
        private void module_CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.module_CB.Text.Trim().Equals(Properties.Resources.ModuleName_Potentials))
            {
                this.setWindowSearch_Add(true);
                // Removing before adding keeps a single name entry when Potentials is chosen
                // again. Remove does nothing if the item is absent.
                this.criteria_CB.Items.Remove(Properties.Resources.PotentailField_potentailName);
                this.criteria_CB.Items.Add(Properties.Resources.PotentailField_potentailName);
                this.criteria_CB.SelectedItem = Properties.Resources.PotentailField_potentailName;
                // The link to the add-only view is hidden for Potentials, because adding to
                // Potentials requires a selected record.
                this.label_panel.Visible = false;
            }
            else
            {
                // For other modules the criteria stay fixed to the email address at index 0.
                this.SC_panel.Enabled = false;
                this.criteria_CB.Items.Remove(Properties.Resources.PotentailField_potentailName);
                this.criteria_CB.SelectedIndex = 0;
                this.label_panel.Visible = true;
            }
            SearchAndAdd.defaultSelectedModule = this.module_CB.SelectedIndex;
            string currMod = Constants.LocalLang_ConstantMapping[this.module_CB.Text.Trim()]; //changed for multilang
            Synchroniser.SetFields(currMod, this.SearchListView);
            this.NorecordLbl.Visible = false;
            this.doSearchLbl.Visible = true;
            this.value_TB.Focus();
		}
		#endregion

        /// <summary>
        /// Calls the search fuction, when search button is clicked.
        /// </summary>
        #region "Search - click handlers"
        private void searchButton_Click(object sender, EventArgs e)
        {
            this.Search();
            this.value_TB.Focus();
		}
		#endregion

        /// <summary>
        /// Closes the window on cancel button clicked
        /// </summary>
        #region "CancelButton - close"
        private void close_button_Click(object sender, EventArgs e)
        {
            this.Close();
		}
		#endregion

        /// <summary>
        /// Checks the search list window for checked entitys and adds them.
        /// </summary>
        #region "Add Button"
        private void add_button_Click(object sender, EventArgs e)
        {
            String entityIDs_Module = "";
            string curMod = Constants.LocalLang_ConstantMapping[this.module_CB.Text.Trim()]; //changed for multilang
            string entityIDs = "";
            for (int i = 0; i < this.SearchListView.Rows.Count; i++)
            {
                // Column 0 is the checkbox column and column 1 is the hidden entity id. The cast
                // expects every row to hold a bool in column 0.
                if ((bool)this.SearchListView.Rows[i].Cells[0].Value == true)
                {
                    // Each ticked row adds one id and one module name, each followed by ";", so
                    // both lists stay parallel. Two ticked rows 12 and 34 give "12;34;" and the
                    // module name twice.
                    entityIDs = entityIDs + this.SearchListView.Rows[i].Cells[1].Value + ";";
                    entityIDs_Module = entityIDs_Module + curMod + ";";
                }
            }

            // During Add Email Only, if the module is Potentials and no Potentials are found or no Potential is selected from the list then display the message.If there are other modules like contacts and leads with zero count then should not display the message, only the add should be called since potentials is a mandatory here.
            if (curMod.Equals(Constants.potentialModule) && entityIDs.Equals(""))
            {
                MessageBox.Show(Properties.Resources.MsgBox_selectOneItem, String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.FormResult = false;
                return;
            }

            if (entityIDs.Equals(""))
            {
                // With nothing ticked, the id lists are empty and the current module is passed in
                // the two later text arguments instead.
                Synchroniser.AddEmail_EvdezaCRM("", "", curMod, curMod, attachCheckBox.Checked, true, true);
            }
            else
            {
                Synchroniser.AddEmail_EvdezaCRM(entityIDs_Module, entityIDs, "", "", attachCheckBox.Checked, true, true); 
            }
            this.Close();
		}
		#endregion

        /// <summary>
        /// Sends the email after from which add email is set.
        /// </summary>
        #region "Send and Add Button"
        private void sendAddButton_Click(object sender, EventArgs e)
        {
            // FormResult is set before add_button_Click, which closes the form, so the caller can
            // read it once the dialog ends; an add that is refused clears it again.
            this.FormResult = true;
            this.add_button_Click(sender, e);
		}
		#endregion

        /// <summary>
        /// Closes the window on cancel button clicked
        /// </summary>
        #region "CancelButton - close"
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
		}
		#endregion

        /// <summary>
        /// On hitting enter key on search text box - search will be executed.
        /// </summary>
        #region "Enter Key - Search"
        private void value_TB_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same key code.
            if (e.KeyCode == Keys.Return)
            {
                this.Search();
            }
		}
		#endregion

        /// <summary>
        /// Searches the entity as specified.
        /// </summary>
        #region "Searches and Display Result"
        private void Search()
        {
            // Both hint labels are hidden first, so an empty search value leaves neither label
            // showing.
            this.NorecordLbl.Visible = false;
            this.doSearchLbl.Visible = false;
            string curMod = Constants.LocalLang_ConstantMapping[this.module_CB.Text.Trim()]; //changed for multilang
            string currCriteria = Constants.LocalLang_ConstantMapping[this.criteria_CB.Text.Trim()];

            string searchText = this.value_TB.Text.Trim();
            // A value made only of spaces is trimmed to empty and gets the same message, and no
            // search is run.
            if (searchText.Equals(string.Empty))
            {
                MessageBox.Show(Properties.Resources.MsgBox_EnterSearachvalue, String.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A false result shows the no-match label. The grid itself is filled by searchByMail.
            if (!Synchroniser.searchByMail(curMod, currCriteria, searchText, this.SearchListView))
            {
                this.NorecordLbl.Visible = true;
            }
		}
		#endregion
    }
}
