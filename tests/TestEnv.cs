// Test fixture: starts the add-in the way the host does, against the Outlook stand-in and the
// CRM stand-in server on loopback, and answers the modal dialogs that a job opens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbeVik;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    public sealed class TestEnv
    {
        public const string User = "anna.berg@example.com", Password = "anna-pass";
        public static string Port = Environment.GetEnvironmentVariable("CRM_PORT") ?? "8443";
        public Outlook.Application App;
        internal AddInLoader AddIn;
        internal EvdezaAddin Ribbon1 { get { return Globals.Ribbons.Ribbon1; } }
        internal Ribbon2 Ribbon2 { get { return Globals.Ribbons.Ribbon2; } }

        public static string Root
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
                while (!File.Exists(Path.Combine(dir, "Evdeza.sln"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// A fresh application folder whose AppConf points at the CRM stand-in (unless
        /// defaults is set), then the add-in's start, its ribbons and their Load.
        /// </summary>
        public static TestEnv Start(string version = null, bool defaults = false, bool fresh = true)
        {
            SetStatic(typeof(EvdezaCRMHandler), "EvdezaUserId", "");
            SetStatic(typeof(EvdezaCRMHandler), "evdezaAuthToken", "");
            if (fresh && Directory.Exists(AFolders.AppFolder)) Directory.Delete(AFolders.AppFolder, true);
            AFolders.UserFolder = "";
            if (fresh && !defaults)
            {
                Directory.CreateDirectory(AFolders.AppFolder);
                File.WriteAllText(AFolders.AppConf, "<?xml version=\"1.0\" encoding=\"utf-8\"?><zohocrm>" +
                    "<crmurl>127.0.0.1:" + Port + "/crm</crmurl><iamurl>127.0.0.1:" + Port + "/accounts/</iamurl>" +
                    "<crmsalesinboxurl>127.0.0.1:" + Port + "/crmwidget</crmsalesinboxurl>" +
                    "<servicename>EvdezaCRM</servicename><culture>en-US</culture><enableSaleInbox>True</enableSaleInbox></zohocrm>");
            }
            TestEnv env = new TestEnv();
            env.App = Outlook.Application.FromStore(Path.Combine(Root, "stubs/Office/store.xml"));
            if (version != null) env.App.Version = version;
            env.AddIn = new AddInLoader();
            env.AddIn.Application = env.App;
            env.AddIn.OnStartup();
            foreach (var ribbon in env.AddIn.CreateRibbonObjects()) ribbon.PerformLoad();
            return env;
        }

        /// <summary>
        /// Signs in for real, then stands where a passed licence check leaves the add-in (the
        /// stand-in always refuses the check) and runs the same setup.
        /// </summary>
        public TestEnv SignInBehindCheck(string userId = "2000001")
        {
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            if (!crm.loginToCRM(User, Password)) throw new InvalidOperationException("sign-in to the CRM stand-in failed");
            SetStatic(typeof(EvdezaCRMHandler), "EvdezaUserId", userId);
            SetStatic(typeof(EvdezaCRMHandler), "caseStatus", "Open,Open,Closed,Closed");
            if (!Synchroniser.setUpUser()) throw new InvalidOperationException("setup failed");
            return this;
        }

        public static void SetStatic(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }
    }

    /// <summary>
    /// Answers modal dialogs: while an action runs, each modal form that opens is handed to the
    /// next handler (or closed with its first button when none is left), and its text recorded.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(Action action, params Action<Form>[] handlers)
        {
            List<string> seen = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
            HashSet<Form> handled = new HashSet<Form>();
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || handled.Contains(form)) continue;
                    handled.Add(form);
                    seen.Add(TextOf(form));
                    Action<Form> handler = queue.Count > 0 ? queue.Dequeue() : f => Press(f, null);
                    // Run outside the tick, so that a dialog the handler opens is answered too.
                    form.BeginInvoke((Action)(() =>
                    {
                        try { handler(form); }
                        catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                    }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw new Exception("dialog handler failed", failure);
            return seen;
        }

        /// <summary>A dialog's title and text (a message box draws its text itself).</summary>
        public static string TextOf(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return form.Text + ": " + (text != null ? text.GetValue(form) : string.Join(" ", All(form).Select(c => c.Text)));
        }

        /// <summary>Clicks the button with this text, or the first button when null.</summary>
        public static void Press(Form form, string buttonText)
        {
            Button button = All(form).OfType<Button>().FirstOrDefault(b => buttonText == null || b.Text.Replace("&", "") == buttonText);
            if (button != null) button.PerformClick();
            else form.Close();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return All(form).OfType<T>().First(c => c.Name == name);
        }
    }
}
