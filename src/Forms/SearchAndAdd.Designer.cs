namespace AlbeVik.Forms
{
    partial class SearchAndAdd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchAndAdd));
            this.searchCriteria_lbl = new System.Windows.Forms.Label();
            this.criteria_CB = new System.Windows.Forms.ComboBox();
            this.closeButton1 = new System.Windows.Forms.Button();
            this.sendAddButton = new System.Windows.Forms.Button();
            this.send_addPanel = new System.Windows.Forms.Panel();
            this.label_panel = new System.Windows.Forms.Panel();
            this.shift_addLbl = new System.Windows.Forms.LinkLabel();
            this.shift_searchAddLbl = new System.Windows.Forms.LinkLabel();
            this.add_mailPanel = new System.Windows.Forms.Panel();
            this.add_button = new System.Windows.Forms.Button();
            this.closeButton2 = new System.Windows.Forms.Button();
            this.SearchListView = new System.Windows.Forms.DataGridView();
            this.CheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EntityIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value_TB = new System.Windows.Forms.TextBox();
            this.searchValue_lbl = new System.Windows.Forms.Label();
            this.Search_panel = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.doSearchLbl = new System.Windows.Forms.Label();
            this.NorecordLbl = new System.Windows.Forms.Label();
            this.SC_panel = new System.Windows.Forms.Panel();
            this.SM_panel = new System.Windows.Forms.Panel();
            this.attachCheckBox = new System.Windows.Forms.CheckBox();
            this.selectModule_lbl = new System.Windows.Forms.Label();
            this.module_CB = new System.Windows.Forms.ComboBox();
            this.send_addPanel.SuspendLayout();
            this.label_panel.SuspendLayout();
            this.add_mailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchListView)).BeginInit();
            this.Search_panel.SuspendLayout();
            this.SC_panel.SuspendLayout();
            this.SM_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchCriteria_lbl
            // 
            this.searchCriteria_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchCriteria_lbl.Location = new System.Drawing.Point(84, 11);
            this.searchCriteria_lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.searchCriteria_lbl.Name = "searchCriteria_lbl";
            this.searchCriteria_lbl.Size = new System.Drawing.Size(177, 32);
            this.searchCriteria_lbl.TabIndex = 26;
            this.searchCriteria_lbl.Text = "Search Criteria";
            this.searchCriteria_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // criteria_CB
            // 
            this.criteria_CB.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.criteria_CB.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.criteria_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.criteria_CB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.criteria_CB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.criteria_CB.FormattingEnabled = true;
            this.criteria_CB.Items.AddRange(new object[] {
            "Email Address"});
            this.criteria_CB.Location = new System.Drawing.Point(273, 11);
            this.criteria_CB.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.criteria_CB.Name = "criteria_CB";
            this.criteria_CB.Size = new System.Drawing.Size(416, 28);
            this.criteria_CB.TabIndex = 28;
            // 
            // closeButton1
            // 
            this.closeButton1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.closeButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.closeButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton1.ForeColor = System.Drawing.Color.Transparent;
            this.closeButton1.Location = new System.Drawing.Point(662, 14);
            this.closeButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeButton1.Name = "closeButton1";
            this.closeButton1.Size = new System.Drawing.Size(112, 35);
            this.closeButton1.TabIndex = 51;
            this.closeButton1.Text = "Cancel";
            this.closeButton1.UseVisualStyleBackColor = false;
            this.closeButton1.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // sendAddButton
            // 
            this.sendAddButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.sendAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sendAddButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.sendAddButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.sendAddButton.ForeColor = System.Drawing.Color.Transparent;
            this.sendAddButton.Location = new System.Drawing.Point(489, 14);
            this.sendAddButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sendAddButton.Name = "sendAddButton";
            this.sendAddButton.Size = new System.Drawing.Size(164, 35);
            this.sendAddButton.TabIndex = 50;
            this.sendAddButton.Text = "Send and Add";
            this.sendAddButton.UseVisualStyleBackColor = false;
            this.sendAddButton.Click += new System.EventHandler(this.sendAddButton_Click);
            // 
            // send_addPanel
            // 
            this.send_addPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.send_addPanel.Controls.Add(this.label_panel);
            this.send_addPanel.Controls.Add(this.sendAddButton);
            this.send_addPanel.Controls.Add(this.closeButton1);
            this.send_addPanel.Location = new System.Drawing.Point(14, 702);
            this.send_addPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.send_addPanel.Name = "send_addPanel";
            this.send_addPanel.Size = new System.Drawing.Size(790, 65);
            this.send_addPanel.TabIndex = 24;
            // 
            // label_panel
            // 
            this.label_panel.Controls.Add(this.shift_addLbl);
            this.label_panel.Controls.Add(this.shift_searchAddLbl);
            this.label_panel.Location = new System.Drawing.Point(9, 6);
            this.label_panel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.label_panel.Name = "label_panel";
            this.label_panel.Size = new System.Drawing.Size(208, 49);
            this.label_panel.TabIndex = 54;
            // 
            // shift_addLbl
            // 
            this.shift_addLbl.AutoSize = true;
            this.shift_addLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.shift_addLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.shift_addLbl.Location = new System.Drawing.Point(2, 15);
            this.shift_addLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shift_addLbl.Name = "shift_addLbl";
            this.shift_addLbl.Size = new System.Drawing.Size(127, 20);
            this.shift_addLbl.TabIndex = 55;
            this.shift_addLbl.TabStop = true;
            this.shift_addLbl.Text = "<< Add Mail";
            this.shift_addLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.shift_addLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.shift_addLbl_LinkClicked);
            // 
            // shift_searchAddLbl
            // 
            this.shift_searchAddLbl.AutoSize = true;
            this.shift_searchAddLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.shift_searchAddLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.shift_searchAddLbl.Location = new System.Drawing.Point(2, 15);
            this.shift_searchAddLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.shift_searchAddLbl.Name = "shift_searchAddLbl";
            this.shift_searchAddLbl.Size = new System.Drawing.Size(193, 20);
            this.shift_searchAddLbl.TabIndex = 54;
            this.shift_searchAddLbl.TabStop = true;
            this.shift_searchAddLbl.Text = "Search and Add >>";
            this.shift_searchAddLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.shift_searchAddLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.shift_searchAddLbl_LinkClicked);
            // 
            // add_mailPanel
            // 
            this.add_mailPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.add_mailPanel.Controls.Add(this.add_button);
            this.add_mailPanel.Controls.Add(this.closeButton2);
            this.add_mailPanel.Location = new System.Drawing.Point(18, 702);
            this.add_mailPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.add_mailPanel.Name = "add_mailPanel";
            this.add_mailPanel.Size = new System.Drawing.Size(785, 65);
            this.add_mailPanel.TabIndex = 55;
            // 
            // add_button
            // 
            this.add_button.BackColor = System.Drawing.SystemColors.Highlight;
            this.add_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.add_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.add_button.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.add_button.ForeColor = System.Drawing.Color.Transparent;
            this.add_button.Location = new System.Drawing.Point(537, 14);
            this.add_button.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.add_button.Name = "add_button";
            this.add_button.Size = new System.Drawing.Size(112, 35);
            this.add_button.TabIndex = 50;
            this.add_button.Text = "Add";
            this.add_button.UseVisualStyleBackColor = false;
            this.add_button.Click += new System.EventHandler(this.add_button_Click);
            // 
            // closeButton2
            // 
            this.closeButton2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.closeButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.closeButton2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton2.ForeColor = System.Drawing.Color.Transparent;
            this.closeButton2.Location = new System.Drawing.Point(662, 14);
            this.closeButton2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeButton2.Name = "closeButton2";
            this.closeButton2.Size = new System.Drawing.Size(112, 35);
            this.closeButton2.TabIndex = 51;
            this.closeButton2.Text = "Cancel";
            this.closeButton2.UseVisualStyleBackColor = false;
            this.closeButton2.Click += new System.EventHandler(this.close_button_Click);
            // 
            // SearchListView
            // 
            this.SearchListView.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.SearchListView.AllowUserToAddRows = false;
            this.SearchListView.AllowUserToDeleteRows = false;
            this.SearchListView.AllowUserToResizeColumns = false;
            this.SearchListView.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.SearchListView.ColumnHeadersHeight = 29;
            this.SearchListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckColumn,
            this.EntityIDColumn});
            this.SearchListView.Location = new System.Drawing.Point(6, 68);
            this.SearchListView.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.RowHeadersVisible = false;
            this.SearchListView.Size = new System.Drawing.Size(778, 452);
            this.SearchListView.TabIndex = 32;
            // 
            // CheckColumn
            // 
            this.CheckColumn.HeaderText = "";
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.Width = 40;
            // 
            // EntityIDColumn
            // 
            this.EntityIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.EntityIDColumn.HeaderText = "EntityIDColumn";
            this.EntityIDColumn.Name = "EntityIDColumn";
            this.EntityIDColumn.Visible = false;
            // 
            // value_TB
            // 
            this.value_TB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.value_TB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value_TB.Location = new System.Drawing.Point(273, 8);
            this.value_TB.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.value_TB.MaxLength = 250;
            this.value_TB.Name = "value_TB";
            this.value_TB.Size = new System.Drawing.Size(418, 28);
            this.value_TB.TabIndex = 0;
            this.value_TB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.value_TB_KeyDown);
            // 
            // searchValue_lbl
            // 
            this.searchValue_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchValue_lbl.Location = new System.Drawing.Point(86, 3);
            this.searchValue_lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.searchValue_lbl.Name = "searchValue_lbl";
            this.searchValue_lbl.Size = new System.Drawing.Size(177, 35);
            this.searchValue_lbl.TabIndex = 33;
            this.searchValue_lbl.Text = "Search Value";
            this.searchValue_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Search_panel
            // 
            this.Search_panel.Controls.Add(this.searchButton);
            this.Search_panel.Controls.Add(this.searchValue_lbl);
            this.Search_panel.Controls.Add(this.value_TB);
            this.Search_panel.Controls.Add(this.doSearchLbl);
            this.Search_panel.Controls.Add(this.NorecordLbl);
            this.Search_panel.Controls.Add(this.SearchListView);
            this.Search_panel.Location = new System.Drawing.Point(14, 163);
            this.Search_panel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Search_panel.Name = "Search_panel";
            this.Search_panel.Size = new System.Drawing.Size(790, 538);
            this.Search_panel.TabIndex = 56;
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.searchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("searchButton.BackgroundImage")));
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.searchButton.ForeColor = System.Drawing.Color.Transparent;
            this.searchButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.searchButton.Location = new System.Drawing.Point(717, 9);
            this.searchButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(30, 31);
            this.searchButton.TabIndex = 55;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // doSearchLbl
            // 
            this.doSearchLbl.AutoSize = true;
            this.doSearchLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.doSearchLbl.Location = new System.Drawing.Point(218, 262);
            this.doSearchLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.doSearchLbl.Name = "doSearchLbl";
            this.doSearchLbl.Size = new System.Drawing.Size(336, 20);
            this.doSearchLbl.TabIndex = 58;
            this.doSearchLbl.Text = "Click search or hit enter to search.";
            // 
            // NorecordLbl
            // 
            this.NorecordLbl.AutoSize = true;
            this.NorecordLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NorecordLbl.Location = new System.Drawing.Point(288, 260);
            this.NorecordLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NorecordLbl.Name = "NorecordLbl";
            this.NorecordLbl.Size = new System.Drawing.Size(207, 20);
            this.NorecordLbl.TabIndex = 57;
            this.NorecordLbl.Text = "No matching records";
            // 
            // SC_panel
            // 
            this.SC_panel.Controls.Add(this.searchCriteria_lbl);
            this.SC_panel.Controls.Add(this.criteria_CB);
            this.SC_panel.Location = new System.Drawing.Point(14, 109);
            this.SC_panel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SC_panel.Name = "SC_panel";
            this.SC_panel.Size = new System.Drawing.Size(790, 54);
            this.SC_panel.TabIndex = 57;
            // 
            // SM_panel
            // 
            this.SM_panel.Controls.Add(this.attachCheckBox);
            this.SM_panel.Controls.Add(this.selectModule_lbl);
            this.SM_panel.Controls.Add(this.module_CB);
            this.SM_panel.Location = new System.Drawing.Point(14, 8);
            this.SM_panel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.SM_panel.Name = "SM_panel";
            this.SM_panel.Size = new System.Drawing.Size(790, 102);
            this.SM_panel.TabIndex = 58;
            // 
            // attachCheckBox
            // 
            this.attachCheckBox.AutoSize = true;
            this.attachCheckBox.Checked = true;
            this.attachCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.attachCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.attachCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.attachCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.attachCheckBox.Location = new System.Drawing.Point(276, 11);
            this.attachCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.attachCheckBox.Name = "attachCheckBox";
            this.attachCheckBox.Size = new System.Drawing.Size(194, 24);
            this.attachCheckBox.TabIndex = 57;
            this.attachCheckBox.Text = "Add Attachments";
            this.attachCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectModule_lbl
            // 
            this.selectModule_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectModule_lbl.Location = new System.Drawing.Point(84, 60);
            this.selectModule_lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.selectModule_lbl.Name = "selectModule_lbl";
            this.selectModule_lbl.Size = new System.Drawing.Size(177, 32);
            this.selectModule_lbl.TabIndex = 55;
            this.selectModule_lbl.Text = "Select Module";
            this.selectModule_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // module_CB
            // 
            this.module_CB.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.module_CB.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.module_CB.DisplayMember = "Contacts";
            this.module_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.module_CB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.module_CB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.module_CB.FormattingEnabled = true;
            this.module_CB.Items.AddRange(new object[] {
            "Contacts",
            "Leads",
            "Potentials"});
            this.module_CB.Location = new System.Drawing.Point(273, 60);
            this.module_CB.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.module_CB.Name = "module_CB";
            this.module_CB.Size = new System.Drawing.Size(416, 28);
            this.module_CB.TabIndex = 56;
            this.module_CB.SelectedIndexChanged += new System.EventHandler(this.module_CB_SelectedIndexChanged);
            // 
            // SearchAndAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 778);
            this.Controls.Add(this.SM_panel);
            this.Controls.Add(this.SC_panel);
            this.Controls.Add(this.Search_panel);
            this.Controls.Add(this.send_addPanel);
            this.Controls.Add(this.add_mailPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "SearchAndAdd";
            this.Text = "SearchAndAdd";
            this.Load += new System.EventHandler(this.SearchAndAdd_Load);
            this.send_addPanel.ResumeLayout(false);
            this.label_panel.ResumeLayout(false);
            this.label_panel.PerformLayout();
            this.add_mailPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchListView)).EndInit();
            this.Search_panel.ResumeLayout(false);
            this.Search_panel.PerformLayout();
            this.SC_panel.ResumeLayout(false);
            this.SM_panel.ResumeLayout(false);
            this.SM_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label searchCriteria_lbl;
        internal System.Windows.Forms.ComboBox criteria_CB;
        internal System.Windows.Forms.Button closeButton1;
        internal System.Windows.Forms.Button sendAddButton;
        private System.Windows.Forms.Panel send_addPanel;
        private System.Windows.Forms.Panel add_mailPanel;
        internal System.Windows.Forms.Button add_button;
        internal System.Windows.Forms.Button closeButton2;
        internal System.Windows.Forms.DataGridView SearchListView;
        internal System.Windows.Forms.TextBox value_TB;
        internal System.Windows.Forms.Label searchValue_lbl;
        private System.Windows.Forms.Panel Search_panel;
        private System.Windows.Forms.Panel SC_panel;
        private System.Windows.Forms.Panel SM_panel;
        internal System.Windows.Forms.CheckBox attachCheckBox;
        internal System.Windows.Forms.Label selectModule_lbl;
        internal System.Windows.Forms.ComboBox module_CB;
        private System.Windows.Forms.Panel label_panel;
        internal System.Windows.Forms.LinkLabel shift_addLbl;
        internal System.Windows.Forms.LinkLabel shift_searchAddLbl;
        internal System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label NorecordLbl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EntityIDColumn;
        private System.Windows.Forms.Label doSearchLbl;
        private System.Windows.Forms.Panel sending_panel;
    }
}
