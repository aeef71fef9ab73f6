/*
 * Builds and runs a tabbed settings dialog for syncing Outlook contacts, tasks, calendar events
 * and sent mail, plus a conflict-resolution choice. The form owns no settings itself: the
 * constructor hands each module's controls to the handler returned by Synchroniser.OLhandler, Load
 * asks each handler to fill them, and Save asks each handler to write them back. Only the conflict
 * choice is read and written here, through the string Synchroniser.ntfyconflict, whose value is an
 * index into the Conflict radio array. The call order is fixed: the constructor fills the arrays
 * before Load reads them, and Save stores every setting before Synchroniser.settingFormDone runs
 * and the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace AlbeVik.Forms
{
    public class SettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The three conflict radios in order, so that a radio's position here is the value stored
        /// in Synchroniser.ntfyconflict. The array is static, so every SettingsForm instance shares
        /// it, and each constructor overwrites it with its own buttons.
        /// </summary>
        private static System.Windows.Forms.RadioButton[] Conflict = new System.Windows.Forms.RadioButton[3];
        /// <summary>
        /// Holds the "all" radio at slot 0 and the "mine" radio at slot 1 for contacts, and is
        /// passed to the contact handler. Like taskView and eventView it is static, so a newer form
        /// replaces the buttons an older one put here.
        /// </summary>
        private static System.Windows.Forms.RadioButton[] cntView = new System.Windows.Forms.RadioButton[2];
        private static System.Windows.Forms.RadioButton[] taskView = new System.Windows.Forms.RadioButton[2];
        private static System.Windows.Forms.RadioButton[] eventView = new System.Windows.Forms.RadioButton[2];

        /// <summary>
        /// Tab selects the starting page by comparing it with the module constants. A value that
        /// matches none of them leaves the designer's SelectedIndex of 0, which is the Contacts
        /// page. Tab must not be null, because Equals is called on it.
        /// </summary>
        public SettingsForm(string Tab = "Contacts")
        {
            InitializeComponent();
            // Sets the localized texts before any handler receives the controls, so a handler that
            // reads or changes a control's text sees the final wording.
            setText();
            // The view arrays are filled here because setSettingTabControls receives the arrays
            // themselves, and each slot must already hold the current form's button.
            cntView[0] = allCnts;
            cntView[1] = myCnts;
            taskView[0] = allTasks;
            taskView[1] = myTasks;
            eventView[0] = allEvents;
            eventView[1] = myEvents;
            Synchroniser.OLhandler(Constants.contactModule).setSettingTabControls(contactFolderTxt, contactCategoryGrid, contactAACheckbox, contactCheckAll, cntView);
            Synchroniser.OLhandler(Constants.taskModule).setSettingTabControls(taskFolderTxt, taskCategoryGrid, taskAACheckbox, taskCheckAll, taskView);
            Synchroniser.OLhandler(Constants.eventModule).setSettingTabControls(calendarFolderTxt, calendarCategoryGrid, calendarAACheckbox, calendarCheckAll, eventView);
            // The mail handler takes a different set of controls: a folder box, the auto-add
            // checkbox, the Lead and Contact search boxes, and the create-record combo and
            // checkbox. It gets no category grid or view radios.
            Synchroniser.OLhandler(Constants.Mail).setSettingTabControls(mailFolderTxt, mailAACheckbox, Lead, Contact, CreateCombo, CreateRecord);
            // Conflict is filled after the handlers are wired but before Load, which is the first
            // method to index into it.
            Conflict[0] = Radio1;
            Conflict[1] = Radio2;
            Conflict[2] = Radio3;
            if (Tab.Equals(Constants.contactModule))
            {
                // These indices follow the order in which InitializeComponent adds the pages to
                // settingsTab: Contacts 0, Tasks 1, Calendars 2, Emails 3, Conflict Resolution 4.
                settingsTab.SelectedIndex = 0;
            }
            else if (Tab.Equals(Constants.taskModule))
            {
                settingsTab.SelectedIndex = 1;
            }
            else if (Tab.Equals(Constants.eventModule))
            {
                settingsTab.SelectedIndex = 2;
            }
            else if (Tab.Equals(Constants.Mail))
            {
                settingsTab.SelectedIndex = 3;
            }
        }

        /// <summary>
        /// Replaces the designer's English text, the icon and the folder button images with
        /// resource values. Strings that take a placeholder are passed through string.Format with
        /// UrlConstantClass.productName.
        /// </summary>
        private void setText()
        {
            this.Text = AlbeVik.Properties.Resources.Settings_Title;
            this.Icon = AlbeVik.Properties.Resources.favicon;
            ContactTab.Text = AlbeVik.Properties.Resources.Settings_ContactsTab;
            TaskTab.Text = AlbeVik.Properties.Resources.Settings_TasksTab;
            CalendarTab.Text = AlbeVik.Properties.Resources.Settings_CalendarTab;
            EmailTab.Text = AlbeVik.Properties.Resources.Settings_EmailTab;
            conflictResGrpTab.Text = AlbeVik.Properties.Resources.Settings_ConflictTab;
            cnt_ChooseFldr.Text = string.Format(AlbeVik.Properties.Resources.Settings_ChooseFldCnts, UrlConstantClass.productName);
            task_ChooseFldr.Text = string.Format(AlbeVik.Properties.Resources.Settings_ChooseFldTasks, UrlConstantClass.productName);
            event_ChooseFldr.Text = string.Format(AlbeVik.Properties.Resources.Settings_ChooseFldEvents, UrlConstantClass.productName);
            email_ChooseFldr.Text = string.Format(AlbeVik.Properties.Resources.Settings_ChooseFldEmail, UrlConstantClass.productName);
            contactFolderLbl.Text = AlbeVik.Properties.Resources.Settings_ContactsFolder;
            taskFolderLbl.Text = AlbeVik.Properties.Resources.Settings_TasksFolder;
            calendarFolderLbl.Text = AlbeVik.Properties.Resources.Settings_CalendarFolder;
            emailFolderLbl.Text = AlbeVik.Properties.Resources.Settings_SentItemsFolder;
            contactFolderChooser.BackgroundImage = AlbeVik.Properties.Resources.folder_open;
            taskFolderChooser.BackgroundImage = AlbeVik.Properties.Resources.folder_open;
            calendarFolderChooser.BackgroundImage = AlbeVik.Properties.Resources.folder_open;
            mailFolderChooser.BackgroundImage = AlbeVik.Properties.Resources.folder_open;
            Label3.Text = AlbeVik.Properties.Resources.Settings_ChooseCategory;
            Label1.Text = AlbeVik.Properties.Resources.Settings_ChooseCategory;
            Label2.Text = AlbeVik.Properties.Resources.Settings_ChooseCategory;
            ContactCategoryColumn.HeaderText = AlbeVik.Properties.Resources.Settings_Category;
            TaskCategoryColumn.HeaderText = AlbeVik.Properties.Resources.Settings_Category;
            EventCategoryColumn.HeaderText = AlbeVik.Properties.Resources.Settings_Category;
            contactAACheckbox.Text = string.Format(AlbeVik.Properties.Resources.Settings_AutoSyncCnts, UrlConstantClass.productName);
            taskAACheckbox.Text = string.Format(AlbeVik.Properties.Resources.Settings_AutoSyncTasks, UrlConstantClass.productName);
            calendarAACheckbox.Text = string.Format(AlbeVik.Properties.Resources.Settings_AutoSyncEvent, UrlConstantClass.productName);
            mailAACheckbox.Text = string.Format(AlbeVik.Properties.Resources.Settings_AutoSyncEmail, UrlConstantClass.productName);
            cnt_ChosseType.Text = string.Format(AlbeVik.Properties.Resources.Settings_CntType, UrlConstantClass.productName);
            task_ChosseType.Text = string.Format(AlbeVik.Properties.Resources.Settings_TaskType, UrlConstantClass.productName);
            event_ChosseType.Text = string.Format(AlbeVik.Properties.Resources.Settings_EventType, UrlConstantClass.productName);
            allCnts.Text = AlbeVik.Properties.Resources.Settings_AllContacts;
            myCnts.Text = AlbeVik.Properties.Resources.Settings_MyContacts;
            allTasks.Text = AlbeVik.Properties.Resources.Settings_AllTasks;
            myTasks.Text = AlbeVik.Properties.Resources.Settings_MyTasks;
            allEvents.Text = AlbeVik.Properties.Resources.Settings_AllEvents;
            myEvents.Text = AlbeVik.Properties.Resources.Settings_MyEvents;
            AddmailSettingsLbl.Text = AlbeVik.Properties.Resources.Settings_AddMails;
            Contact.Text = AlbeVik.Properties.Resources.Settings_SearchContacts;
            NoContactLbl.Text = AlbeVik.Properties.Resources.Settings_IfNoContact;
            Lead.Text = AlbeVik.Properties.Resources.Settings_SearchLeads;
            NoLeadLbl.Text = AlbeVik.Properties.Resources.Settings_IfNoLead;
            Labelcreatea.Text = AlbeVik.Properties.Resources.Settings_CreateNew;
            Labelremaining.Text = AlbeVik.Properties.Resources.Settings_Associate;
            ChooseConflictLbl.Text = string.Format(AlbeVik.Properties.Resources.Settings_IfDuplicateFound, UrlConstantClass.productName);
            Radio1.Text = AlbeVik.Properties.Resources.Settings_PopUp;
            Radio2.Text = AlbeVik.Properties.Resources.Settings_OLWins;
            Radio3.Text = string.Format(AlbeVik.Properties.Resources.Settings_EvdezaWins, UrlConstantClass.productName);
            saveButton.Text = AlbeVik.Properties.Resources.Common_Save;
            cancelButton.Text = AlbeVik.Properties.Resources.Common_Cancel;
        }

        /// <summary>
        /// Runs on the Load event, after the constructor, so each handler fills controls it already
        /// holds.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.contactModule).LoadSettingForm();
            Synchroniser.OLhandler(Constants.taskModule).LoadSettingForm();
            Synchroniser.OLhandler(Constants.eventModule).LoadSettingForm();
            Synchroniser.OLhandler(Constants.Mail).LoadSettingForm();
            // ntfyconflict must parse to 0, 1 or 2. Anything else throws here, either from
            // int.Parse or from the array index. Checking one radio clears the others in Panel8,
            // so "2" leaves only Radio3 selected.
            Conflict[int.Parse(Synchroniser.ntfyconflict)].Checked = true;
        }

        /// <summary>
        /// The four module saves come first, then the conflict index, then settingFormDone. By the
        /// time settingFormDone runs, every setting has been written.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.contactModule).SaveSettingForm();
            Synchroniser.OLhandler(Constants.taskModule).SaveSettingForm();
            Synchroniser.OLhandler(Constants.eventModule).SaveSettingForm();
            Synchroniser.OLhandler(Constants.Mail).SaveSettingForm();
            saveConflict();
            Synchroniser.settingFormDone();
            Close();
        }

        /// <summary>
        /// Closes the form without calling any SaveSettingForm, so edits are discarded. Nothing
        /// here undoes changes that a handler may already have made while the dialog was open.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each folder button delegates to its own module's handler. The chosen folder reaches the
        /// form when the handler sets the folder text box it was given.
        /// </summary>
        private void contactFolderChooser_Click(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.contactModule).PickFolder();
        }

        private void taskFolderChooser_Click(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.taskModule).PickFolder();
        }

        private void calendarFolderChooser_Click(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.eventModule).PickFolder();
        }

        private void mailFolderChooser_Click(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.Mail).PickFolder();
        }

        /// <summary>
        /// Each "check all" box only tells its module's handler that it was clicked. Ticking or
        /// clearing the category rows is left to the handler, which holds both the box and the
        /// grid.
        /// </summary>
        private void contactCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.contactModule).SelectAllClicked();
        }

        private void taskCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.taskModule).SelectAllClicked();
        }

        private void calendarCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            Synchroniser.OLhandler(Constants.eventModule).SelectAllClicked();
        }

        /// <summary>
        /// Stores the index of the first checked radio, or "0" when none is checked. For example,
        /// with Radio3 checked the loop stops at index 2 and "2" is stored.
        /// </summary>
        private void saveConflict()
        {
            int index = 0;
            while (index < Conflict.Length && !Conflict[index].Checked)
            {
                index++;
            }
            if (index < Conflict.Length)
            {
                Synchroniser.ntfyconflict = index.ToString();
            }
            else
            {
                Synchroniser.ntfyconflict = "0";
            }
        }

        /// <summary>
        /// Keeps CreateCombo's items matched to the two search checkboxes. Each checked box adds
        /// its mapped label, and the empty entry is present only while both boxes are clear. The
        /// combo is Sorted, so the empty entry, when present, comes first. Worked case with items
        /// [""]: checking Contact while Lead is clear removes "" and adds Contact's label. Checking
        /// Lead next adds Lead's label only, because Contact is still checked. The last line then
        /// shows the first item, which needs at least one item to be present.
        /// </summary>
        private void SetCreateATCombo(System.Windows.Forms.CheckBox Current, System.Windows.Forms.CheckBox Another)
        {
            if (Current.Checked)
            {
                if (!Another.Checked)
                {
                    // Removes the empty entry only when this is the first box to be checked. When
                    // the other box is already checked, the empty entry is already gone.
                    CreateCombo.Items.Remove("");
                }
                CreateCombo.Items.Add(Constants.Constant_LocalLangMapping[Current.Name]);
            }
            else
            {
                if (!Another.Checked)
                {
                    // Puts the empty entry back only when both boxes end up clear, so that
                    // Items[0] below still exists.
                    CreateCombo.Items.Add("");
                }
                CreateCombo.Items.Remove(Constants.Constant_LocalLangMapping[Current.Name]);
            }
            CreateCombo.Text = CreateCombo.Items[0].ToString();
        }

        /// <summary>
        /// When a folder is set, the auto-sync box is checked and enabled. Clearing the text leaves
        /// the box as it was. The three folder boxes other than mail are ReadOnly, so their text
        /// changes come from code, such as a handler filling it after PickFolder.
        /// </summary>
        private void contactFolderTxt_TextChanged(object sender, EventArgs e)
        {
            if (contactFolderTxt.Text != "")
            {
                contactAACheckbox.Checked = true;
                contactAACheckbox.Enabled = true;
            }
        }

        private void taskFolderTxt_TextChanged(object sender, EventArgs e)
        {
            if (taskFolderTxt.Text != "")
            {
                taskAACheckbox.Checked = true;
                taskAACheckbox.Enabled = true;
            }
        }

        private void calendarFolderTxt_TextChanged(object sender, EventArgs e)
        {
            if (calendarFolderTxt.Text != "")
            {
                calendarAACheckbox.Checked = true;
                calendarAACheckbox.Enabled = true;
            }
        }

        /// <summary>
        /// mailFolderTxt is not ReadOnly, so this also runs on every typed keystroke, and each
        /// non-empty value checks and enables the auto-add box.
        /// </summary>
        private void mailFolderTxt_TextChanged(object sender, EventArgs e)
        {
            if (mailFolderTxt.Text != "")
            {
                mailAACheckbox.Checked = true;
                mailAACheckbox.Enabled = true;
            }
        }

        /// <summary>
        /// Contact and Lead pass each other as the "other" box, so together they keep the
        /// empty-entry rule in SetCreateATCombo.
        /// </summary>
        private void Contact_CheckedChanged(object sender, EventArgs e)
        {
            SetCreateATCombo(Contact, Lead);
        }

        private void Lead_CheckedChanged(object sender, EventArgs e)
        {
            SetCreateATCombo(Lead, Contact);
        }

        /// <summary>
        /// Typed text that is not one of the listed entries, after trimming, is replaced by the
        /// first entry, if there is one. The combo therefore never keeps a free-typed value.
        /// </summary>
        private void CreateCombo_Validating(object sender, CancelEventArgs e)
        {
            if (CreateCombo.Items.Count > 0 && !CreateCombo.Items.Contains(CreateCombo.Text.Trim()))
            {
                CreateCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The combo can be used only while CreateRecord is checked, so a record type can be chosen
        /// only once creation is turned on.
        /// </summary>
        private void CreateRecord_CheckedChanged(object sender, EventArgs e)
        {
            CreateCombo.Enabled = CreateRecord.Checked;
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // components holds only the ToolTip. The controls are disposed through the form's own
            // Controls tree by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.calendarCheckAll = new System.Windows.Forms.CheckBox();
            this.emailFolderLbl = new System.Windows.Forms.Label();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.calendarFolderLbl = new System.Windows.Forms.Label();
            this.calendarCategoryGrid = new System.Windows.Forms.DataGridView();
            this.DataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EventCategoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Label2 = new System.Windows.Forms.Label();
            this.calendarAACheckbox = new System.Windows.Forms.CheckBox();
            this.calendarFolderTxt = new System.Windows.Forms.TextBox();
            this.calendarFolderChooser = new System.Windows.Forms.Button();
            this.CalendarTab = new System.Windows.Forms.TabPage();
            this.event_ChosseType = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.myEvents = new System.Windows.Forms.RadioButton();
            this.allEvents = new System.Windows.Forms.RadioButton();
            this.event_ChooseFldr = new System.Windows.Forms.Label();
            this.contactAACheckbox = new System.Windows.Forms.CheckBox();
            this.contactFolderChooser = new System.Windows.Forms.Button();
            this.contactFolderTxt = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.TaskTab = new System.Windows.Forms.TabPage();
            this.task_ChosseType = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myTasks = new System.Windows.Forms.RadioButton();
            this.allTasks = new System.Windows.Forms.RadioButton();
            this.task_ChooseFldr = new System.Windows.Forms.Label();
            this.Panel6 = new System.Windows.Forms.Panel();
            this.taskCheckAll = new System.Windows.Forms.CheckBox();
            this.taskFolderChooser = new System.Windows.Forms.Button();
            this.taskCategoryGrid = new System.Windows.Forms.DataGridView();
            this.DataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TaskCategoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskFolderLbl = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.taskAACheckbox = new System.Windows.Forms.CheckBox();
            this.taskFolderTxt = new System.Windows.Forms.TextBox();
            this.settingsTab = new System.Windows.Forms.TabControl();
            this.ContactTab = new System.Windows.Forms.TabPage();
            this.cnt_ChosseType = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.myCnts = new System.Windows.Forms.RadioButton();
            this.allCnts = new System.Windows.Forms.RadioButton();
            this.cnt_ChooseFldr = new System.Windows.Forms.Label();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.contactCheckAll = new System.Windows.Forms.CheckBox();
            this.contactCategoryGrid = new System.Windows.Forms.DataGridView();
            this.ContactChooseColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ContactCategoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactFolderLbl = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.EmailTab = new System.Windows.Forms.TabPage();
            this.AddmailSettingsLbl = new System.Windows.Forms.Label();
            this.email_ChooseFldr = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.CreateRecord = new System.Windows.Forms.CheckBox();
            this.CreateCombo = new System.Windows.Forms.ComboBox();
            this.Labelcreatea = new System.Windows.Forms.Label();
            this.Labelremaining = new System.Windows.Forms.Label();
            this.NoLeadLbl = new System.Windows.Forms.Label();
            this.NoContactLbl = new System.Windows.Forms.Label();
            this.Lead = new System.Windows.Forms.CheckBox();
            this.Contact = new System.Windows.Forms.CheckBox();
            this.Panel4 = new System.Windows.Forms.Panel();
            this.mailFolderChooser = new System.Windows.Forms.Button();
            this.mailFolderTxt = new System.Windows.Forms.TextBox();
            this.mailAACheckbox = new System.Windows.Forms.CheckBox();
            this.conflictResGrpTab = new System.Windows.Forms.TabPage();
            this.Panel8 = new System.Windows.Forms.Panel();
            this.CheckBox3 = new System.Windows.Forms.CheckBox();
            this.Radio2 = new System.Windows.Forms.RadioButton();
            this.Radio3 = new System.Windows.Forms.RadioButton();
            this.Radio1 = new System.Windows.Forms.RadioButton();
            this.ChooseConflictLbl = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendarCategoryGrid)).BeginInit();
            this.CalendarTab.SuspendLayout();
            this.panel10.SuspendLayout();
            this.TaskTab.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskCategoryGrid)).BeginInit();
            this.settingsTab.SuspendLayout();
            this.ContactTab.SuspendLayout();
            this.panel9.SuspendLayout();
            this.Panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contactCategoryGrid)).BeginInit();
            this.EmailTab.SuspendLayout();
            this.panel7.SuspendLayout();
            this.Panel4.SuspendLayout();
            this.conflictResGrpTab.SuspendLayout();
            this.Panel8.SuspendLayout();
            this.SuspendLayout();
            //
            //calendarCheckAll
            //
            this.calendarCheckAll.AutoSize = true;
            this.calendarCheckAll.Location = new System.Drawing.Point(212, 85);
            this.calendarCheckAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarCheckAll.Name = "calendarCheckAll";
            this.calendarCheckAll.Size = new System.Drawing.Size(22, 21);
            this.calendarCheckAll.TabIndex = 30;
            this.calendarCheckAll.UseVisualStyleBackColor = true;
            this.calendarCheckAll.CheckedChanged += new System.EventHandler(this.calendarCheckAll_CheckedChanged);
            //
            //emailFolderLbl
            //
            this.emailFolderLbl.Location = new System.Drawing.Point(6, 20);
            this.emailFolderLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.emailFolderLbl.Name = "emailFolderLbl";
            this.emailFolderLbl.Size = new System.Drawing.Size(180, 32);
            this.emailFolderLbl.TabIndex = 31;
            this.emailFolderLbl.Text = "Sent Items Folder";
            //
            //Panel2
            //
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel2.Controls.Add(this.calendarCheckAll);
            this.Panel2.Controls.Add(this.calendarFolderLbl);
            this.Panel2.Controls.Add(this.calendarCategoryGrid);
            this.Panel2.Controls.Add(this.Label2);
            this.Panel2.Controls.Add(this.calendarAACheckbox);
            this.Panel2.Controls.Add(this.calendarFolderTxt);
            this.Panel2.Controls.Add(this.calendarFolderChooser);
            this.Panel2.Location = new System.Drawing.Point(18, 68);
            this.Panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(682, 328);
            this.Panel2.TabIndex = 20;
            //
            //calendarFolderLbl
            //
            this.calendarFolderLbl.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calendarFolderLbl.Location = new System.Drawing.Point(10, 25);
            this.calendarFolderLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.calendarFolderLbl.Name = "calendarFolderLbl";
            this.calendarFolderLbl.Size = new System.Drawing.Size(168, 32);
            this.calendarFolderLbl.TabIndex = 24;
            this.calendarFolderLbl.Text = "Calendar Folder";
            //
            //calendarCategoryGrid
            //
            this.calendarCategoryGrid.AllowUserToAddRows = false;
            this.calendarCategoryGrid.AllowUserToDeleteRows = false;
            this.calendarCategoryGrid.AllowUserToResizeColumns = false;
            this.calendarCategoryGrid.AllowUserToResizeRows = false;
            this.calendarCategoryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.calendarCategoryGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.calendarCategoryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.calendarCategoryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.DataGridViewCheckBoxColumn2, this.EventCategoryColumn });
            this.calendarCategoryGrid.Location = new System.Drawing.Point(188, 77);
            this.calendarCategoryGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarCategoryGrid.Name = "calendarCategoryGrid";
            this.calendarCategoryGrid.RowHeadersVisible = false;
            this.calendarCategoryGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.calendarCategoryGrid.Size = new System.Drawing.Size(436, 174);
            this.calendarCategoryGrid.TabIndex = 28;
            //
            //DataGridViewCheckBoxColumn2
            //
            this.DataGridViewCheckBoxColumn2.FillWeight = 30.45685f;
            this.DataGridViewCheckBoxColumn2.HeaderText = "";
            this.DataGridViewCheckBoxColumn2.Name = "DataGridViewCheckBoxColumn2";
            this.DataGridViewCheckBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewCheckBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            //EventCategoryColumn
            //
            this.EventCategoryColumn.FillWeight = 169.5432f;
            this.EventCategoryColumn.HeaderText = "Category";
            this.EventCategoryColumn.Name = "EventCategoryColumn";
            this.EventCategoryColumn.ReadOnly = true;
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(10, 83);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(175, 20);
            this.Label2.TabIndex = 27;
            this.Label2.Text = "Choose Category ";
            //
            //calendarAACheckbox
            //
            this.calendarAACheckbox.BackColor = System.Drawing.Color.Transparent;
            this.calendarAACheckbox.Checked = true;
            this.calendarAACheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.calendarAACheckbox.Location = new System.Drawing.Point(10, 268);
            this.calendarAACheckbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarAACheckbox.Name = "calendarAACheckbox";
            this.calendarAACheckbox.Size = new System.Drawing.Size(652, 46);
            this.calendarAACheckbox.TabIndex = 26;
            this.calendarAACheckbox.Text = "Automatically sync the changes made in outlook appointments to Evdeza CRM.";
            this.calendarAACheckbox.UseVisualStyleBackColor = false;
            //
            //calendarFolderTxt
            //
            this.calendarFolderTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendarFolderTxt.Location = new System.Drawing.Point(188, 18);
            this.calendarFolderTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarFolderTxt.Name = "calendarFolderTxt";
            this.calendarFolderTxt.ReadOnly = true;
            this.calendarFolderTxt.Size = new System.Drawing.Size(436, 28);
            this.calendarFolderTxt.TabIndex = 25;
            this.calendarFolderTxt.TextChanged += new System.EventHandler(this.calendarFolderTxt_TextChanged);
            //
            //calendarFolderChooser
            //
            this.calendarFolderChooser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.calendarFolderChooser.BackColor = System.Drawing.Color.Gainsboro;
            this.calendarFolderChooser.BackgroundImage = (System.Drawing.Image)resources.GetObject("calendarFolderChooser.BackgroundImage");
            this.calendarFolderChooser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.calendarFolderChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.calendarFolderChooser.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.calendarFolderChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.calendarFolderChooser.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold);
            this.calendarFolderChooser.ForeColor = System.Drawing.Color.White;
            this.calendarFolderChooser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.calendarFolderChooser.Location = new System.Drawing.Point(632, 18);
            this.calendarFolderChooser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarFolderChooser.Name = "calendarFolderChooser";
            this.calendarFolderChooser.Size = new System.Drawing.Size(38, 32);
            this.calendarFolderChooser.TabIndex = 12;
            this.calendarFolderChooser.UseVisualStyleBackColor = false;
            this.calendarFolderChooser.Click += new System.EventHandler(this.calendarFolderChooser_Click);
            //
            //CalendarTab
            //
            this.CalendarTab.Controls.Add(this.event_ChosseType);
            this.CalendarTab.Controls.Add(this.panel10);
            this.CalendarTab.Controls.Add(this.event_ChooseFldr);
            this.CalendarTab.Controls.Add(this.Panel2);
            this.CalendarTab.Location = new System.Drawing.Point(4, 32);
            this.CalendarTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CalendarTab.Name = "CalendarTab";
            this.CalendarTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CalendarTab.Size = new System.Drawing.Size(726, 561);
            this.CalendarTab.TabIndex = 4;
            this.CalendarTab.Text = "Calendars";
            this.CalendarTab.UseVisualStyleBackColor = true;
            //
            //event_ChosseType
            //
            this.event_ChosseType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.event_ChosseType.Location = new System.Drawing.Point(18, 415);
            this.event_ChosseType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.event_ChosseType.Name = "event_ChosseType";
            this.event_ChosseType.Size = new System.Drawing.Size(682, 31);
            this.event_ChosseType.TabIndex = 29;
            this.event_ChosseType.Text = "Choose the type of Evdeza CRM Events to sync with Outlook";
            //
            //panel10
            //
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.myEvents);
            this.panel10.Controls.Add(this.allEvents);
            this.panel10.Location = new System.Drawing.Point(18, 446);
            this.panel10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(682, 90);
            this.panel10.TabIndex = 28;
            //
            //myEvents
            //
            this.myEvents.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.myEvents.AutoSize = true;
            this.myEvents.Location = new System.Drawing.Point(10, 49);
            this.myEvents.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.myEvents.Name = "myEvents";
            this.myEvents.Size = new System.Drawing.Size(238, 24);
            this.myEvents.TabIndex = 1;
            this.myEvents.TabStop = true;
            this.myEvents.Text = "Events owned by me.";
            this.myEvents.UseVisualStyleBackColor = true;
            //
            //allEvents
            //
            this.allEvents.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.allEvents.AutoSize = true;
            this.allEvents.Location = new System.Drawing.Point(10, 11);
            this.allEvents.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.allEvents.Name = "allEvents";
            this.allEvents.Size = new System.Drawing.Size(135, 24);
            this.allEvents.TabIndex = 0;
            this.allEvents.TabStop = true;
            this.allEvents.Text = "All Events.";
            this.allEvents.UseVisualStyleBackColor = true;
            //
            //event_ChooseFldr
            //
            this.event_ChooseFldr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.event_ChooseFldr.Location = new System.Drawing.Point(18, 18);
            this.event_ChooseFldr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.event_ChooseFldr.Name = "event_ChooseFldr";
            this.event_ChooseFldr.Size = new System.Drawing.Size(682, 50);
            this.event_ChooseFldr.TabIndex = 21;
            this.event_ChooseFldr.Text = "Choose a folder and one or more categories to sync the Outlook appointments with Evdeza CRM..";
            //
            //contactAACheckbox
            //
            this.contactAACheckbox.BackColor = System.Drawing.Color.Transparent;
            this.contactAACheckbox.Checked = true;
            this.contactAACheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contactAACheckbox.Location = new System.Drawing.Point(10, 268);
            this.contactAACheckbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactAACheckbox.Name = "contactAACheckbox";
            this.contactAACheckbox.Size = new System.Drawing.Size(652, 46);
            this.contactAACheckbox.TabIndex = 17;
            this.contactAACheckbox.Text = "Automatically sync the changes made in outlook contacts to Evdeza CRM.";
            this.contactAACheckbox.UseVisualStyleBackColor = false;
            //
            //contactFolderChooser
            //
            this.contactFolderChooser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.contactFolderChooser.BackColor = System.Drawing.Color.Gainsboro;
            this.contactFolderChooser.BackgroundImage = (System.Drawing.Image)resources.GetObject("contactFolderChooser.BackgroundImage");
            this.contactFolderChooser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.contactFolderChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.contactFolderChooser.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.contactFolderChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.contactFolderChooser.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold);
            this.contactFolderChooser.ForeColor = System.Drawing.Color.White;
            this.contactFolderChooser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.contactFolderChooser.Location = new System.Drawing.Point(632, 18);
            this.contactFolderChooser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactFolderChooser.Name = "contactFolderChooser";
            this.contactFolderChooser.Size = new System.Drawing.Size(38, 32);
            this.contactFolderChooser.TabIndex = 5;
            this.contactFolderChooser.UseVisualStyleBackColor = false;
            this.contactFolderChooser.Click += new System.EventHandler(this.contactFolderChooser_Click);
            //
            //contactFolderTxt
            //
            this.contactFolderTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contactFolderTxt.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contactFolderTxt.Location = new System.Drawing.Point(188, 18);
            this.contactFolderTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactFolderTxt.Name = "contactFolderTxt";
            this.contactFolderTxt.ReadOnly = true;
            this.contactFolderTxt.Size = new System.Drawing.Size(436, 27);
            this.contactFolderTxt.TabIndex = 4;
            this.contactFolderTxt.TextChanged += new System.EventHandler(this.contactFolderTxt_TextChanged);
            //
            //saveButton
            //
            this.saveButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.saveButton.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveButton.ForeColor = System.Drawing.Color.Transparent;
            this.saveButton.Location = new System.Drawing.Point(304, 612);
            this.saveButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(138, 42);
            this.saveButton.TabIndex = 20;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            //
            //TaskTab
            //
            this.TaskTab.AutoScroll = true;
            this.TaskTab.Controls.Add(this.task_ChosseType);
            this.TaskTab.Controls.Add(this.panel1);
            this.TaskTab.Controls.Add(this.task_ChooseFldr);
            this.TaskTab.Controls.Add(this.Panel6);
            this.TaskTab.Location = new System.Drawing.Point(4, 32);
            this.TaskTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TaskTab.Name = "TaskTab";
            this.TaskTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TaskTab.Size = new System.Drawing.Size(726, 561);
            this.TaskTab.TabIndex = 8;
            this.TaskTab.Text = "Tasks";
            this.TaskTab.UseVisualStyleBackColor = true;
            //
            //task_ChosseType
            //
            this.task_ChosseType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.task_ChosseType.Location = new System.Drawing.Point(18, 415);
            this.task_ChosseType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.task_ChosseType.Name = "task_ChosseType";
            this.task_ChosseType.Size = new System.Drawing.Size(682, 31);
            this.task_ChosseType.TabIndex = 27;
            this.task_ChosseType.Text = "Choose the type of Evdeza CRM Tasks to sync with Outlook";
            //
            //panel1
            //
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.myTasks);
            this.panel1.Controls.Add(this.allTasks);
            this.panel1.Location = new System.Drawing.Point(18, 446);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(682, 90);
            this.panel1.TabIndex = 26;
            //
            //myTasks
            //
            this.myTasks.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.myTasks.AutoSize = true;
            this.myTasks.Location = new System.Drawing.Point(10, 49);
            this.myTasks.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.myTasks.Name = "myTasks";
            this.myTasks.Size = new System.Drawing.Size(228, 24);
            this.myTasks.TabIndex = 1;
            this.myTasks.TabStop = true;
            this.myTasks.Text = "Tasks owned by me.";
            this.myTasks.UseVisualStyleBackColor = true;
            //
            //allTasks
            //
            this.allTasks.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.allTasks.AutoSize = true;
            this.allTasks.Location = new System.Drawing.Point(10, 11);
            this.allTasks.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.allTasks.Name = "allTasks";
            this.allTasks.Size = new System.Drawing.Size(125, 24);
            this.allTasks.TabIndex = 0;
            this.allTasks.TabStop = true;
            this.allTasks.Text = "All Tasks.";
            this.allTasks.UseVisualStyleBackColor = true;
            //
            //task_ChooseFldr
            //
            this.task_ChooseFldr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.task_ChooseFldr.Location = new System.Drawing.Point(18, 18);
            this.task_ChooseFldr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.task_ChooseFldr.Name = "task_ChooseFldr";
            this.task_ChooseFldr.Size = new System.Drawing.Size(682, 50);
            this.task_ChooseFldr.TabIndex = 25;
            this.task_ChooseFldr.Text = "Choose a folder and one or more categories to sync the Outlook tasks with Evdeza CRM" +
    ".";
            //
            //Panel6
            //
            this.Panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel6.Controls.Add(this.taskCheckAll);
            this.Panel6.Controls.Add(this.taskFolderChooser);
            this.Panel6.Controls.Add(this.taskCategoryGrid);
            this.Panel6.Controls.Add(this.taskFolderLbl);
            this.Panel6.Controls.Add(this.Label1);
            this.Panel6.Controls.Add(this.taskAACheckbox);
            this.Panel6.Controls.Add(this.taskFolderTxt);
            this.Panel6.Location = new System.Drawing.Point(18, 68);
            this.Panel6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new System.Drawing.Size(682, 328);
            this.Panel6.TabIndex = 24;
            //
            //taskCheckAll
            //
            this.taskCheckAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskCheckAll.AutoSize = true;
            this.taskCheckAll.Location = new System.Drawing.Point(212, 85);
            this.taskCheckAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.taskCheckAll.Name = "taskCheckAll";
            this.taskCheckAll.Size = new System.Drawing.Size(22, 21);
            this.taskCheckAll.TabIndex = 27;
            this.taskCheckAll.UseVisualStyleBackColor = true;
            this.taskCheckAll.CheckedChanged += new System.EventHandler(this.taskCheckAll_CheckedChanged);
            //
            //taskFolderChooser
            //
            this.taskFolderChooser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskFolderChooser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.taskFolderChooser.BackColor = System.Drawing.Color.Gainsboro;
            this.taskFolderChooser.BackgroundImage = (System.Drawing.Image)resources.GetObject("taskFolderChooser.BackgroundImage");
            this.taskFolderChooser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.taskFolderChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.taskFolderChooser.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.taskFolderChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.taskFolderChooser.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold);
            this.taskFolderChooser.ForeColor = System.Drawing.Color.White;
            this.taskFolderChooser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.taskFolderChooser.Location = new System.Drawing.Point(632, 18);
            this.taskFolderChooser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.taskFolderChooser.Name = "taskFolderChooser";
            this.taskFolderChooser.Size = new System.Drawing.Size(38, 32);
            this.taskFolderChooser.TabIndex = 21;
            this.taskFolderChooser.UseVisualStyleBackColor = false;
            this.taskFolderChooser.Click += new System.EventHandler(this.taskFolderChooser_Click);
            //
            //taskCategoryGrid
            //
            this.taskCategoryGrid.AllowUserToAddRows = false;
            this.taskCategoryGrid.AllowUserToDeleteRows = false;
            this.taskCategoryGrid.AllowUserToResizeColumns = false;
            this.taskCategoryGrid.AllowUserToResizeRows = false;
            this.taskCategoryGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskCategoryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.taskCategoryGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.taskCategoryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.taskCategoryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.DataGridViewCheckBoxColumn1, this.TaskCategoryColumn });
            this.taskCategoryGrid.Location = new System.Drawing.Point(188, 77);
            this.taskCategoryGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.taskCategoryGrid.Name = "taskCategoryGrid";
            this.taskCategoryGrid.RowHeadersVisible = false;
            this.taskCategoryGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.taskCategoryGrid.Size = new System.Drawing.Size(436, 174);
            this.taskCategoryGrid.TabIndex = 20;
            //
            //DataGridViewCheckBoxColumn1
            //
            this.DataGridViewCheckBoxColumn1.FillWeight = 30.45686f;
            this.DataGridViewCheckBoxColumn1.HeaderText = "";
            this.DataGridViewCheckBoxColumn1.Name = "DataGridViewCheckBoxColumn1";
            this.DataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            //TaskCategoryColumn
            //
            this.TaskCategoryColumn.FillWeight = 169.5432f;
            this.TaskCategoryColumn.HeaderText = "Category";
            this.TaskCategoryColumn.Name = "TaskCategoryColumn";
            this.TaskCategoryColumn.ReadOnly = true;
            //
            //taskFolderLbl
            //
            this.taskFolderLbl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskFolderLbl.BackColor = System.Drawing.Color.Transparent;
            this.taskFolderLbl.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.taskFolderLbl.Location = new System.Drawing.Point(10, 25);
            this.taskFolderLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.taskFolderLbl.Name = "taskFolderLbl";
            this.taskFolderLbl.Size = new System.Drawing.Size(135, 32);
            this.taskFolderLbl.TabIndex = 20;
            this.taskFolderLbl.Text = "Task Folder";
            //
            //Label1
            //
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(10, 83);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(169, 20);
            this.Label1.TabIndex = 15;
            this.Label1.Text = "Choose Category";
            //
            //taskAACheckbox
            //
            this.taskAACheckbox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskAACheckbox.BackColor = System.Drawing.Color.Transparent;
            this.taskAACheckbox.Checked = true;
            this.taskAACheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.taskAACheckbox.Location = new System.Drawing.Point(10, 268);
            this.taskAACheckbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.taskAACheckbox.Name = "taskAACheckbox";
            this.taskAACheckbox.Size = new System.Drawing.Size(652, 46);
            this.taskAACheckbox.TabIndex = 13;
            this.taskAACheckbox.Text = "Automatically sync the changes made in outlook tasks to Evdeza CRM.";
            this.taskAACheckbox.UseVisualStyleBackColor = false;
            //
            //taskFolderTxt
            //
            this.taskFolderTxt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.taskFolderTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.taskFolderTxt.Location = new System.Drawing.Point(188, 18);
            this.taskFolderTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.taskFolderTxt.Name = "taskFolderTxt";
            this.taskFolderTxt.ReadOnly = true;
            this.taskFolderTxt.Size = new System.Drawing.Size(436, 28);
            this.taskFolderTxt.TabIndex = 9;
            this.taskFolderTxt.TextChanged += new System.EventHandler(this.taskFolderTxt_TextChanged);
            //
            //settingsTab
            //
            this.settingsTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.settingsTab.Controls.Add(this.ContactTab);
            this.settingsTab.Controls.Add(this.TaskTab);
            this.settingsTab.Controls.Add(this.CalendarTab);
            this.settingsTab.Controls.Add(this.EmailTab);
            this.settingsTab.Controls.Add(this.conflictResGrpTab);
            this.settingsTab.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsTab.Location = new System.Drawing.Point(18, 22);
            this.settingsTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.settingsTab.Multiline = true;
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.Padding = new System.Drawing.Point(11, 3);
            this.settingsTab.SelectedIndex = 0;
            this.settingsTab.Size = new System.Drawing.Size(734, 597);
            this.settingsTab.TabIndex = 19;
            //
            //ContactTab
            //
            this.ContactTab.Controls.Add(this.cnt_ChosseType);
            this.ContactTab.Controls.Add(this.panel9);
            this.ContactTab.Controls.Add(this.cnt_ChooseFldr);
            this.ContactTab.Controls.Add(this.Panel3);
            this.ContactTab.Location = new System.Drawing.Point(4, 32);
            this.ContactTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ContactTab.Name = "ContactTab";
            this.ContactTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ContactTab.Size = new System.Drawing.Size(726, 561);
            this.ContactTab.TabIndex = 5;
            this.ContactTab.Text = "Contacts";
            this.ContactTab.UseVisualStyleBackColor = true;
            //
            //cnt_ChosseType
            //
            this.cnt_ChosseType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cnt_ChosseType.Location = new System.Drawing.Point(18, 415);
            this.cnt_ChosseType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cnt_ChosseType.Name = "cnt_ChosseType";
            this.cnt_ChosseType.Size = new System.Drawing.Size(682, 31);
            this.cnt_ChosseType.TabIndex = 29;
            this.cnt_ChosseType.Text = "Choose the type of Evdeza CRM Contacts to sync with Outlook";
            //
            //panel9
            //
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.myCnts);
            this.panel9.Controls.Add(this.allCnts);
            this.panel9.Location = new System.Drawing.Point(18, 446);
            this.panel9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(682, 90);
            this.panel9.TabIndex = 28;
            //
            //myCnts
            //
            this.myCnts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.myCnts.AutoSize = true;
            this.myCnts.Location = new System.Drawing.Point(10, 49);
            this.myCnts.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.myCnts.Name = "myCnts";
            this.myCnts.Size = new System.Drawing.Size(257, 24);
            this.myCnts.TabIndex = 1;
            this.myCnts.Text = "Contacts owned by me.";
            this.myCnts.UseVisualStyleBackColor = true;
            //
            //allCnts
            //
            this.allCnts.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.allCnts.AutoSize = true;
            this.allCnts.Location = new System.Drawing.Point(10, 11);
            this.allCnts.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.allCnts.Name = "allCnts";
            this.allCnts.Size = new System.Drawing.Size(154, 24);
            this.allCnts.TabIndex = 0;
            this.allCnts.Text = "All Contacts.";
            this.allCnts.UseVisualStyleBackColor = true;
            //
            //cnt_ChooseFldr
            //
            this.cnt_ChooseFldr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cnt_ChooseFldr.Location = new System.Drawing.Point(18, 18);
            this.cnt_ChooseFldr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cnt_ChooseFldr.Name = "cnt_ChooseFldr";
            this.cnt_ChooseFldr.Size = new System.Drawing.Size(682, 50);
            this.cnt_ChooseFldr.TabIndex = 21;
            this.cnt_ChooseFldr.Text = "Choose a folder and one or more categories to sync the Outlook contacts with Evdeza " +
    "CRM.";
            //
            //Panel3
            //
            this.Panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel3.Controls.Add(this.contactCheckAll);
            this.Panel3.Controls.Add(this.contactCategoryGrid);
            this.Panel3.Controls.Add(this.contactFolderLbl);
            this.Panel3.Controls.Add(this.Label3);
            this.Panel3.Controls.Add(this.contactAACheckbox);
            this.Panel3.Controls.Add(this.contactFolderChooser);
            this.Panel3.Controls.Add(this.contactFolderTxt);
            this.Panel3.Location = new System.Drawing.Point(18, 68);
            this.Panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(682, 328);
            this.Panel3.TabIndex = 20;
            //
            //contactCheckAll
            //
            this.contactCheckAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.contactCheckAll.AutoSize = true;
            this.contactCheckAll.Location = new System.Drawing.Point(212, 85);
            this.contactCheckAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactCheckAll.Name = "contactCheckAll";
            this.contactCheckAll.Size = new System.Drawing.Size(22, 21);
            this.contactCheckAll.TabIndex = 26;
            this.contactCheckAll.UseVisualStyleBackColor = true;
            this.contactCheckAll.CheckedChanged += new System.EventHandler(this.contactCheckAll_CheckedChanged);
            //
            //contactCategoryGrid
            //
            this.contactCategoryGrid.AllowUserToAddRows = false;
            this.contactCategoryGrid.AllowUserToDeleteRows = false;
            this.contactCategoryGrid.AllowUserToResizeColumns = false;
            this.contactCategoryGrid.AllowUserToResizeRows = false;
            this.contactCategoryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.contactCategoryGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.contactCategoryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.contactCategoryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.ContactChooseColumn, this.ContactCategoryColumn });
            this.contactCategoryGrid.Location = new System.Drawing.Point(188, 77);
            this.contactCategoryGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactCategoryGrid.Name = "contactCategoryGrid";
            this.contactCategoryGrid.RowHeadersVisible = false;
            this.contactCategoryGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.contactCategoryGrid.Size = new System.Drawing.Size(436, 174);
            this.contactCategoryGrid.TabIndex = 19;
            //
            //ContactChooseColumn
            //
            this.ContactChooseColumn.FillWeight = 30.45685f;
            this.ContactChooseColumn.HeaderText = "";
            this.ContactChooseColumn.Name = "ContactChooseColumn";
            this.ContactChooseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ContactChooseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            //ContactCategoryColumn
            //
            this.ContactCategoryColumn.FillWeight = 169.5432f;
            this.ContactCategoryColumn.HeaderText = "Category";
            this.ContactCategoryColumn.Name = "ContactCategoryColumn";
            this.ContactCategoryColumn.ReadOnly = true;
            //
            //contactFolderLbl
            //
            this.contactFolderLbl.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contactFolderLbl.Location = new System.Drawing.Point(10, 25);
            this.contactFolderLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.contactFolderLbl.Name = "contactFolderLbl";
            this.contactFolderLbl.Size = new System.Drawing.Size(135, 32);
            this.contactFolderLbl.TabIndex = 3;
            this.contactFolderLbl.Text = "Contact Folder";
            //
            //Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(10, 83);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(169, 20);
            this.Label3.TabIndex = 18;
            this.Label3.Text = "Choose Category";
            //
            //EmailTab
            //
            this.EmailTab.AutoScroll = true;
            this.EmailTab.Controls.Add(this.AddmailSettingsLbl);
            this.EmailTab.Controls.Add(this.email_ChooseFldr);
            this.EmailTab.Controls.Add(this.panel7);
            this.EmailTab.Controls.Add(this.Panel4);
            this.EmailTab.Location = new System.Drawing.Point(4, 32);
            this.EmailTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.EmailTab.Name = "EmailTab";
            this.EmailTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.EmailTab.Size = new System.Drawing.Size(726, 561);
            this.EmailTab.TabIndex = 6;
            this.EmailTab.Text = "Emails";
            this.EmailTab.UseVisualStyleBackColor = true;
            //
            //AddmailSettingsLbl
            //
            this.AddmailSettingsLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AddmailSettingsLbl.Location = new System.Drawing.Point(18, 198);
            this.AddmailSettingsLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AddmailSettingsLbl.Name = "AddmailSettingsLbl";
            this.AddmailSettingsLbl.Size = new System.Drawing.Size(682, 50);
            this.AddmailSettingsLbl.TabIndex = 45;
            this.AddmailSettingsLbl.Text = "Additional mail settings for Add Mail";
            //
            //email_ChooseFldr
            //
            this.email_ChooseFldr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.email_ChooseFldr.Location = new System.Drawing.Point(18, 18);
            this.email_ChooseFldr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.email_ChooseFldr.Name = "email_ChooseFldr";
            this.email_ChooseFldr.Size = new System.Drawing.Size(682, 50);
            this.email_ChooseFldr.TabIndex = 34;
            this.email_ChooseFldr.Text = "Automatically add outgoing emails to Evdeza CRM.";
            //
            //panel7
            //
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.CreateRecord);
            this.panel7.Controls.Add(this.CreateCombo);
            this.panel7.Controls.Add(this.Labelcreatea);
            this.panel7.Controls.Add(this.Labelremaining);
            this.panel7.Controls.Add(this.NoLeadLbl);
            this.panel7.Controls.Add(this.NoContactLbl);
            this.panel7.Controls.Add(this.Lead);
            this.panel7.Controls.Add(this.Contact);
            this.panel7.Location = new System.Drawing.Point(18, 248);
            this.panel7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(682, 288);
            this.panel7.TabIndex = 6;
            //
            //CreateRecord
            //
            this.CreateRecord.AutoSize = true;
            this.CreateRecord.Location = new System.Drawing.Point(10, 240);
            this.CreateRecord.Name = "CreateRecord";
            this.CreateRecord.Size = new System.Drawing.Size(22, 21);
            this.CreateRecord.TabIndex = 43;
            this.CreateRecord.UseVisualStyleBackColor = true;
            this.CreateRecord.CheckedChanged += new System.EventHandler(this.CreateRecord_CheckedChanged);
            //
            //CreateCombo
            //
            this.CreateCombo.FormattingEnabled = true;
            this.CreateCombo.Location = new System.Drawing.Point(188, 235);
            this.CreateCombo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CreateCombo.Name = "CreateCombo";
            this.CreateCombo.Size = new System.Drawing.Size(122, 28);
            this.CreateCombo.Sorted = true;
            this.CreateCombo.TabIndex = 40;
            this.CreateCombo.Validating += new System.ComponentModel.CancelEventHandler(this.CreateCombo_Validating);
            //
            //Labelcreatea
            //
            this.Labelcreatea.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Labelcreatea.Location = new System.Drawing.Point(39, 238);
            this.Labelcreatea.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Labelcreatea.Name = "Labelcreatea";
            this.Labelcreatea.Size = new System.Drawing.Size(147, 25);
            this.Labelcreatea.TabIndex = 41;
            this.Labelcreatea.Text = "Create a new";
            //
            //Labelremaining
            //
            this.Labelremaining.AutoSize = true;
            this.Labelremaining.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Labelremaining.Location = new System.Drawing.Point(324, 239);
            this.Labelremaining.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Labelremaining.Name = "Labelremaining";
            this.Labelremaining.Size = new System.Drawing.Size(286, 20);
            this.Labelremaining.TabIndex = 42;
            this.Labelremaining.Text = "and associate the email to it.";
            //
            //NoLeadLbl
            //
            this.NoLeadLbl.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.NoLeadLbl.Location = new System.Drawing.Point(22, 200);
            this.NoLeadLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoLeadLbl.Name = "NoLeadLbl";
            this.NoLeadLbl.Size = new System.Drawing.Size(634, 25);
            this.NoLeadLbl.TabIndex = 39;
            this.NoLeadLbl.Text = "  If there are no matching leads, then";
            //
            //NoContactLbl
            //
            this.NoContactLbl.Location = new System.Drawing.Point(27, 92);
            this.NoContactLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoContactLbl.Name = "NoContactLbl";
            this.NoContactLbl.Size = new System.Drawing.Size(634, 25);
            this.NoContactLbl.TabIndex = 38;
            this.NoContactLbl.Text = " If there are no matching contacts, then";
            //
            //Lead
            //
            this.Lead.Location = new System.Drawing.Point(10, 123);
            this.Lead.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Lead.Name = "Lead";
            this.Lead.Size = new System.Drawing.Size(652, 46);
            this.Lead.TabIndex = 37;
            this.Lead.Text = "Search the recipients email address in leads and associate the sent email to the " +
    "matching lead(s).";
            this.Lead.UseVisualStyleBackColor = true;
            this.Lead.CheckedChanged += new System.EventHandler(this.Lead_CheckedChanged);
            //
            //Contact
            //
            this.Contact.Location = new System.Drawing.Point(10, 18);
            this.Contact.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Contact.Name = "Contact";
            this.Contact.Size = new System.Drawing.Size(652, 46);
            this.Contact.TabIndex = 36;
            this.Contact.Text = "Search the recipients email address in contacts and associate the sent email to t" +
    "he matching contact(s).";
            this.Contact.UseVisualStyleBackColor = true;
            this.Contact.CheckedChanged += new System.EventHandler(this.Contact_CheckedChanged);
            //
            //Panel4
            //
            this.Panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel4.Controls.Add(this.mailFolderChooser);
            this.Panel4.Controls.Add(this.emailFolderLbl);
            this.Panel4.Controls.Add(this.mailFolderTxt);
            this.Panel4.Controls.Add(this.mailAACheckbox);
            this.Panel4.Location = new System.Drawing.Point(18, 68);
            this.Panel4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new System.Drawing.Size(682, 108);
            this.Panel4.TabIndex = 5;
            //
            //mailFolderChooser
            //
            this.mailFolderChooser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mailFolderChooser.BackColor = System.Drawing.Color.Gainsboro;
            this.mailFolderChooser.BackgroundImage = (System.Drawing.Image)resources.GetObject("mailFolderChooser.BackgroundImage");
            this.mailFolderChooser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mailFolderChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mailFolderChooser.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.mailFolderChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mailFolderChooser.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold);
            this.mailFolderChooser.ForeColor = System.Drawing.Color.White;
            this.mailFolderChooser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mailFolderChooser.Location = new System.Drawing.Point(632, 18);
            this.mailFolderChooser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mailFolderChooser.Name = "mailFolderChooser";
            this.mailFolderChooser.Size = new System.Drawing.Size(38, 32);
            this.mailFolderChooser.TabIndex = 34;
            this.mailFolderChooser.UseVisualStyleBackColor = false;
            this.mailFolderChooser.Click += new System.EventHandler(this.mailFolderChooser_Click);
            //
            //mailFolderTxt
            //
            this.mailFolderTxt.BackColor = System.Drawing.SystemColors.Control;
            this.mailFolderTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailFolderTxt.Location = new System.Drawing.Point(188, 18);
            this.mailFolderTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mailFolderTxt.Name = "mailFolderTxt";
            this.mailFolderTxt.Size = new System.Drawing.Size(436, 28);
            this.mailFolderTxt.TabIndex = 29;
            this.mailFolderTxt.TextChanged += new System.EventHandler(this.mailFolderTxt_TextChanged);
            //
            //mailAACheckbox
            //
            this.mailAACheckbox.AutoSize = true;
            this.mailAACheckbox.BackColor = System.Drawing.Color.Transparent;
            this.mailAACheckbox.Checked = true;
            this.mailAACheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mailAACheckbox.Location = new System.Drawing.Point(10, 68);
            this.mailAACheckbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mailAACheckbox.Name = "mailAACheckbox";
            this.mailAACheckbox.Size = new System.Drawing.Size(495, 24);
            this.mailAACheckbox.TabIndex = 18;
            this.mailAACheckbox.Text = "Automatically add outgoing emails to Evdeza CRM";
            this.mailAACheckbox.UseVisualStyleBackColor = false;
            //
            //conflictResGrpTab
            //
            this.conflictResGrpTab.AutoScroll = true;
            this.conflictResGrpTab.Controls.Add(this.Panel8);
            this.conflictResGrpTab.Controls.Add(this.ChooseConflictLbl);
            this.conflictResGrpTab.Location = new System.Drawing.Point(4, 32);
            this.conflictResGrpTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.conflictResGrpTab.Name = "conflictResGrpTab";
            this.conflictResGrpTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.conflictResGrpTab.Size = new System.Drawing.Size(726, 561);
            this.conflictResGrpTab.TabIndex = 7;
            this.conflictResGrpTab.Text = "Conflict Resolution";
            this.conflictResGrpTab.UseVisualStyleBackColor = true;
            //
            //Panel8
            //
            this.Panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel8.Controls.Add(this.CheckBox3);
            this.Panel8.Controls.Add(this.Radio2);
            this.Panel8.Controls.Add(this.Radio3);
            this.Panel8.Controls.Add(this.Radio1);
            this.Panel8.Location = new System.Drawing.Point(18, 68);
            this.Panel8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Panel8.Name = "Panel8";
            this.Panel8.Size = new System.Drawing.Size(682, 213);
            this.Panel8.TabIndex = 10;
            //
            //CheckBox3
            //
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox3.Location = new System.Drawing.Point(24, 260);
            this.CheckBox3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Size = new System.Drawing.Size(333, 24);
            this.CheckBox3.TabIndex = 4;
            this.CheckBox3.Text = "Show conflict resolution dialog";
            this.CheckBox3.UseVisualStyleBackColor = true;
            this.CheckBox3.Visible = false;
            //
            //Radio2
            //
            this.Radio2.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radio2.Location = new System.Drawing.Point(10, 86);
            this.Radio2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Radio2.Name = "Radio2";
            this.Radio2.Size = new System.Drawing.Size(633, 32);
            this.Radio2.TabIndex = 3;
            this.Radio2.Text = "Let Outlook win";
            this.Radio2.UseVisualStyleBackColor = true;
            //
            //Radio3
            //
            this.Radio3.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radio3.Location = new System.Drawing.Point(10, 142);
            this.Radio3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Radio3.Name = "Radio3";
            this.Radio3.Size = new System.Drawing.Size(633, 32);
            this.Radio3.TabIndex = 2;
            this.Radio3.Text = "Let Evdeza CRM win";
            this.Radio3.UseVisualStyleBackColor = true;
            //
            //Radio1
            //
            this.Radio1.Checked = true;
            this.Radio1.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radio1.Location = new System.Drawing.Point(10, 31);
            this.Radio1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Radio1.Name = "Radio1";
            this.Radio1.Size = new System.Drawing.Size(633, 32);
            this.Radio1.TabIndex = 1;
            this.Radio1.TabStop = true;
            this.Radio1.Text = "A pop-up alert will help me decide";
            this.Radio1.UseVisualStyleBackColor = true;
            //
            //ChooseConflictLbl
            //
            this.ChooseConflictLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ChooseConflictLbl.Location = new System.Drawing.Point(18, 18);
            this.ChooseConflictLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ChooseConflictLbl.Name = "ChooseConflictLbl";
            this.ChooseConflictLbl.Size = new System.Drawing.Size(682, 50);
            this.ChooseConflictLbl.TabIndex = 9;
            this.ChooseConflictLbl.Text = "If there are duplicates found while syncing the Outlook records with Evdeza CRM, th" +
    "en:";
            //
            //cancelButton
            //
            this.cancelButton.BackColor = System.Drawing.Color.DarkGray;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cancelButton.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.ForeColor = System.Drawing.Color.Transparent;
            this.cancelButton.Location = new System.Drawing.Point(448, 612);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(138, 42);
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            //ToolTip1
            //
            this.ToolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTip1.ToolTipTitle = "Evdeza CRM";
            //
            //SettingsForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 666);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.settingsTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendarCategoryGrid)).EndInit();
            this.CalendarTab.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.TaskTab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Panel6.ResumeLayout(false);
            this.Panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskCategoryGrid)).EndInit();
            this.settingsTab.ResumeLayout(false);
            this.ContactTab.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contactCategoryGrid)).EndInit();
            this.EmailTab.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.Panel4.ResumeLayout(false);
            this.Panel4.PerformLayout();
            this.conflictResGrpTab.ResumeLayout(false);
            this.Panel8.ResumeLayout(false);
            this.Panel8.PerformLayout();
            this.ResumeLayout(false);
        }
        internal System.Windows.Forms.CheckBox calendarCheckAll;
        internal System.Windows.Forms.Label emailFolderLbl;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.Label calendarFolderLbl;
        internal System.Windows.Forms.DataGridView calendarCategoryGrid;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.CheckBox calendarAACheckbox;
        internal System.Windows.Forms.TextBox calendarFolderTxt;
        internal System.Windows.Forms.Button calendarFolderChooser;
        internal System.Windows.Forms.TabPage CalendarTab;
        internal System.Windows.Forms.Label event_ChooseFldr;
        internal System.Windows.Forms.CheckBox contactAACheckbox;
        internal System.Windows.Forms.Button contactFolderChooser;
        internal System.Windows.Forms.TextBox contactFolderTxt;
        internal System.Windows.Forms.Button saveButton;
        internal System.Windows.Forms.TabPage TaskTab;
        /// <summary>
        /// The order of its pages sets the indices that the constructor uses to pick the starting
        /// tab.
        /// </summary>
        internal System.Windows.Forms.TabControl settingsTab;
        internal System.Windows.Forms.TabPage ContactTab;
        internal System.Windows.Forms.Label cnt_ChooseFldr;
        internal System.Windows.Forms.Panel Panel3;
        internal System.Windows.Forms.CheckBox contactCheckAll;
        internal System.Windows.Forms.DataGridView contactCategoryGrid;
        internal System.Windows.Forms.Label contactFolderLbl;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TabPage EmailTab;
        internal System.Windows.Forms.Panel Panel4;
        internal System.Windows.Forms.TextBox mailFolderTxt;
        internal System.Windows.Forms.TabPage conflictResGrpTab;
        internal System.Windows.Forms.Button cancelButton;
        internal System.Windows.Forms.ToolTip ToolTip1;
        /// <summary>
        /// The designer starts it checked, as it does the other auto-sync boxes. The folder
        /// TextChanged handlers can only check and enable these boxes, never clear them.
        /// </summary>
        internal System.Windows.Forms.CheckBox mailAACheckbox;
        private System.Windows.Forms.Panel panel7;
        internal System.Windows.Forms.Label Labelcreatea;
        /// <summary>
        /// Sorted is set to true in InitializeComponent, and SetCreateATCombo relies on this to
        /// keep the empty entry at index 0. Validating replaces typed text that is not in the list.
        /// </summary>
        internal System.Windows.Forms.ComboBox CreateCombo;
        internal System.Windows.Forms.Label Labelremaining;
        internal System.Windows.Forms.Label NoLeadLbl;
        internal System.Windows.Forms.Label NoContactLbl;
        /// <summary>
        /// Its Name, "Lead", is the key that SetCreateATCombo looks up in
        /// Constant_LocalLangMapping. Renaming the control changes that lookup, and the same holds
        /// for Contact.
        /// </summary>
        internal System.Windows.Forms.CheckBox Lead;
        internal System.Windows.Forms.CheckBox Contact;
        internal System.Windows.Forms.Button mailFolderChooser;
        internal System.Windows.Forms.Label task_ChooseFldr;
        internal System.Windows.Forms.Panel Panel6;
        internal System.Windows.Forms.CheckBox taskCheckAll;
        internal System.Windows.Forms.Button taskFolderChooser;
        internal System.Windows.Forms.DataGridView taskCategoryGrid;
        internal System.Windows.Forms.Label taskFolderLbl;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.CheckBox taskAACheckbox;
        internal System.Windows.Forms.TextBox taskFolderTxt;
        internal System.Windows.Forms.Label task_ChosseType;
        internal System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The "mine" and "all" radios for tasks sit alone in panel1, so they form their own
        /// exclusive group apart from the contact and event pairs.
        /// </summary>
        private System.Windows.Forms.RadioButton myTasks;
        private System.Windows.Forms.RadioButton allTasks;
        internal System.Windows.Forms.Label cnt_ChosseType;
        internal System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RadioButton myCnts;
        private System.Windows.Forms.RadioButton allCnts;
        internal System.Windows.Forms.Label event_ChosseType;
        internal System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton myEvents;
        private System.Windows.Forms.RadioButton allEvents;
        internal System.Windows.Forms.Label AddmailSettingsLbl;
        internal System.Windows.Forms.Label email_ChooseFldr;
        internal System.Windows.Forms.Panel Panel8;
        /// <summary>
        /// Created hidden, with no event handler attached in this form.
        /// </summary>
        internal System.Windows.Forms.CheckBox CheckBox3;
        internal System.Windows.Forms.RadioButton Radio2;
        internal System.Windows.Forms.RadioButton Radio3;
        /// <summary>
        /// Checked in the designer, so Radio1 is the selection until Load applies the stored index.
        /// </summary>
        internal System.Windows.Forms.RadioButton Radio1;
        internal System.Windows.Forms.Label ChooseConflictLbl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventCategoryColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaskCategoryColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ContactChooseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactCategoryColumn;
        /// <summary>
        /// Unchecked by default, and its CheckedChanged handler sets CreateCombo.Enabled. The mail
        /// handler receives it as its last control.
        /// </summary>
        private System.Windows.Forms.CheckBox CreateRecord;
    }
}
