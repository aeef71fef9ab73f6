// Sign in, the setup behind the licence check, sign out and Settings.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlbeVik;
using AlbeVik.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the "host" collection, so sign-in state set here never overlaps a running test of the
    /// other classes.
    /// </summary>
    [Collection("host")]
    public class SignInTests
    {
        /// <summary>
        /// Loads the signed-in user's file at AFolders.EvdezaConf into a new XMLDoc on each call,
        /// so each assert sees what is on disk at that moment.
        /// </summary>
        static XMLDoc UserConf()
        {
            XMLDoc conf = new XMLDoc();
            conf.CreateRLoadXMLDoc("", AFolders.EvdezaConf);
            return conf;
        }

        [Fact]
        public void Sign_In_is_refused_by_the_licence_check_and_stays_signed_out()
        {
            // Without SignInBehindCheck the add-in starts signed out and the real sign-in path is
            // taken.
            TestEnv env = TestEnv.Start();
            Dialogs.Run(() => env.Ribbon1.SignIn.PerformClick(), f =>
            {
                Dialogs.Find<TextBox>(f, "EmailText").Text = TestEnv.User;
                Dialogs.Find<TextBox>(f, "PasswordText").Text = TestEnv.Password;
                // Correct credentials are entered, yet the licence check refuses, so the asserts
                // below expect the signed-out ribbon.
                Dialogs.Find<Button>(f, "SignInButton").PerformClick();
            });
            Assert.False(EvdezaCRMHandler.isSignedIn());
            Assert.True(env.Ribbon1.SignIn.Enabled);
            Assert.False(env.Ribbon1.SyncContacts.Enabled);
            // A refused sign-in records no last user in the application config.
            Assert.Equal("", AddInLoader.appConf.GetValue("//lastuser"));
        }

        [Fact]
        public void Sign_In_with_an_empty_password_is_told_and_sends_nothing()
        {
            TestEnv env = TestEnv.Start();
            var seen = Dialogs.Run(() => env.Ribbon1.SignIn.PerformClick(), f =>
            {
                Dialogs.Find<TextBox>(f, "EmailText").Text = TestEnv.User;
                // The password box is left empty; after the click the handler closes the form
                // itself so that Run can return.
                Dialogs.Find<Button>(f, "SignInButton").PerformClick();
                f.Close();
            });
            Assert.Contains(seen, s => s.Contains(AlbeVik.Properties.Resources.MsgBox_EnterLoginDetails));
            // AuthToken may be null or empty; "?? ''" treats both alike, meaning no token was
            // obtained.
            Assert.Equal("", new EvdezaCRMHandler().AuthToken ?? "");
        }

        [Fact]
        public void Setup_behind_the_check_enables_the_ribbon_and_the_next_start_reuses_the_login()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            Assert.True(env.Ribbon1.SyncContacts.Enabled && env.Ribbon1.SignOut.Enabled && env.Ribbon2.SendAndAdd.Enabled);
            Assert.False(env.Ribbon1.SignIn.Enabled);
            // The user's config keeps a non-empty token under logindtls, which the next start
            // reuses.
            Assert.NotEqual("", UserConf().GetValue("//logindtls/authtoken"));
            // The last user is stored in the application config as the identifier the setup gives.
            Assert.Equal("2000001", AddInLoader.appConf.GetValue("//lastuser"));
            // The mail handler is registered only once signed in; the sync and mail tests fetch it
            // this way.
            Assert.NotNull(Synchroniser.OLhandler(Constants.Mail));

            // The next start finds the saved login and runs the licence check with it; the
            // stand-in refuses, so the login is dropped and the ribbon is signed out.
            env = TestEnv.Start(fresh: false);
            // After the refused check on start, the stored token is emptied, not only ignored.
            Assert.Equal("", UserConf().GetValue("//logindtls/authtoken"));
            Assert.True(env.Ribbon1.SignIn.Enabled);
            Assert.False(env.Ribbon1.AddEmail.Enabled);
        }

        [Fact]
        public void Sign_Out_deletes_the_login_and_disables_the_ribbon()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            var seen = Dialogs.Run(() => env.Ribbon1.SignOut.PerformClick());
            Assert.Contains(seen, s => s.Contains(string.Format(AlbeVik.Properties.Resources.MsgBox_Loggedout, UrlConstantClass.productName)));
            // The whole logindtls node is removed from the user's config, not just its token
            // emptied.
            Assert.Null(UserConf().GetNode("//logindtls"));
            Assert.False(EvdezaCRMHandler.isSignedIn());
            Assert.True(env.Ribbon1.SignIn.Enabled);
            // Either Settings or Send and Add still enabled fails this check.
            Assert.False(env.Ribbon1.Settings.Enabled || env.Ribbon2.SendAndAdd.Enabled);
        }

        [Fact]
        public void Settings_saves_folder_categories_auto_sync_and_conflict_choice_and_Cancel_keeps_them()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            var ns = env.App.GetNamespace("MAPI");
            var contacts = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
            var inbox = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
            var picks = new System.Collections.Generic.Queue<Microsoft.Office.Interop.Outlook.MAPIFolder>(new[] { inbox, contacts });
            // The folder picker answers from the queue: the first pick returns the inbox, the
            // second the contacts folder; a third pick would throw on the empty queue.
            ns.FolderPicker = () => picks.Dequeue();
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                Dialogs.Find<Button>(f, "contactFolderChooser").PerformClick();  // a mail folder: refused
                Assert.Equal("", Dialogs.Find<TextBox>(f, "contactFolderTxt").Text);
                // The second pick returns the contacts folder, which is accepted into the text
                // box.
                Dialogs.Find<Button>(f, "contactFolderChooser").PerformClick();
                Dialogs.Find<CheckBox>(f, "contactAACheckbox").Checked = false;
                Dialogs.Find<RadioButton>(f, "Radio3").Checked = true;
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            }, info => info.Close());
            XMLDoc conf = UserConf();
            Assert.Equal(contacts.EntryID, conf.GetValue("//cntsfldr"));
            // Unticking the contacts auto-add box is stored as "NO".
            Assert.Equal("NO", conf.GetValue("//addcontact"));
            // Radio3 is stored as the value "2" under ntfyconflict.
            Assert.Equal("2", conf.GetValue("//ntfyconflict"));
            Assert.NotEqual("", conf.GetValue("//ContactCategory"));
            // Saving sets the contacts handler's sync folder at once, without a restart.
            Assert.False(Synchroniser.OLhandler(Constants.contactModule).syncFolderIsNull());

            // With neither mail search ticked the record combo is empty; leaving it is no error.
            MailHandler mail = (MailHandler)Synchroniser.OLhandler(Constants.Mail);
            mail.SearchLead = mail.SearchContact = false;
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                // OnValidating is protected, so it is called by reflection to run the combo's
                // Validating handlers without moving focus; with no search ticked the combo is
                // empty and this must not throw.
                typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(Dialogs.Find<ComboBox>(f, "CreateCombo"), new object[] { new System.ComponentModel.CancelEventArgs() });
                Dialogs.Find<RadioButton>(f, "Radio1").Checked = true;
                // Cancel discards Radio1, so the stored conflict choice stays "2".
                Dialogs.Find<Button>(f, "cancelButton").PerformClick();
            });
            Assert.Equal("2", UserConf().GetValue("//ntfyconflict"));
        }
    }
}
