/*
 * A fixed sign-in dialog that passes the entered address and password to Synchroniser.signInCRM.
 * Its two links open the help pages for other credentials and for two-factor sign-in through
 * Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace AlbeVik.Forms
{
    /// <summary>
    /// Sign-in dialog: e-mail and password, signed in through Synchroniser.
    /// </summary>
    public class LoginForm : Form
    {
        internal TextBox EmailText;
        internal TextBox PasswordText;
        internal Button SignInButton;
        internal LinkLabel OtherCredentialsLink;
        internal LinkLabel TwoFactorLink;

        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty e-mail or password is told to the user and nothing is sent. The form closes
        /// once the sign-in is done, whether the licence check passed or not.
        /// </summary>
        private void SignInButton_Click(object sender, EventArgs e)
        {
            // The address is trimmed before the check and before sending, but the password is used
            // exactly as typed, so any spaces in it count.
            if (EmailText.Text.Trim() == "" || PasswordText.Text == "")
            {
                MessageBox.Show(Properties.Resources.MsgBox_EnterLoginDetails, string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The wait cursor covers this call, and the form does not respond until it returns.
            new Synchroniser().signInCRM(EmailText.Text.Trim(), PasswordText.Text);
            Cursor = Cursors.Default;
            Close();
        }

        private void InitializeComponent()
        {
            Label emailLabel = new Label { Text = Properties.Resources.ContactsField_emailaddress, Left = 12, Top = 15, Width = 90 };
            Label passwordLabel = new Label { Text = Properties.Resources.Login_Password, Left = 12, Top = 45, Width = 90 };
            EmailText = new TextBox { Name = "EmailText", Left = 105, Top = 12, Width = 220 };
            PasswordText = new TextBox { Name = "PasswordText", Left = 105, Top = 42, Width = 220, UseSystemPasswordChar = true };
            SignInButton = new Button { Name = "SignInButton", Text = Properties.Resources.Menu_signin, Left = 225, Top = 75, Width = 100 };
            OtherCredentialsLink = new LinkLabel { Text = Properties.Resources.Login_OtherCredentials, Left = 12, Top = 110, Width = 313 };
            TwoFactorLink = new LinkLabel { Text = Properties.Resources.Login_TwoFactor, Left = 12, Top = 132, Width = 313 };
            SignInButton.Click += SignInButton_Click;
            OtherCredentialsLink.LinkClicked += (s, e) => Process.Start(UrlConstantClass.Url_otherCredtentialLoginURL);
            TwoFactorLink.LinkClicked += (s, e) => Process.Start(UrlConstantClass.Url_twoFactorAuthHelpURL);
            Controls.AddRange(new Control[] { emailLabel, passwordLabel, EmailText, PasswordText, SignInButton, OtherCredentialsLink, TwoFactorLink });
            AcceptButton = SignInButton;
            ClientSize = new System.Drawing.Size(340, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Properties.Resources.favicon;
            Text = string.Format(Properties.Resources.MsgBox1_Title, UrlConstantClass.productName) + " - " + Properties.Resources.Menu_signin;
        }
    }
}
