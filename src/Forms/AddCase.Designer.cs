namespace AlbeVik.Forms
{
    partial class AddCase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCase));
            this.SM_panel = new System.Windows.Forms.Panel();
            this.Module_TB = new System.Windows.Forms.TextBox();
            this.attachCheckBox = new System.Windows.Forms.CheckBox();
            this.selectModule_lbl = new System.Windows.Forms.Label();
            this.SC_panel = new System.Windows.Forms.Panel();
            this.status_lbl = new System.Windows.Forms.Label();
            this.Status_CB = new System.Windows.Forms.ComboBox();
            this.Search_panel = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchValue_lbl = new System.Windows.Forms.Label();
            this.value_TB = new System.Windows.Forms.TextBox();
            this.doSearchLbl = new System.Windows.Forms.Label();
            this.NorecordLbl = new System.Windows.Forms.Label();
            this.SearchListView = new System.Windows.Forms.DataGridView();
            this.CheckColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EntityIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.add_mailPanel = new System.Windows.Forms.Panel();
            this.add_button = new System.Windows.Forms.Button();
            this.close_button = new System.Windows.Forms.Button();
            this.SM_panel.SuspendLayout();
            this.SC_panel.SuspendLayout();
            this.Search_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchListView)).BeginInit();
            this.add_mailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SM_panel
            // 
            this.SM_panel.Controls.Add(this.Module_TB);
            this.SM_panel.Controls.Add(this.attachCheckBox);
            this.SM_panel.Controls.Add(this.selectModule_lbl);
            this.SM_panel.Location = new System.Drawing.Point(7, 6);
            this.SM_panel.Name = "SM_panel";
            this.SM_panel.Size = new System.Drawing.Size(527, 66);
            this.SM_panel.TabIndex = 62;
            // 
            // Module_TB
            // 
            this.Module_TB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Module_TB.Enabled = false;
            this.Module_TB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Module_TB.Location = new System.Drawing.Point(182, 39);
            this.Module_TB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Module_TB.MaxLength = 250;
            this.Module_TB.Name = "Module_TB";
            this.Module_TB.Size = new System.Drawing.Size(279, 21);
            this.Module_TB.TabIndex = 58;
            this.Module_TB.Text = "Contacts";
            // 
            // attachCheckBox
            // 
            this.attachCheckBox.AutoSize = true;
            this.attachCheckBox.Checked = true;
            this.attachCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.attachCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.attachCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.attachCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.attachCheckBox.Location = new System.Drawing.Point(184, 7);
            this.attachCheckBox.Name = "attachCheckBox";
            this.attachCheckBox.Size = new System.Drawing.Size(134, 17);
            this.attachCheckBox.TabIndex = 57;
            this.attachCheckBox.Text = "Add Attachments";
            this.attachCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectModule_lbl
            // 
            this.selectModule_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectModule_lbl.Location = new System.Drawing.Point(56, 39);
            this.selectModule_lbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.selectModule_lbl.Name = "selectModule_lbl";
            this.selectModule_lbl.Size = new System.Drawing.Size(118, 21);
            this.selectModule_lbl.TabIndex = 55;
            this.selectModule_lbl.Text = "Select Module";
            this.selectModule_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SC_panel
            // 
            this.SC_panel.Controls.Add(this.status_lbl);
            this.SC_panel.Controls.Add(this.Status_CB);
            this.SC_panel.Location = new System.Drawing.Point(7, 72);
            this.SC_panel.Name = "SC_panel";
            this.SC_panel.Size = new System.Drawing.Size(527, 35);
            this.SC_panel.TabIndex = 61;
            // 
            // status_lbl
            // 
            this.status_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.status_lbl.Location = new System.Drawing.Point(56, 7);
            this.status_lbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.status_lbl.Name = "status_lbl";
            this.status_lbl.Size = new System.Drawing.Size(118, 21);
            this.status_lbl.TabIndex = 26;
            this.status_lbl.Text = "Status";
            this.status_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Status_CB
            // 
            this.Status_CB.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.Status_CB.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.Status_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Status_CB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Status_CB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status_CB.FormattingEnabled = true;
            this.Status_CB.Location = new System.Drawing.Point(182, 7);
            this.Status_CB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Status_CB.Name = "Status_CB";
            this.Status_CB.Size = new System.Drawing.Size(279, 21);
            this.Status_CB.TabIndex = 28;
            // 
            // Search_panel
            // 
            this.Search_panel.Controls.Add(this.searchButton);
            this.Search_panel.Controls.Add(this.searchValue_lbl);
            this.Search_panel.Controls.Add(this.value_TB);
            this.Search_panel.Controls.Add(this.doSearchLbl);
            this.Search_panel.Controls.Add(this.NorecordLbl);
            this.Search_panel.Controls.Add(this.SearchListView);
            this.Search_panel.Location = new System.Drawing.Point(7, 107);
            this.Search_panel.Name = "Search_panel";
            this.Search_panel.Size = new System.Drawing.Size(527, 350);
            this.Search_panel.TabIndex = 60;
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
            this.searchButton.Location = new System.Drawing.Point(478, 6);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(20, 20);
            this.searchButton.TabIndex = 55;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchValue_lbl
            // 
            this.searchValue_lbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchValue_lbl.Location = new System.Drawing.Point(57, 2);
            this.searchValue_lbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.searchValue_lbl.Name = "searchValue_lbl";
            this.searchValue_lbl.Size = new System.Drawing.Size(118, 23);
            this.searchValue_lbl.TabIndex = 33;
            this.searchValue_lbl.Text = "Search Value";
            this.searchValue_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // value_TB
            // 
            this.value_TB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.value_TB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value_TB.Location = new System.Drawing.Point(182, 5);
            this.value_TB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.value_TB.MaxLength = 250;
            this.value_TB.Name = "value_TB";
            this.value_TB.Size = new System.Drawing.Size(279, 21);
            this.value_TB.TabIndex = 0;
            this.value_TB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.value_TB_KeyDown);
            // 
            // doSearchLbl
            // 
            this.doSearchLbl.AutoSize = true;
            this.doSearchLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.doSearchLbl.Location = new System.Drawing.Point(147, 169);
            this.doSearchLbl.Name = "doSearchLbl";
            this.doSearchLbl.Size = new System.Drawing.Size(233, 13);
            this.doSearchLbl.TabIndex = 59;
            this.doSearchLbl.Text = "Click search or hit enter to search.";
            // 
            // NorecordLbl
            // 
            this.NorecordLbl.AutoSize = true;
            this.NorecordLbl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NorecordLbl.Location = new System.Drawing.Point(192, 169);
            this.NorecordLbl.Name = "NorecordLbl";
            this.NorecordLbl.Size = new System.Drawing.Size(142, 13);
            this.NorecordLbl.TabIndex = 57;
            this.NorecordLbl.Text = "No matching records";
            this.NorecordLbl.Visible = false;
            // 
            // SearchListView
            // 
            this.SearchListView.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.SearchListView.AllowUserToAddRows = false;
            this.SearchListView.AllowUserToDeleteRows = false;
            this.SearchListView.AllowUserToResizeColumns = false;
            this.SearchListView.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.SearchListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CheckColumn,
            this.EntityIDColumn});
            this.SearchListView.Location = new System.Drawing.Point(4, 44);
            this.SearchListView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.RowHeadersVisible = false;
            this.SearchListView.Size = new System.Drawing.Size(519, 294);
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
            // add_mailPanel
            // 
            this.add_mailPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.add_mailPanel.Controls.Add(this.add_button);
            this.add_mailPanel.Controls.Add(this.close_button);
            this.add_mailPanel.Location = new System.Drawing.Point(10, 457);
            this.add_mailPanel.Name = "add_mailPanel";
            this.add_mailPanel.Size = new System.Drawing.Size(524, 43);
            this.add_mailPanel.TabIndex = 59;
            this.add_mailPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.add_mailPanel_Paint);
            // 
            // add_button
            // 
            this.add_button.BackColor = System.Drawing.SystemColors.Highlight;
            this.add_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.add_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.add_button.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.add_button.ForeColor = System.Drawing.Color.Transparent;
            this.add_button.Location = new System.Drawing.Point(358, 9);
            this.add_button.Name = "add_button";
            this.add_button.Size = new System.Drawing.Size(75, 23);
            this.add_button.TabIndex = 50;
            this.add_button.Text = "Add";
            this.add_button.UseVisualStyleBackColor = false;
            this.add_button.Click += new System.EventHandler(this.add_button_Click);
            // 
            // close_button
            // 
            this.close_button.BackColor = System.Drawing.SystemColors.ControlDark;
            this.close_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.close_button.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.close_button.ForeColor = System.Drawing.Color.Transparent;
            this.close_button.Location = new System.Drawing.Point(441, 9);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(75, 23);
            this.close_button.TabIndex = 51;
            this.close_button.Text = "Cancel";
            this.close_button.UseVisualStyleBackColor = false;
            this.close_button.Click += new System.EventHandler(this.close_button_Click);
            // 
            // AddCase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 506);
            this.Controls.Add(this.SM_panel);
            this.Controls.Add(this.SC_panel);
            this.Controls.Add(this.Search_panel);
            this.Controls.Add(this.add_mailPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AddCase";
            this.Text = "Add Case";
            this.Load += new System.EventHandler(this.AddCase_Load);
            this.SM_panel.ResumeLayout(false);
            this.SM_panel.PerformLayout();
            this.SC_panel.ResumeLayout(false);
            this.Search_panel.ResumeLayout(false);
            this.Search_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchListView)).EndInit();
            this.add_mailPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel SM_panel;
        internal System.Windows.Forms.CheckBox attachCheckBox;
        internal System.Windows.Forms.Label selectModule_lbl;
        private System.Windows.Forms.Panel SC_panel;
        internal System.Windows.Forms.Label status_lbl;
        internal System.Windows.Forms.ComboBox Status_CB;
        private System.Windows.Forms.Panel Search_panel;
        private System.Windows.Forms.Label NorecordLbl;
        internal System.Windows.Forms.Button searchButton;
        internal System.Windows.Forms.Label searchValue_lbl;
        internal System.Windows.Forms.TextBox value_TB;
        internal System.Windows.Forms.DataGridView SearchListView;
        private System.Windows.Forms.Panel add_mailPanel;
        internal System.Windows.Forms.Button add_button;
        internal System.Windows.Forms.Button close_button;
        internal System.Windows.Forms.TextBox Module_TB;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EntityIDColumn;
        private System.Windows.Forms.Label doSearchLbl;
    }
}
