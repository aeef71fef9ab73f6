/*
 * A subject-and-message dialog that passes the trimmed subject and the untrimmed message to
 * MailHandler.sendLog_supportTicket and then closes. Cancel and the Escape key close it without
 * sending.
 */
using System;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// Sends the logs to support with a subject and a message.
    /// </summary>
    public class sendLog : Form
    {
        internal TextBox SubjectText;
        internal TextBox MessageText;
        internal Button SendButton;
        internal Button CancelButton1;

        public sendLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MailHandler sends the mail with both logs attached and tells the user.
        /// </summary>
        private void SendButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // The form shows the wait cursor until this call returns, then closes whatever the
            // outcome.
            MailHandler.sendLog_supportTicket(SubjectText.Text.Trim(), MessageText.Text);
            Cursor = Cursors.Default;
            Close();
        }

        private void InitializeComponent()
        {
            Label subjectLabel = new Label { Text = Properties.Resources.TasksField_subject, Left = 12, Top = 15, Width = 90 };
            Label messageLabel = new Label { Text = Properties.Resources.ContactsField_description, Left = 12, Top = 45, Width = 90 };
            SubjectText = new TextBox { Name = "SubjectText", Left = 105, Top = 12, Width = 300 };
            MessageText = new TextBox { Name = "MessageText", Left = 105, Top = 42, Width = 300, Height = 150, Multiline = true, ScrollBars = ScrollBars.Vertical };
            SendButton = new Button { Name = "SendButton", Text = Properties.Resources.Menu_sendlog, Left = 195, Top = 205, Width = 100 };
            CancelButton1 = new Button { Name = "CancelButton1", Text = Properties.Resources.Common_Cancel, Left = 305, Top = 205, Width = 100 };
            SendButton.Click += SendButton_Click;
            CancelButton1.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { subjectLabel, messageLabel, SubjectText, MessageText, SendButton, CancelButton1 });
            CancelButton = CancelButton1;
            ClientSize = new System.Drawing.Size(420, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Properties.Resources.favicon;
            Text = string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName) + " - " + Properties.Resources.Menu_sendlog;
        }
    }
}
