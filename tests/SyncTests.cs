// Two-way sync of contacts, tasks and calendar, conflicts and auto-sync, from the
// ribbon's buttons behind the licence check. CRM-side changes are made by a second CRM user.
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using AlbeVik;
using AlbeVik.Forms;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>
    /// Shares the "host" collection, so each sync runs alone against the add-in's static
    /// Synchroniser state.
    /// </summary>
    [Collection("host")]
    public class SyncTests
    {
        // The second user changes records; a third one reads them (the CRM does not send a user's own records back to it).
        static readonly string[] Other = { "omar.haddad@example.com", "omar-pass" }, Reader = { "li.chen@example.com", "li-pass" };

        /// <summary>What differs between the modules: names, their key field and the fields a new record needs.</summary>
        class Spec
        {
            /// <summary>
            /// Module is the module constant; Item the element name in the bulk XML and mapping;
            /// Key the CRM field holding the record's name; OLKey the matching Outlook property;
            /// Tab the prefix of the Settings control names.
            /// </summary>
            public string Module, Item, Key, OLKey, Tab;
            public Outlook.OlDefaultFolders Folder;
            /// <summary>
            /// XML fields a new CRM record of the module needs, placed after the key element in
            /// CrmAdd.
            /// </summary>
            public string CrmFields;
            /// <summary>
            /// Sets the field a new Outlook item of the module needs before it is saved in
            /// AddLocal.
            /// </summary>
            public Action<dynamic> Local;
        }

        /// <summary>
        /// Index 0 is contacts, 1 tasks and 2 calendar; the theory values and the Fact tests pick
        /// entries by these indexes.
        /// </summary>
        static readonly Spec[] Specs =
        {
            new Spec { Module = Constants.contactModule, Item = "contactitem", Key = "lastname", OLKey = "LastName", Tab = "contact", Folder = Outlook.OlDefaultFolders.olFolderContacts,
                CrmFields = "<firstname>Eva</firstname>", Local = i => i.FirstName = "Lars" },
            new Spec { Module = Constants.taskModule, Item = "taskitem", Key = "subject", OLKey = "Subject", Tab = "task", Folder = Outlook.OlDefaultFolders.olFolderTasks,
                CrmFields = "<duedate>2030-01-05</duedate><status>0</status><priority>1</priority>", Local = i => i.DueDate = new DateTime(2030, 1, 6) },
            new Spec { Module = Constants.eventModule, Item = "eventitem", Key = "subject", OLKey = "Subject", Tab = "calendar", Folder = Outlook.OlDefaultFolders.olFolderCalendar,
                CrmFields = "<startdate>2030-02-01 10:00:00</startdate><duedate>2030-02-01 11:00:00</duedate><allday>false</allday>",
                Local = i => { i.Start = new DateTime(2030, 2, 2, 14, 0, 0); i.End = new DateTime(2030, 2, 2, 15, 0, 0); } },
        };

        /// <summary>
        /// These fields are set by Begin; xUnit makes a new instance per test case, so each case
        /// starts from null.
        /// </summary>
        TestEnv env;
        Spec spec;
        string since;

        /// <summary>
        /// Resolved on each use from the current spec, so it always follows the module Begin chose.
        /// </summary>
        Outlook.MAPIFolder Folder { get { return env.App.GetNamespace("MAPI").GetDefaultFolder(spec.Folder); } }
        OLHandler Handler { get { return Synchroniser.OLhandler(spec.Module); } }

        /// <summary>Signs in, has the second user add records, then runs the first sync: with no
        /// folder set it opens Settings, where the module's folder, all records and auto-sync are set.</summary>
        string[] Begin(Spec s, int records, bool autoSync = false, string category = null)
        {
            spec = s;
            // One second before now in invariant "yyyy-MM-dd HH:mm:ss" form; it is both the stored
            // last sync time and the lastsynctime sent with each CRM request.
            since = DateTime.Now.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            env = TestEnv.Start().SignInBehindCheck();
            // The module was last synced when the test began, so only the test's records are new.
            Synchroniser.Zohoconf.AddChild("", spec.Module + "Time", "", false, true);
            // Adds evdezaLST under the module's Time node with the value of since, so the first
            // sync fetches only records made from this second on.
            Synchroniser.Zohoconf.AddChild("//" + spec.Module + "Time", "evdezaLST", since, true, true);
            // Random names such as "R1a2b3c4d", "R" and eight hex digits, keep each run's records
            // apart from those of other runs.
            string[] names = Enumerable.Range(0, records).Select(n => "R" + Guid.NewGuid().ToString("N").Substring(0, 8)).ToArray();
            foreach (string name in names)
                CrmAdd(name);
            var seen = Dialogs.Run(() => Sync(), f =>
            {
                Dialogs.Find<TextBox>(f, spec.Tab + "FolderTxt").Text = Folder.FolderPath;
                Dialogs.Find<CheckBox>(f, spec.Tab + "AACheckbox").Checked = autoSync;
                // Each tab names its "all records" radio button differently, so the name is chosen
                // from the tab.
                Dialogs.Find<RadioButton>(f, (spec.Tab == "contact" ? "allCnts" : spec.Tab == "task" ? "allTasks" : "allEvents")).Checked = true;
                if (category != null)
                    Check(Dialogs.Find<DataGridView>(f, spec.Tab + "CategoryGrid"), category, true);
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            });
            // Only the second line of the formatted message is compared, with the records fetched
            // as the first count and all others zero.
            Assert.Contains(seen, t => t.Contains(Done(records, 0, 0, 0, 0, 0).Split('\n')[1]));
            // Every record added in the CRM must now be an item in the module's folder.
            Assert.All(names, n => Assert.NotNull(Local(n)));
            return names;
        }

        void Sync()
        {
            (spec.Module == Constants.contactModule ? env.Ribbon1.SyncContacts : spec.Module == Constants.taskModule ? env.Ribbon1.SyncTasks : env.Ribbon1.SyncCalendar).PerformClick();
        }

        /// <summary>The items left in the module's pending files.</summary>
        int Pending()
        {
            // Sums the item counts of the add, modify and delete files; 0 means no change waits
            // for a later sync.
            return new[] { AFolders.AddData(spec.Module), AFolders.ModifyData(spec.Module), AFolders.DeleteData(spec.Module) }
                .Sum(file => { XMLDoc doc = new XMLDoc(); doc.CreateRLoadXMLDoc("", file); return doc.Count(); });
        }

        static void Check(DataGridView grid, string category, bool on)
        {
            // Column 1 holds the category name and column 0 its tick; every row with that name is
            // set.
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[1].Value == category) row.Cells[0].Value = on;
        }

        dynamic Local(string name)
        {
            // Matches on the OLKey property; returns null when no item has that name.
            return Folder.Items.Cast<dynamic>().FirstOrDefault(i => i.ItemProperties[spec.OLKey].Value == name);
        }

        dynamic AddLocal(string name)
        {
            // Contacts are added with the "IPM.Contact" class; the other folders get null.
            dynamic item = Folder.Items.Add(spec.Folder == Outlook.OlDefaultFolders.olFolderContacts ? "IPM.Contact" : null);
            item.ItemProperties[spec.OLKey].Value = name;
            // The spec's extra field is set before Save so the item is complete when its add event
            // fires.
            spec.Local(item);
            item.Save();
            return item;
        }

        static void Change(dynamic item, string body) { item.Body = body; item.Save(); }

        /// <summary>A request of the second CRM user; the add-in's own sign-in is kept.</summary>
        string Crm(string action, string form, string[] user = null)
        {
            // Requests go out as the second user unless another pair, such as Reader, is passed.
            user = user ?? Other;
            EvdezaCRMHandler crm = new EvdezaCRMHandler();
            // Token and user name are saved before logging in as the other user and written back
            // after the request, so the add-in's next sync runs under its own sign-in.
            string token = crm.AuthToken, name = crm.UserName;
            Assert.True(crm.loginToCRM(user[0], user[1]));
            // The module, syncorgdata and the encoded since go in the query, and the form text is
            // posted as the body.
            string answer = crm.urlAccess("https://" + AFolders.EvdezaCRMUrl + "/services/EvdezaCRMSoapAPI?olAction=" + action + "&moduletype=" + spec.Module
                + "&syncorgdata=true&start_index=0&lastsynctime=" + HttpUtility.UrlEncode(since), form);
            crm.AuthToken = token;
            crm.UserName = name;
            return answer;
        }

        string CrmAdd(string name)
        {
            // For contacts the posted XML is
            // "<outlook><contactitem><lastname>R…</lastname><firstname>Eva</firstname></contactitem></outlook>";
            // the returned value is the entityid attribute of the answer's result node.
            string answer = Crm("ADD", "bulkxml=" + HttpUtility.UrlEncode("<outlook><" + spec.Item + "><" + spec.Key + ">" + name + "</" + spec.Key + ">" + spec.CrmFields + "</" + spec.Item + "></outlook>"));
            return XMLDoc.getSingleElementValue(answer, "//result/@entityid");
        }

        void CrmChange(string name, string description)
        {
            // The entity id comes from the add-in's mapping, so the record must already be paired
            // with an Outlook item.
            Crm("MODIFY", "bulkxml=" + HttpUtility.UrlEncode("<outlook><" + spec.Item + " entityid=\"" + EntityId(name) + "\"><description>" + description + "</description></" + spec.Item + "></outlook>"));
        }

        /// <summary>The CRM's live record of that name, if made since the test began.</summary>
        XmlNode CrmRecord(string name)
        {
            XmlDocument doc = new XmlDocument();
            // Asks as the third user for records added since the test began and picks the one
            // whose key equals the name; null means no such live record.
            doc.LoadXml(Crm("GET_ADDED_" + spec.Module.ToUpper(), "", Reader));
            return doc.SelectSingleNode("//" + spec.Item + "[" + spec.Key + "='" + name + "']");
        }

        string EntityId(string name)
        {
            // Looks the item up in the handler's mapping by its Outlook EntryID and returns the
            // paired CRM entity id.
            XmlNode map = Handler.mapolzoho.GetNode("//" + spec.Item + "[@entryid='" + Local(name).EntryID + "']");
            return map.Attributes["entityid"].Value;
        }

        static string Done(int olAdd, int olMod, int olDel, int crmAdd, int crmMod, int crmDel)
        {
            // The six counts go in this order: fetched to Outlook (add, change, delete), then sent
            // to the CRM (add, change, delete).
            return string.Format(AlbeVik.Properties.Resources.MsgBox_SyncDone, UrlConstantClass.productName, olAdd, olMod, olDel, crmAdd, crmMod, crmDel);
        }

        /// <summary>
        /// Each value is an index into Specs, so the theory runs once per module.
        /// </summary>
        public static readonly TheoryData<int> Modules = new TheoryData<int> { 0, 1, 2 };

        [Theory, MemberData(nameof(Modules))]
        public void Sync_carries_an_add_a_change_and_a_delete_each_way(int module)
        {
            // Four records: one to keep, one to change and two to delete, one on each side.
            string[] r = Begin(Specs[module], 4);
            // The first sync sent the stored items of the selected categories only ("None" and the product's).
            foreach (dynamic stored in Folder.Items.Cast<dynamic>().Where(i => !r.Contains((string)i.ItemProperties[spec.OLKey].Value)))
                Assert.Equal(string.IsNullOrEmpty(stored.Categories), Handler.mapolzoho.GetNode("//" + spec.Item + "[@entryid='" + stored.EntryID + "']") != null);
            string localNew = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // One change of each kind on each side: a local add, a change of r[0] and a delete of
            // r[1]; a CRM add, a change of r[2] and a delete of r[3].
            AddLocal(localNew);
            Change(Local(r[0]), "changed here");
            Local(r[1]).Delete();
            string crmNew = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            CrmAdd(crmNew);
            CrmChange(r[2], "changed there");
            Crm("DELETE", "idlist=" + EntityId(r[3]) + ";");

            // The handler presses Yes on the form that asks during the sync.
            var seen = Dialogs.Run(() => Sync(), confirm => Dialogs.Press(confirm, "Yes"));
            // A shown message must name r[3], the record deleted in the CRM.
            Assert.Contains(seen, t => t.Contains(r[3]));
            // One add, one change and one delete each way: Done(1, 1, 1, 1, 1, 1).
            Assert.Contains(seen, t => t.Contains(Done(1, 1, 1, 1, 1, 1)));

            Assert.NotNull(Local(crmNew));
            Assert.Equal("changed there", Local(r[2]).Body);
            Assert.Null(Local(r[3]));
            Assert.NotNull(CrmRecord(localNew));
            Assert.Equal("changed here", CrmRecord(r[0]).SelectSingleNode("description").InnerText);
            Assert.Null(CrmRecord(r[1]));
            // No item is left waiting in the pending files after the sync.
            Assert.Equal(0, Pending());

            // A change on each side goes across, then nothing is left to send or fetch.
            CrmChange(localNew, "changed there too");
            Change(Local(crmNew), "changed here too");
            seen = Dialogs.Run(() => Sync());
            // One change each way, counted as Done(0, 1, 0, 0, 1, 0); the second sync must then
            // find nothing at all.
            Assert.Contains(seen, t => t.Contains(Done(0, 1, 0, 0, 1, 0)));
            seen = Dialogs.Run(() => Sync());
            Assert.Contains(seen, t => t.Contains(Done(0, 0, 0, 0, 0, 0)));
            Assert.Equal("changed here too", CrmRecord(crmNew).SelectSingleNode("description").InnerText);

            // Quotes in a name or a subject still find the item that a record matches; a record with no subject still makes one.
            Action<string> crmFields = fields => Crm("ADD", "bulkxml=" + HttpUtility.UrlEncode("<outlook><" + spec.Item + ">" + fields + "</" + spec.Item + "></outlook>"));
            // Contacts get an apostrophe in the last name and the others double quotes in the
            // subject, e.g. "O'L1a2b3c4d".
            string quoted = (spec.Module == Constants.contactModule ? "O'" : "Say \"hi\" ") + localNew;
            Func<int> untitled = () => Folder.Items.Cast<dynamic>().Count(i => string.IsNullOrEmpty(i.Subject));
            // Untitled items are counted before the sync so exactly one more can be required
            // after.
            int before = untitled();
            if (spec.Module == Constants.contactModule)
            {
                // The local contact and the CRM record share last and first name, so the sync must
                // pair them rather than add a second item.
                AddLocal(quoted);
                crmFields("<lastname>" + quoted + "</lastname><firstname>Lars</firstname>");
            }
            else
            {
                crmFields("<" + spec.Key + ">" + quoted + "</" + spec.Key + ">" + spec.CrmFields);
                // This record has only the spec's extra fields and no key, so its item gets no
                // subject.
                crmFields(spec.CrmFields);
            }
            seen = Dialogs.Run(() => Sync());
            // Exactly one item carries the quoted name after the sync.
            Assert.Single(Folder.Items.Cast<dynamic>().Where(i => i.ItemProperties[spec.OLKey].Value == quoted));
            // The contact was paired with its record, so nothing went across.
            if (spec.Module == Constants.contactModule)
                Assert.Contains(seen, t => t.Contains(Done(0, 0, 0, 0, 0, 0)));
            else
                Assert.Equal(before + 1, untitled());
            if (spec.Module != Constants.eventModule)
                return;
            // The CRM keeps GMT, Outlook local time (tests/run sets a zone other than UTC); no attendees stay none.
            Assert.NotEqual(TimeSpan.Zero, TimeZoneInfo.Local.GetUtcOffset(new DateTime(2030, 2, 1)));
            // For each item the Outlook start must equal the listed local time, and the CRM's
            // startdate that time in UTC; with a UTC+1 zone, 14:00 on 2 February is stored as
            // "2030-02-02 13:00:00".
            foreach (var e in new[] { Tuple.Create(crmNew, new DateTime(2030, 2, 1, 10, 0, 0)), Tuple.Create(localNew, new DateTime(2030, 2, 2, 14, 0, 0)) })
            {
                Assert.Equal(e.Item2, Local(e.Item1).Start);
                // An event added with no attendees stays a plain appointment, not a meeting.
                Assert.Equal(Outlook.OlMeetingStatus.olNonMeeting, Local(e.Item1).MeetingStatus);
                Assert.Equal(e.Item2.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss"), CrmRecord(e.Item1).SelectSingleNode("startdate").InnerText);
            }
        }

        [Fact]
        public void Conflicts_are_resolved_in_the_form_each_way_or_by_the_saved_choice()
        {
            // Two contacts, both changed on each side with different bodies, so the sync meets two
            // conflicts.
            string[] r = Begin(Specs[0], 2);
            Change(Local(r[0]), "local 0");
            Change(Local(r[1]), "local 1");
            CrmChange(r[0], "remote 0");
            CrmChange(r[1], "remote 1");
            // rows and details are captured inside the handler, while the conflict form is open.
            int rows = 0;
            bool details = false;
            Dialogs.Run(() => Sync(), f =>
            {
                DataGridView names = Dialogs.Find<DataGridView>(f, "NameList");
                rows = names.Rows.Count;
                // In DetailView, column 1 holds the Outlook value and column 2 the CRM value of a
                // field.
                details = Dialogs.Find<DataGridView>(f, "DetailView").Rows.Cast<DataGridViewRow>().Any(d => (string)d.Cells[1].Value == "local 0" && (string)d.Cells[2].Value == "remote 0");
                names.ClearSelection();
                // Only r[1]'s row is selected for "CRM wins"; the asserts show the unselected row
                // taking Outlook's value.
                names.Rows.Cast<DataGridViewRow>().First(row => ((string)row.Cells[3].Value).Contains(r[1])).Selected = true;
                Dialogs.Find<RadioButton>(f, "RadioEvdezaWins").Checked = true;
                Dialogs.Find<Button>(f, "ButtonContinue").PerformClick();
            });
            // Both conflicts are listed in the form.
            Assert.Equal(2, rows);
            Assert.True(details);
            Assert.Equal("local 0", Local(r[0]).Body);
            Assert.Equal("local 0", CrmRecord(r[0]).SelectSingleNode("description").InnerText);
            Assert.Equal("remote 1", Local(r[1]).Body);
            Assert.Equal("remote 1", CrmRecord(r[1]).SelectSingleNode("description").InnerText);

            // With "CRM wins" saved, no form opens.
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                // Radio3 saves "CRM wins" as the stored choice, so the next conflict needs no
                // form.
                Dialogs.Find<RadioButton>(f, "Radio3").Checked = true;
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            });
            Change(Local(r[0]), "local again");
            CrmChange(r[0], "remote again");
            var seen = Dialogs.Run(() => Sync());
            // No message starts with the conflict title: the saved choice decided without asking.
            Assert.DoesNotContain(seen, t => t.StartsWith(AlbeVik.Properties.Resources.Conflict_Title));
            Assert.Equal("remote again", Local(r[0]).Body);
            Assert.Equal("remote again", CrmRecord(r[0]).SelectSingleNode("description").InnerText);
        }

        [Fact]
        public void Cancel_returns_to_the_state_before_the_sync()
        {
            string[] r = Begin(Specs[0], 2);
            Change(Local(r[0]), "local");
            CrmChange(r[1], "remote");
            bool cancelled = false;
            // A 1 ms WinForms timer polls for the visible progress form and stops before pressing
            // Cancel, so it acts only once.
            Timer press = new Timer { Interval = 1 };
            press.Tick += (s, e) =>
            {
                SyncProForm progress = Application.OpenForms.OfType<SyncProForm>().FirstOrDefault();
                if (progress == null || !progress.Visible) return;
                press.Stop();
                progress.ButtonCancel.PerformClick();
                // CancelledFlag is read straight after the click, while the form still exists.
                cancelled = progress.CancelledFlag;
            };
            press.Start();
            var seen = Dialogs.Run(() => Sync());
            press.Dispose();
            Assert.True(cancelled);
            // A cancelled sync shows no message, and its progress form is closed.
            Assert.Empty(seen);
            Assert.Empty(Application.OpenForms.OfType<SyncProForm>());
            // The handler listens to folder events again after the cancel.
            Assert.True(Handler.ListenFld);
            // The local change of r[0] stays pending, so exactly one item is waiting.
            Assert.Equal(1, Pending());
            // Nothing reached the CRM: r[0] still has no description and r[1] kept its Outlook
            // body.
            Assert.Null(CrmRecord(r[0]).SelectSingleNode("description"));
            Assert.NotEqual("remote", Local(r[1]).Body);

            // The next sync does it all.
            seen = Dialogs.Run(() => Sync());
            // The next sync carries both changes, one each way.
            Assert.Contains(seen, t => t.Contains(Done(0, 1, 0, 0, 1, 0)));
            Assert.Equal("local", CrmRecord(r[0]).SelectSingleNode("description").InnerText);
            Assert.Equal("remote", Local(r[1]).Body);
        }

        [Fact]
        public void Auto_sync_sends_an_add_a_change_and_a_delete_as_they_happen()
        {
            // Auto-sync is on, so the changes below reach the CRM from item events without Sync.
            string[] r = Begin(Specs[0], 2, autoSync: true);
            string localNew = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddLocal(localNew);
            Change(Local(r[0]), "changed here");
            Local(r[1]).Delete();
            Assert.NotNull(CrmRecord(localNew));
            Assert.Equal("changed here", CrmRecord(r[0]).SelectSingleNode("description").InnerText);
            Assert.Null(CrmRecord(r[1]));
            // Nothing waits in the pending files, as each change was sent when it happened.
            Assert.Equal(0, Pending());
        }

        [Fact]
        public void An_add_that_the_CRM_holds_already_is_mapped_and_sent_as_a_change()
        {
            // No records are made in Begin; auto-sync is on so the save below sends at once.
            Begin(Specs[0], 0, autoSync: true);
            string name = "D" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The record is made in the CRM first, with the same last name as the contact saved
            // next.
            string id = CrmAdd(name);
            dynamic local = Folder.Items.Add("IPM.Contact");
            local.FirstName = "Eva";
            local.LastName = name;
            local.Body = "from Outlook";
            local.Save();
            // The new item is mapped to the existing record's id, not to a new record, and its
            // body is sent as a change.
            Assert.Equal(id, EntityId(name));
            Assert.Equal("from Outlook", CrmRecord(name).SelectSingleNode("description").InnerText);

            // The record is not fetched again as a new one.
            Dialogs.Run(() => Sync());
            // The next sync fetches no copy of that record, so exactly one item has the name.
            Assert.Single(Folder.Items.Cast<dynamic>().Where(i => i.LastName == name));
        }

        [Fact]
        public void A_folder_change_and_a_category_change_are_handled_once()
        {
            // Begin ticks "Business" among the synced categories.
            string[] r = Begin(Specs[0], 1, category: "Business");
            string fromOutlook = "L" + Guid.NewGuid().ToString("N").Substring(0, 8), business = "B" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddLocal(fromOutlook);
            dynamic tagged = AddLocal(business);
            // The category is set after the first save and saved again.
            tagged.Categories = "Business";
            tagged.Save();
            Dialogs.Run(() => Sync());
            Assert.NotNull(CrmRecord(business));

            // Business is no longer synced: its item's record is deleted, the item stays.
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                // Unticking "Business" stops syncing that category.
                Check(Dialogs.Find<DataGridView>(f, "contactCategoryGrid"), "Business", false);
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            });
            Dialogs.Run(() => Sync());
            Assert.Null(CrmRecord(business));
            Assert.NotNull(Local(business));
            // The flag is back to "No" after the sync handled it, so the next sync does not redo
            // it.
            Assert.Equal("No", Synchroniser.Zohoconf.GetValue("//ContactsCategoryChanged"));

            // A new folder: the record from the CRM follows, the item from Outlook left behind is deleted in the CRM.
            Outlook.MAPIFolder old = Folder, customers = old.Folders["Customers"];
            // The entity id is read while r[0]'s item is still in the old folder and mapped.
            string entityid = EntityId(r[0]);
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                Dialogs.Find<TextBox>(f, "contactFolderTxt").Text = customers.FolderPath;
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            });
            Dialogs.Run(() => Sync());
            Assert.Contains(customers.Items.Cast<dynamic>(), i => i.LastName == r[0]);
            // The moved item keeps the same entity id in the mapping.
            Assert.NotNull(Handler.mapolzoho.GetNode("//contactitem[@entityid='" + entityid + "']"));
            // The Outlook-made contact left in the old folder is deleted in the CRM, while r[0]
            // stays.
            Assert.Null(CrmRecord(fromOutlook));
            Assert.NotNull(CrmRecord(r[0]));
            Assert.Equal("No", Synchroniser.Zohoconf.GetValue("//ContactsFolderChanged"));

            // A cleared folder stays cleared for the next start.
            Dialogs.Run(() => env.Ribbon1.Settings.PerformClick(), f =>
            {
                // An empty path clears the contacts folder.
                Dialogs.Find<TextBox>(f, "contactFolderTxt").Text = "";
                Dialogs.Find<Button>(f, "saveButton").PerformClick();
            });
            // The cleared folder is stored as an empty value under cntsfldr.
            Assert.Equal("", Synchroniser.Zohoconf.GetValue("//cntsfldr"));
        }
    }
}
