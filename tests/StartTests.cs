// The add-in's start, its command-bar menu and Outlook's quit.
using System.IO;
using System.Linq;
using AlbeVik;
using AlbeVik.Forms;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the "host" collection with the other test classes, so starts and quits never overlap.
    /// </summary>
    [Collection("host")]
    public class StartTests
    {
        [Fact]
        public void Start_on_a_fresh_folder_creates_AppConf_and_a_signed_out_ribbon()
        {
            // defaults: true starts from a fresh folder, so the add-in must write AppConf itself.
            TestEnv env = TestEnv.Start(defaults: true);
            XMLDoc conf = new XMLDoc();
            // The load is expected to return 1 for the AppConf file the start just wrote, and its
            // URLs must equal UrlConstantClass's.
            Assert.Equal(1, conf.CreateRLoadXMLDoc("", AFolders.AppConf));
            Assert.Equal(UrlConstantClass.crmurl, conf.GetValue("//crmurl"));
            Assert.Equal(UrlConstantClass.iamurl, conf.GetValue("//iamurl"));
            Assert.Contains("Evdeza CRM", env.Ribbon1.Evdeza.Label);
            Assert.True(env.Ribbon1.SignIn.Enabled);
            // All nine commands that need a login are disabled before sign-in.
            Assert.All(new[] { env.Ribbon1.SignOut, env.Ribbon1.SyncContacts, env.Ribbon1.SyncTasks, env.Ribbon1.SyncCalendar, env.Ribbon1.Settings,
                env.Ribbon1.SendLog, env.Ribbon1.AddEmail, env.Ribbon1.AddCase, env.Ribbon1.SearchAndAdd }, b => Assert.False(b.Enabled));
            Assert.False(env.Ribbon2.SendAndAdd.Enabled);
            // FirstOrDefault yields null when no bar has that name, so the menu bar must be absent
            // with this start.
            Assert.Null(env.App.ActiveExplorer().CommandBars.Cast<CommandBar>().FirstOrDefault(b => b.Name == "EvdezaCRMMenuBar"));
        }

        [Fact]
        public void Old_Outlook_gets_the_menu_and_its_Sign_In_opens_the_login_form()
        {
            // Started with this version string, the add-in builds its command-bar menu on the
            // explorer.
            TestEnv env = TestEnv.Start("12.0.0.0");
            CommandBar bar = env.App.ActiveExplorer().CommandBars.Cast<CommandBar>().Single(b => b.Name == "EvdezaCRMMenuBar");
            // Office command-bar controls are indexed from 1, so this is the bar's first control,
            // the popup that holds the buttons.
            CommandBarPopup popup = (CommandBarPopup)bar.Controls[1];
            var buttons = popup.Controls.Cast<CommandBarButton>().ToList();
            // The buttons' Tags must come in exactly this order; list index 0 is Sign In, which
            // the click below relies on.
            Assert.Equal(new[] { "SignIn", "SignOut", "SyncContacts", "SyncTasks", "SyncCalendar", "AddEmail", "SearchAndAdd", "AddCase", "Settings", "SendLog", "Help", "About", "SelectLang" },
                buttons.Select(b => b.Tag));
            System.Type opened = null;
            // The handler records the type of the form that opens and closes it so Run returns.
            Dialogs.Run(() => buttons[0].PerformClick(), f => { opened = f.GetType(); f.Close(); });
            Assert.Equal(typeof(LoginForm), opened);
        }

        [Fact]
        public void Select_Language_stores_and_applies_the_culture()
        {
            TestEnv env = TestEnv.Start("12.0.0.0");
            CommandBarPopup popup = (CommandBarPopup)env.App.ActiveExplorer().CommandBars.Cast<CommandBar>().Single(b => b.Name == "EvdezaCRMMenuBar").Controls[1];
            CommandBarButton select = popup.Controls.Cast<CommandBarButton>().Single(b => b.Tag == "SelectLang");
            // The combo is found by name, set to "fr-FR" and the form confirmed through its OK
            // button.
            Dialogs.Run(() => select.PerformClick(), f => { Dialogs.Find<System.Windows.Forms.ComboBox>(f, "langCombo").SelectedItem = "fr-FR"; Dialogs.Press(f, "OK"); });
            Assert.Equal("fr-FR", AddInLoader.appConf.GetValue("//culture"));
            Assert.Equal("fr-FR", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            // Puts the culture back to en-US so later tests in the collection read their texts in
            // that culture.
            UrlConstantClass.SetLocalization("en-US");
        }

        [Fact]
        public void Quit_saves_the_pending_and_mapping_files()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            // One file of each kind, over three modules; deleting them first means only the quit
            // can have written them.
            string[] files = { AFolders.AddData(Constants.contactModule), AFolders.ModifyData(Constants.taskModule), AFolders.DeleteData(Constants.eventModule), AFolders.MapOlEvdeza(Constants.contactModule) };
            foreach (string file in files) File.Delete(file);
            // RaiseQuit fires the application's Quit event, on which the add-in saves its pending
            // and mapping files.
            env.App.RaiseQuit();
            Assert.All(files, f => Assert.True(File.Exists(f), f));
        }

        [Fact]
        public void Help_starts_the_help_page_and_About_shows_product_company_and_version()
        {
            TestEnv env = TestEnv.Start().SignInBehindCheck();
            // Mono 6.8 cannot shell-open an address (README), so the click ends in Process.Start.
            System.Exception ex = Record.Exception(() => env.Ribbon1.Help.PerformClick());
            Assert.IsType<System.ComponentModel.Win32Exception>(ex);
            // The stack trace must name Help_Click, so the exception comes from the click handler
            // and not from elsewhere.
            Assert.Contains("Help_Click", ex.StackTrace);

            var seen = Dialogs.Run(() => env.Ribbon1.About.PerformClick());
            // One About message must hold all three: product name, company name and the add-in
            // assembly's version.
            Assert.Contains(seen, s => s.Contains(UrlConstantClass.productName) && s.Contains(UrlConstantClass.companyName)
                && s.Contains(typeof(AddInLoader).Assembly.GetName().Version.ToString()));
        }
    }
}
