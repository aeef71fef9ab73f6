// Filing mails and cases, Send and Add, auto-filing, Send Log and the sales-inbox pane,
// from their buttons and events against the stand-ins.
using System.Linq;
using System.Windows.Forms;
using AlbeVik;
using AlbeVik.Properties;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The "host" collection keeps these tests from running in parallel with the others in it, as
    /// they all drive the add-in's static state such as Synchroniser, AFolders and
    /// AddInLoader.appConf.
    /// </summary>
    [Collection("host")]
    public class MailTests
    {
        /// <summary>
        /// Scans one of the session's default folders for the first mail whose subject matches
        /// exactly; First throws when none matches, so a mail that never arrived fails the test at
        /// this call rather than at a later assert.
        /// </summary>
        static MailItem Mail(TestEnv env, OlDefaultFolders folder, string subject)
        {
            return env.App.Session.GetDefaultFolder(folder).Items.Cast<object>().OfType<MailItem>().First(m => m.Subject == subject);
        }

        /// <summary>The CRM's sales-inbox page for an address: its records with their mails and cases.</summary>
        static string Inbox(string email)
        {
            // Builds an https address from the configured sales-inbox host with the email as the
            // only query value, and returns whatever body urlAccess yields, so the asserts below
            // are plain text searches in that page.
            return new EvdezaCRMHandler().urlAccess("https://" + AFolders.EvdezaCRMSalesInboxUrl + "?email=" + email);
        }

        /// <summary>
        /// Fills the resource message's placeholder with the product name, giving the exact text
        /// the add-in puts in its message box, which the asserts then look for with Contains.
        /// </summary>
        static string Told(string text) { return string.Format(text, UrlConstantClass.productName); }

        /// <summary>
        /// Starts a host that is signed in past the licence check and selects the inbox mail "Quote
        /// request" in the active explorer; the ribbon's mail commands and the sales-inbox pane act
        /// on this selection.
        /// </summary>
        static TestEnv WithSelectedMail()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            env.App.ActiveExplorer().Select(Mail(env, OlDefaultFolders.olFolderInbox, "Quote request"));
            return env;
        }

        [Fact]
        public void Add_Email_files_the_selected_mail_with_the_matching_contact_and_its_attachment()
        {
            TestEnv env = WithSelectedMail();
            // Dialogs.Run returns the texts of the message boxes shown while the click runs; Add
            // Email opens no form of its own here.
            var seen = Dialogs.Run(() => env.Ribbon1.AddEmail.PerformClick());
            Assert.Contains(seen, s => s.Contains(Told(Resources.MsgBox_MailAdded)));
            // The category marks the mail inside Outlook as filed, apart from the CRM record that
            // the page checks below.
            Assert.Contains(UrlConstantClass.addedToEvdeza, Mail(env, OlDefaultFolders.olFolderInbox, "Quote request").Categories);
            string page = Inbox("john.smith@acme.example");
            Assert.Contains("Mail: Quote request", page);
            // The attachment name holds an ampersand and a plus, so the page is searched for the
            // HTML-encoded form, where only the ampersand changes ("R&amp;D notes+v2.txt").
            Assert.Contains(System.Net.WebUtility.HtmlEncode("R&D notes+v2.txt"), page);
        }

        [Fact]
        public void Search_and_Add_refuses_an_empty_value_and_files_with_the_ticked_contact()
        {
            TestEnv env = WithSelectedMail();
            string[] found = null;
            // The handler drives the search form in order: a value of one space must be refused
            // with a message, then a search for the domain part must list both contacts of that
            // domain before one is ticked.
            var seen = Dialogs.Run(() => env.Ribbon1.SearchAndAdd.PerformClick(), f =>
            {
                TextBox value = Dialogs.Find<TextBox>(f, "value_TB");
                value.Text = " ";
                Dialogs.Find<Button>(f, "searchButton").PerformClick();
                value.Text = "acme.example";
                Dialogs.Find<Button>(f, "searchButton").PerformClick();
                DataGridView grid = Dialogs.Find<DataGridView>(f, "SearchListView");
                // The rows are read by the full-name column's resource key and copied into an
                // array, so the check below does not depend on the grid after the form closes.
                found = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[Resources.ContactsField_fullname].Value).ToArray();
                // Column 0 is the tick box; only one contact is ticked, so the mail is filed
                // against that contact and not the sender matched by address.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[Resources.ContactsField_fullname].Value == "Maria Lopez").Cells[0].Value = true;
                Dialogs.Find<Button>(f, "add_button").PerformClick();
            });
            Assert.Contains(seen, s => s.Contains(Resources.MsgBox_EnterSearachvalue));
            Assert.Contains("Maria Lopez", found);
            Assert.Contains("John Smith", found);
            Assert.Contains(seen, s => s.Contains(Told(Resources.MsgBox_MailAdded)));
            // The mail shows on the ticked contact's page, which proves the tick, not the sender,
            // chose the record.
            Assert.Contains("Mail: Quote request", Inbox("maria.lopez@acme.example"));
        }

        [Fact]
        public void Add_Case_creates_a_case_for_the_ticked_contact()
        {
            TestEnv env = WithSelectedMail();
            // No value is typed before the search, so the form's starting value drives it; the
            // first row is ticked and the attach box set before Add.
            var seen = Dialogs.Run(() => env.Ribbon1.AddCase.PerformClick(), f =>
            {
                Dialogs.Find<Button>(f, "searchButton").PerformClick();
                Dialogs.Find<DataGridView>(f, "SearchListView").Rows[0].Cells[0].Value = true;
                Dialogs.Find<CheckBox>(f, "attachCheckBox").Checked = true;
                Dialogs.Find<Button>(f, "add_button").PerformClick();
            });
            Assert.Contains(seen, s => s.Contains(Told(Resources.MsgBox_CaseAdded)));
            // The case takes its title from the mail's subject and is shown as closed on the
            // contact's page.
            Assert.Contains("Case: Quote request (Closed)", Inbox("john.smith@acme.example"));
        }

        [Fact]
        public void Send_and_Add_files_and_sends_the_draft()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            // OpenNewMail returns the compose inspector; its CurrentItem is the draft that Send
            // and Add must file and send.
            MailItem draft = env.App.OpenNewMail().CurrentItem;
            draft.To = "keiko.tanaka@globex.example";
            draft.Subject = "Pilot dates";
            draft.Body = "Shall we start the pilot in May?";
            // With Potentials and none ticked the add is refused; cancelling then sends nothing.
            bool formResult = true;
            // FormResult is read inside the handler while the form object is at hand; after Cancel
            // it must be false and the draft must stay unsent.
            Dialogs.Run(() => env.Ribbon2.SendAndAdd.PerformClick(), f =>
            {
                Dialogs.Find<ComboBox>(f, "module_CB").SelectedItem = Resources.ModuleName_Potentials;
                Dialogs.Press(f, Resources.searchAndAdd_SendAddButton);
                Dialogs.Find<ComboBox>(f, "module_CB").SelectedItem = Resources.ModuleName_Contacts;
                Dialogs.Press(f, Resources.Common_Cancel);
                formResult = ((AlbeVik.Forms.SearchAndAdd)f).FormResult;
            });
            Assert.False(formResult);
            Assert.False(draft.Sent);
            // The second click presses Send and Add at once, with the form's starting module and
            // no change, which must both file the mail and send it.
            var seen = Dialogs.Run(() => env.Ribbon2.SendAndAdd.PerformClick(), f => Dialogs.Press(f, Resources.searchAndAdd_SendAddButton));
            Assert.Contains(seen, s => s.Contains(Told(Resources.MsgBox_MailAdded)));
            Assert.True(draft.Sent);
            // Assert.Same shows the entry found in Sent Items is the very draft object, not
            // another item with the same subject.
            Assert.Same(draft, Mail(env, OlDefaultFolders.olFolderSentMail, "Pilot dates"));
            Assert.Contains("Mail: Pilot dates", Inbox("keiko.tanaka@globex.example"));

            // The compose window's command bar (Outlook without the ribbon) takes the same way.
            Inspector inspector = env.App.OpenNewMail();
            MailItem second = inspector.CurrentItem;
            second.To = "keiko.tanaka@globex.example";
            second.Subject = "Pilot budget";
            // Single at both levels: the compose window must hold exactly one bar of that name
            // with exactly one button on it, or this line fails.
            CommandBarButton button = inspector.CommandBars.Cast<CommandBar>().Single(b => b.Name == "EvdezaCRMMenuBar").Controls.Cast<CommandBarButton>().Single();
            Dialogs.Run(() => button.PerformClick(), f => Dialogs.Press(f, Resources.searchAndAdd_SendAddButton));
            Assert.True(second.Sent);
            // Here the category is checked as literal text rather than through
            // UrlConstantClass.addedToEvdeza.
            Assert.Equal("Added To Evdeza", second.Categories);
            Assert.Contains("Mail: Pilot budget", Inbox("keiko.tanaka@globex.example"));
        }

        [Fact]
        public void A_sent_mail_is_filed_when_mail_auto_add_is_on()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            // The mail handler is looked up by Constants.Mail and cast; auto-filing is set on this
            // instance.
            MailHandler handler = (MailHandler)Synchroniser.OLhandler(Constants.Mail);
            // The Sent Items EntryID is stored under "emailfldr" before AutoAddStatus and
            // getFolder run, and the test relies on that order for Sent Items to be the watched
            // folder.
            Synchroniser.Zohoconf.AddChild("", "emailfldr", env.App.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).EntryID);
            handler.AutoAddStatus = true;
            handler.getFolder();
            MailItem mail = env.App.CreateItem(OlItemType.olMailItem);
            mail.To = "peter.novak@initech.example";
            mail.Subject = "Contract renewal";
            mail.Body = "The contract is attached.";
            var seen = Dialogs.Run(() => mail.Send());
            // No message box at all: auto-filing works quietly on send, unlike the ribbon
            // commands.
            Assert.Empty(seen);
            Assert.Contains("Mail: Contract renewal", Inbox("peter.novak@initech.example"));
            Assert.Contains(UrlConstantClass.addedToEvdeza, Mail(env, OlDefaultFolders.olFolderSentMail, "Contract renewal").Categories);
        }

        [Fact]
        public void Send_Log_sends_the_logs_to_support()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            // The form's subject, message and Send button are found by control name; the text
            // typed becomes the log mail.
            var seen = Dialogs.Run(() => env.Ribbon1.SendLog.PerformClick(), f =>
            {
                Dialogs.Find<TextBox>(f, "SubjectText").Text = "Sync stops";
                Dialogs.Find<TextBox>(f, "MessageText").Text = "The contact sync stops halfway.";
                Dialogs.Find<Button>(f, "SendButton").PerformClick();
            });
            Assert.Contains(seen, s => s.Contains(Resources.MsgBox_LogSent));
            // The log goes out as a normal mail, found in Sent Items by the subject typed in the
            // form.
            MailItem log = Mail(env, OlDefaultFolders.olFolderSentMail, "Sync stops");
            Assert.Equal("The contact sync stops halfway.", log.Body);
            // Exactly two attachments are expected on the log mail.
            Assert.Equal(2, log.Attachments.Count);
        }

        [Fact]
        public void The_sales_inbox_pane_shows_the_selected_mail_and_hides_when_disabled()
        {
            TestEnv env = WithSelectedMail();
            // Single: exactly one custom task pane must be registered, and selecting the mail must
            // already have made it visible.
            Microsoft.Office.Tools.CustomTaskPane pane = env.AddIn.CustomTaskPanes.Cast<Microsoft.Office.Tools.CustomTaskPane>().Single();
            Assert.True(pane.Visible);
            // Takes the one text box among all controls in the pane and trims each line, so "\r\n"
            // endings and padding do not break the exact Contains checks.
            string[] lines = Dialogs.All(pane.Control).OfType<TextBox>().Single().Text.Split('\n').Select(l => l.Trim()).ToArray();
            Assert.Contains("john.smith@acme.example", lines);
            Assert.Contains("Contact: John Smith", lines);
            // The click turns EnableSaleInbox off and hides the pane at once, without a new
            // selection.
            env.Ribbon1.disable_Cb.PerformClick();
            Assert.False(AFolders.EnableSaleInbox);
            Assert.False(pane.Visible);
        }
    }
}
