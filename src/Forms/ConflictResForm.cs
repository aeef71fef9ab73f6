/*
 * Shows synchronisation conflicts in a two-pane dialog and records which side wins for each
 * conflicting record. On load, Synchroniser fills the left grid (NameList). Selecting a row fills
 * the right grid (DetailView) and sets the radio buttons from that row's hidden Wins cell.
 * Changing a radio button, or leaving a cell, writes "1" (Outlook wins) or "2" back into that
 * cell. When the form closes, NameList goes to Synchroniser to be saved, unless progress was
 * cancelled. In that case loading closes the form and restores the pre-sync state instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    public class ConflictResForm : Form
    {
        /// <summary>
        /// Stays 0 while NameList is being filled, so CellEnter events raised during loading do not
        /// call ViewDetails; Load sets it to 1 once rows are in place.
        /// </summary>
        int finishLoading = 0;

        private IContainer components = null;

        internal Label LabelConflictList;
        internal DataGridViewTextBoxColumn entryid;
        internal DataGridViewTextBoxColumn EvdezaValue;
        internal DataGridViewTextBoxColumn OLValue;
        internal DataGridViewTextBoxColumn Fields;
        internal RadioButton RadioEvdezaWins;
        internal DataGridViewTextBoxColumn entityid;
        internal DataGridViewTextBoxColumn FieldColumn;
        internal DataGridView DetailView;
        internal RadioButton RadioOLWins;
        internal DataGridView NameList;
        internal SplitContainer SplitContainer2;
        internal SplitContainer SplitContainer1;
        internal SplitContainer SplitContainer4;
        internal Label LabelRecordInformation;
        internal SplitContainer SplitContainer5;
        internal SplitContainer SplitContainer10;
        internal Button ButtonContinue;
        private DataGridViewTextBoxColumn EntryidColumn;
        private DataGridViewTextBoxColumn OLName;
        private DataGridViewTextBoxColumn EntityidColumn;
        private DataGridViewTextBoxColumn EvdezaName;
        private DataGridViewTextBoxColumn Wins;
        private DataGridViewTextBoxColumn Action;

        /// <summary>
        /// Passed to SaveConflictResolver on close, so the save is tied to the module this dialog
        /// was opened for.
        /// </summary>
        private string moduleName = "";

        public ConflictResForm(string module)
        {
            InitializeComponent();
            setText();

            this.moduleName = module;
            // Runs after setText, so for any module other than contacts these headers replace the
            // name headers that setText just assigned.
            if(!module.Equals(Constants.contactModule))
            {
                this.OLName.HeaderText = Properties.Resources.Conflict_subInOutlook;
                this.EvdezaName.HeaderText = string.Format(Properties.Resources.Conflict_subInCRM, UrlConstantClass.productName);
            }
        }

        private void setText() 
        {
            this.Text = Properties.Resources.Conflict_Title;
            this.Icon = Properties.Resources.favicon;

            this.LabelConflictList.Text = Properties.Resources.Conflict_list;
            this.LabelRecordInformation.Text = Properties.Resources.Conflict_recordInfo;
            this.RadioOLWins.Text = Properties.Resources.Conflict_outlookWins;
            this.RadioEvdezaWins.Text = string.Format(Properties.Resources.Conflict_evdezaWins, UrlConstantClass.productName, UrlConstantClass.companyName);
            this.ButtonContinue.Text = Properties.Resources.Conflict_ContinueButton;

            this.OLName.HeaderText = Properties.Resources.Conflict_nameInOutlook;
            this.EvdezaName.HeaderText = string.Format(Properties.Resources.Conflict_nameInCRM, UrlConstantClass.productName);
            this.Fields.HeaderText = Properties.Resources.Conflict_fieldList;
            this.OLValue.HeaderText = Properties.Resources.Conflict_outlookValue;
            this.EvdezaValue.HeaderText = string.Format(Properties.Resources.Conflict_crmValue, UrlConstantClass.productName);

        }

        private void ConflictResForm_Load(object sender, EventArgs e)
        {
            finishLoading = 0;

            // If the user cancels while loading, Close raises FormClosing, which skips the save;
            // the sync state is then restored.
            Synchroniser.LoadConflictResolver(NameList);

            if (ProgressHandler.isProgressCancelled())
            {
                Close();
                Synchroniser.returnToBeforeSyncState();
                return;
            }

            finishLoading = 1;

            if (NameList.Rows.Count > 0)
            {
                NameList.Rows[0].Selected = true;

                ViewDetails(0);
            }
        }

        private void LabelConflictList_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// m never advances, so each pass removes the current first row until Rows.Count reaches 0.
        /// AllowUserToAddRows is false, so there is no uncommitted new row that could not be
        /// removed.
        /// </summary>
        private void clearDGV()
        {
            int m = 0;
            while (m < DetailView.Rows.Count)
            {
                DetailView.Rows.Remove(DetailView.Rows[m]);
            }
        }

        private void NameList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (finishLoading == 1)
            {
                if (NameList.SelectedRows.Count > 1)
                {
                    NameList.ClearSelection();
                    NameList.Rows[e.RowIndex].Selected = true;
                }

                ViewDetails(e.RowIndex);
            }
        }

        /// <summary>
        /// NameList columns are read by position: 0 is EntryidColumn, 2 is EntityidColumn and 4 is
        /// the hidden Wins column.
        /// </summary>
        private void ViewDetails(int RowIndex)
        {
            clearDGV();
            NameList.Rows[RowIndex].Selected = true;
            string choice = NameList[4, RowIndex].Value as string;
            string entryid = NameList[0, RowIndex].Value as string;
            string entityid = NameList[2, RowIndex].Value as string;

            // Any value other than "1" or "2" leaves both radio buttons as they were.
            if (choice.Equals("1"))
            {
                RadioOLWins.Checked = true;
            }
            else if (choice.Equals("2"))
            {
                RadioEvdezaWins.Checked = true;
            }

            Synchroniser.LoadDetailConflictView(DetailView, entryid, entityid);
        }

        /// <summary>
        /// Copies the current radio choice into the Wins cell of the row being left, before
        /// CellEnter shows the next row.
        /// </summary>
        private void NameList_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (RadioOLWins.Checked)
            {
                NameList[4, e.RowIndex].Value = "1";
            }
            else if (RadioEvdezaWins.Checked)
            {
                NameList[4, e.RowIndex].Value = "2";
            }
        }

        private void DetailView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void ButtonContinue_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LabelRecordInformation_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only RadioOLWins has a handler. Both buttons share one panel, so checking
        /// RadioEvdezaWins unchecks RadioOLWins and this still runs; the else branch therefore
        /// stores "2".
        /// </summary>
        private void RadioOLWins_CheckedChanged(object sender, EventArgs e)
        {
            if (NameList.SelectedRows.Count > 0)
            {
                if (RadioOLWins.Checked)
                {
                    NameList.SelectedRows[0].Cells[4].Value = "1";
                }
                else
                {
                    NameList.SelectedRows[0].Cells[4].Value = "2";
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.MsgBox_SelectAnItem, 
                    string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                //As selection is cleared invert the check value
                RadioOLWins.CheckedChanged -= new EventHandler(RadioOLWins_CheckedChanged);
                // The handler is detached while the check is reverted, so the change does not
                // re-enter it and show the message a second time.
                RadioOLWins.Checked = !RadioOLWins.Checked;
                RadioOLWins.CheckedChanged += new EventHandler(RadioOLWins_CheckedChanged);
            }
        }

        private void ConflictResForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save runs on every normal close, including ButtonContinue and the window's close
            // box.
            if (!ProgressHandler.isProgressCancelled())
            {
                Synchroniser.SaveConflictResolver(NameList, moduleName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nesting: SplitContainer1 splits list from details. The left side stacks the title label
        /// over NameList. The right side stacks the label, then the radio buttons over DetailView,
        /// then ButtonContinue.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle evdezaValueStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle olValueStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle fieldsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle detailHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameListHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle olNameStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConflictResForm));
            this.LabelConflictList = new Label();
            this.entryid = new DataGridViewTextBoxColumn();
            this.EvdezaValue = new DataGridViewTextBoxColumn();
            this.OLValue = new DataGridViewTextBoxColumn();
            this.Fields = new DataGridViewTextBoxColumn();
            this.RadioEvdezaWins = new RadioButton();
            this.entityid = new DataGridViewTextBoxColumn();
            this.FieldColumn = new DataGridViewTextBoxColumn();
            this.DetailView = new DataGridView();
            this.RadioOLWins = new RadioButton();
            this.NameList = new DataGridView();
            this.EntryidColumn = new DataGridViewTextBoxColumn();
            this.OLName = new DataGridViewTextBoxColumn();
            this.EntityidColumn = new DataGridViewTextBoxColumn();
            this.EvdezaName = new DataGridViewTextBoxColumn();
            this.Wins = new DataGridViewTextBoxColumn();
            this.Action = new DataGridViewTextBoxColumn();
            this.SplitContainer2 = new SplitContainer();
            this.SplitContainer1 = new SplitContainer();
            this.SplitContainer4 = new SplitContainer();
            this.LabelRecordInformation = new Label();
            this.SplitContainer5 = new SplitContainer();
            this.SplitContainer10 = new SplitContainer();
            this.ButtonContinue = new Button();
            ((ISupportInitialize)(this.DetailView)).BeginInit();
            ((ISupportInitialize)(this.NameList)).BeginInit();
            ((ISupportInitialize)(this.SplitContainer2)).BeginInit();
            this.SplitContainer2.Panel1.SuspendLayout();
            this.SplitContainer2.Panel2.SuspendLayout();
            this.SplitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.SplitContainer1)).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.SplitContainer4)).BeginInit();
            this.SplitContainer4.Panel1.SuspendLayout();
            this.SplitContainer4.Panel2.SuspendLayout();
            this.SplitContainer4.SuspendLayout();
            ((ISupportInitialize)(this.SplitContainer5)).BeginInit();
            this.SplitContainer5.Panel1.SuspendLayout();
            this.SplitContainer5.Panel2.SuspendLayout();
            this.SplitContainer5.SuspendLayout();
            ((ISupportInitialize)(this.SplitContainer10)).BeginInit();
            this.SplitContainer10.Panel1.SuspendLayout();
            this.SplitContainer10.Panel2.SuspendLayout();
            this.SplitContainer10.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelConflictList
            // 
            this.LabelConflictList.Dock = DockStyle.Fill;
            this.LabelConflictList.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LabelConflictList.ForeColor = Color.FromArgb(0, 0, 192);
            this.LabelConflictList.Location = new Point(0, 0);
            this.LabelConflictList.Name = "LabelConflictList";
            this.LabelConflictList.Size = new Size(332, 29);
            this.LabelConflictList.TabIndex = 0;
            this.LabelConflictList.Text = "Conflict List";
            this.LabelConflictList.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelConflictList.Click += new EventHandler(this.LabelConflictList_Click);
            // 
            // entryid
            // 
            this.entryid.HeaderText = "entryid";
            this.entryid.Name = "entryid";
            this.entryid.Visible = false;
            // 
            // EvdezaValue
            // 
            evdezaValueStyle.BackColor = Color.GhostWhite;
            this.EvdezaValue.DefaultCellStyle = evdezaValueStyle;
            this.EvdezaValue.HeaderText = "Evdeza CRM Value";
            this.EvdezaValue.Name = "EvdezaValue";
            this.EvdezaValue.ReadOnly = true;
            // 
            // OLValue
            // 
            olValueStyle.BackColor = Color.GhostWhite;
            this.OLValue.DefaultCellStyle = olValueStyle;
            this.OLValue.HeaderText = "Outlook Value";
            this.OLValue.Name = "OLValue";
            this.OLValue.ReadOnly = true;
            // 
            // Fields
            // 
            fieldsStyle.BackColor = Color.GhostWhite;
            this.Fields.DefaultCellStyle = fieldsStyle;
            this.Fields.HeaderText = "Fields List";
            this.Fields.Name = "Fields";
            this.Fields.ReadOnly = true;
            // 
            // RadioEvdezaWins
            // 
            this.RadioEvdezaWins.FlatStyle = FlatStyle.Flat;
            this.RadioEvdezaWins.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.RadioEvdezaWins.ForeColor = Color.Black;
            this.RadioEvdezaWins.Location = new Point(372, 4);
            this.RadioEvdezaWins.Name = "RadioEvdezaWins";
            this.RadioEvdezaWins.Size = new Size(138, 18);
            this.RadioEvdezaWins.TabIndex = 4;
            this.RadioEvdezaWins.TabStop = true;
            this.RadioEvdezaWins.Text = "Evdeza Wins";
            this.RadioEvdezaWins.UseVisualStyleBackColor = true;
            // 
            // entityid
            // 
            this.entityid.HeaderText = "entityid";
            this.entityid.Name = "entityid";
            this.entityid.Visible = false;
            // 
            // FieldColumn
            // 
            this.FieldColumn.HeaderText = "FieldColumn";
            this.FieldColumn.Name = "FieldColumn";
            this.FieldColumn.Visible = false;
            // 
            // DetailView
            // 
            this.DetailView.AllowUserToAddRows = false;
            this.DetailView.AllowUserToDeleteRows = false;
            this.DetailView.AllowUserToOrderColumns = true;
            this.DetailView.AllowUserToResizeColumns = false;
            this.DetailView.AllowUserToResizeRows = false;
            this.DetailView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DetailView.BackgroundColor = Color.WhiteSmoke;
            this.DetailView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            detailHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            detailHeaderStyle.BackColor = SystemColors.ControlLight;
            detailHeaderStyle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            detailHeaderStyle.ForeColor = SystemColors.WindowText;
            detailHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            detailHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            detailHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.DetailView.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            this.DetailView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DetailView.Columns.AddRange(new DataGridViewColumn[] {
            this.Fields,
            this.OLValue,
            this.EvdezaValue,
            this.entryid,
            this.entityid,
            this.FieldColumn});
            this.DetailView.Dock = DockStyle.Fill;
            this.DetailView.Location = new Point(0, 0);
            this.DetailView.Name = "DetailView";
            this.DetailView.RowHeadersVisible = false;
            this.DetailView.Size = new Size(584, 313);
            this.DetailView.TabIndex = 0;
            this.DetailView.CellContentClick += new DataGridViewCellEventHandler(this.DetailView_CellContentClick);
            // 
            // RadioOLWins
            // 
            this.RadioOLWins.Checked = true;
            this.RadioOLWins.FlatStyle = FlatStyle.Flat;
            this.RadioOLWins.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.RadioOLWins.ForeColor = Color.Black;
            this.RadioOLWins.Location = new Point(193, 4);
            this.RadioOLWins.Name = "RadioOLWins";
            this.RadioOLWins.Size = new Size(135, 18);
            this.RadioOLWins.TabIndex = 3;
            this.RadioOLWins.TabStop = true;
            this.RadioOLWins.Text = "Outlook Wins";
            this.RadioOLWins.UseVisualStyleBackColor = true;
            this.RadioOLWins.CheckedChanged += new EventHandler(this.RadioOLWins_CheckedChanged);
            // 
            // NameList
            // 
            this.NameList.AllowUserToAddRows = false;
            this.NameList.AllowUserToDeleteRows = false;
            this.NameList.AllowUserToOrderColumns = true;
            this.NameList.AllowUserToResizeRows = false;
            this.NameList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.NameList.BackgroundColor = Color.WhiteSmoke;
            this.NameList.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            nameListHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            nameListHeaderStyle.BackColor = SystemColors.ControlLight;
            nameListHeaderStyle.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            nameListHeaderStyle.ForeColor = SystemColors.WindowText;
            nameListHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            nameListHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            nameListHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.NameList.ColumnHeadersDefaultCellStyle = nameListHeaderStyle;
            this.NameList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NameList.Columns.AddRange(new DataGridViewColumn[] {
            this.EntryidColumn,
            this.OLName,
            this.EntityidColumn,
            this.EvdezaName,
            this.Wins,
            this.Action});
            this.NameList.Dock = DockStyle.Fill;
            this.NameList.Location = new Point(0, 0);
            this.NameList.Name = "NameList";
            this.NameList.RowHeadersVisible = false;
            this.NameList.RowTemplate.DividerHeight = 1;
            this.NameList.Size = new Size(332, 407);
            this.NameList.TabIndex = 0;
            this.NameList.CellEnter += new DataGridViewCellEventHandler(this.NameList_CellEnter);
            this.NameList.CellLeave += new DataGridViewCellEventHandler(this.NameList_CellLeave);
            // 
            // EntryidColumn
            // 
            this.EntryidColumn.HeaderText = "Entryid";
            this.EntryidColumn.Name = "EntryidColumn";
            this.EntryidColumn.ReadOnly = true;
            this.EntryidColumn.Visible = false;
            // 
            // OLName
            // 
            olNameStyle.BackColor = Color.GhostWhite;
            this.OLName.DefaultCellStyle = olNameStyle;
            this.OLName.FillWeight = 300F;
            this.OLName.HeaderText = "Full Name in Outlook";
            this.OLName.Name = "OLName";
            this.OLName.ReadOnly = true;
            // 
            // EntityidColumn
            // 
            this.EntityidColumn.HeaderText = "EntityID";
            this.EntityidColumn.Name = "EntityidColumn";
            this.EntityidColumn.ReadOnly = true;
            this.EntityidColumn.Visible = false;
            // 
            // EvdezaName
            // 
            this.EvdezaName.FillWeight = 300F;
            this.EvdezaName.HeaderText = "Full Name in Evdeza CRM";
            this.EvdezaName.Name = "EvdezaName";
            this.EvdezaName.ReadOnly = true;
            // 
            // Wins
            // 
            this.Wins.HeaderText = "Wins";
            this.Wins.Name = "Wins";
            this.Wins.ReadOnly = true;
            this.Wins.Visible = false;
            // 
            // Action
            // 
            this.Action.HeaderText = "Action";
            this.Action.Name = "Action";
            this.Action.ReadOnly = true;
            this.Action.Visible = false;
            // 
            // SplitContainer2
            // 
            this.SplitContainer2.Dock = DockStyle.Fill;
            this.SplitContainer2.IsSplitterFixed = true;
            this.SplitContainer2.Location = new Point(0, 0);
            this.SplitContainer2.Name = "SplitContainer2";
            this.SplitContainer2.Orientation = Orientation.Horizontal;
            this.SplitContainer2.Panel1.Controls.Add(this.LabelConflictList);
            this.SplitContainer2.Panel2.Controls.Add(this.NameList);
            this.SplitContainer2.Size = new Size(332, 440);
            this.SplitContainer2.SplitterDistance = 29;
            this.SplitContainer2.TabIndex = 0;
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.Dock = DockStyle.Fill;
            this.SplitContainer1.IsSplitterFixed = true;
            this.SplitContainer1.Location = new Point(0, 0);
            this.SplitContainer1.Name = "SplitContainer1";
            this.SplitContainer1.Panel1.Controls.Add(this.SplitContainer2);
            this.SplitContainer1.Panel2.Controls.Add(this.SplitContainer4);
            this.SplitContainer1.Size = new Size(922, 440);
            this.SplitContainer1.SplitterDistance = 332;
            this.SplitContainer1.SplitterWidth = 6;
            this.SplitContainer1.TabIndex = 1;
            // 
            // SplitContainer4
            // 
            this.SplitContainer4.Dock = DockStyle.Fill;
            this.SplitContainer4.IsSplitterFixed = true;
            this.SplitContainer4.Location = new Point(0, 0);
            this.SplitContainer4.Name = "SplitContainer4";
            this.SplitContainer4.Orientation = Orientation.Horizontal;
            this.SplitContainer4.Panel1.Controls.Add(this.LabelRecordInformation);
            this.SplitContainer4.Panel2.Controls.Add(this.SplitContainer5);
            this.SplitContainer4.Size = new Size(584, 440);
            this.SplitContainer4.SplitterDistance = 25;
            this.SplitContainer4.TabIndex = 0;
            // 
            // LabelRecordInformation
            // 
            this.LabelRecordInformation.Dock = DockStyle.Fill;
            this.LabelRecordInformation.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LabelRecordInformation.ForeColor = Color.FromArgb(0, 0, 192);
            this.LabelRecordInformation.Location = new Point(0, 0);
            this.LabelRecordInformation.Name = "LabelRecordInformation";
            this.LabelRecordInformation.Size = new Size(584, 25);
            this.LabelRecordInformation.TabIndex = 0;
            this.LabelRecordInformation.Text = "Record information";
            this.LabelRecordInformation.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelRecordInformation.Click += new EventHandler(this.LabelRecordInformation_Click);
            // 
            // SplitContainer5
            // 
            this.SplitContainer5.Dock = DockStyle.Fill;
            this.SplitContainer5.IsSplitterFixed = true;
            this.SplitContainer5.Location = new Point(0, 0);
            this.SplitContainer5.Name = "SplitContainer5";
            this.SplitContainer5.Orientation = Orientation.Horizontal;
            this.SplitContainer5.Panel1.Controls.Add(this.SplitContainer10);
            this.SplitContainer5.Panel2.Controls.Add(this.ButtonContinue);
            this.SplitContainer5.Size = new Size(584, 411);
            this.SplitContainer5.SplitterDistance = 342;
            this.SplitContainer5.TabIndex = 0;
            // 
            // SplitContainer10
            // 
            this.SplitContainer10.Dock = DockStyle.Fill;
            this.SplitContainer10.FixedPanel = FixedPanel.Panel1;
            this.SplitContainer10.IsSplitterFixed = true;
            this.SplitContainer10.Location = new Point(0, 0);
            this.SplitContainer10.Name = "SplitContainer10";
            this.SplitContainer10.Orientation = Orientation.Horizontal;
            this.SplitContainer10.Panel1.Controls.Add(this.RadioEvdezaWins);
            this.SplitContainer10.Panel1.Controls.Add(this.RadioOLWins);
            this.SplitContainer10.Panel2.Controls.Add(this.DetailView);
            this.SplitContainer10.Size = new Size(584, 342);
            this.SplitContainer10.SplitterDistance = 25;
            this.SplitContainer10.TabIndex = 0;
            // 
            // ButtonContinue
            // 
            this.ButtonContinue.BackColor = SystemColors.Highlight;
            this.ButtonContinue.BackgroundImageLayout = ImageLayout.None;
            this.ButtonContinue.Cursor = Cursors.Hand;
            this.ButtonContinue.FlatStyle = FlatStyle.Popup;
            this.ButtonContinue.ForeColor = Color.White;
            this.ButtonContinue.Location = new Point(478, 20);
            this.ButtonContinue.Name = "ButtonContinue";
            this.ButtonContinue.Size = new Size(94, 23);
            this.ButtonContinue.TabIndex = 6;
            this.ButtonContinue.Text = "Continue";
            this.ButtonContinue.UseVisualStyleBackColor = false;
            this.ButtonContinue.Click += new EventHandler(this.ButtonContinue_Click);
            // 
            // ConflictResForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(922, 440);
            this.Controls.Add(this.SplitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConflictResForm";
            this.Text = "Conflict Resoltion";
            this.FormClosing += new FormClosingEventHandler(this.ConflictResForm_FormClosing);
            this.Load += new EventHandler(this.ConflictResForm_Load);
            ((ISupportInitialize)(this.DetailView)).EndInit();
            ((ISupportInitialize)(this.NameList)).EndInit();
            this.SplitContainer2.Panel1.ResumeLayout(false);
            this.SplitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer2)).EndInit();
            this.SplitContainer2.ResumeLayout(false);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer1)).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            this.SplitContainer4.Panel1.ResumeLayout(false);
            this.SplitContainer4.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer4)).EndInit();
            this.SplitContainer4.ResumeLayout(false);
            this.SplitContainer5.Panel1.ResumeLayout(false);
            this.SplitContainer5.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer5)).EndInit();
            this.SplitContainer5.ResumeLayout(false);
            this.SplitContainer10.Panel1.ResumeLayout(false);
            this.SplitContainer10.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.SplitContainer10)).EndInit();
            this.SplitContainer10.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
