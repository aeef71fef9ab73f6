// Stand-in for Outlook's application object model (Microsoft.Office.Interop.Outlook): Application,
// NameSpace, the in-memory store with its default folders (loaded from a store XML file),
// Explorer/Selection, Inspectors, Recipients, Attachments, Accounts, Categories and the enums the
// add-in uses. Plain in-memory objects, no COM.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10, olFolderTasks = 13, olFolderDrafts = 16 }
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3 }
    public enum OlCategoryColor { olCategoryColorNone = -1, olCategoryColorRed = 1, olCategoryColorDarkBlue = 23 }
    public enum OlAttachmentType { olByValue = 1 }
    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }
    public enum OlMeetingRecipientType { olOrganizer = 0, olRequired = 1, olOptional = 2, olResource = 3 }
    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1 }
    public enum OlResponseStatus { olResponseNone = 0, olResponseOrganized = 1, olResponseTentative = 2, olResponseAccepted = 3, olResponseDeclined = 4, olResponseNotResponded = 5 }
    public enum OlAccountType { olExchange = 0, olImap = 1, olPop3 = 2 }
    public enum OlTaskStatus { olTaskNotStarted = 0, olTaskInProgress = 1, olTaskComplete = 2, olTaskWaiting = 3, olTaskDeferred = 4 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public delegate void ApplicationEvents_11_QuitEventHandler();
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);

    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_QuitEventHandler Quit;
    }

    /// <summary>The stand-in Outlook. new Application() has an empty store; FromStore(path) loads a store XML file.</summary>
    public class Application : ApplicationEvents_11_Event
    {
        internal readonly Store store;
        readonly NameSpace session;
        readonly Explorer explorer;
        internal Inspector activeInspector;

        public Application()
        {
            store = new Store(this);
            session = new NameSpace(store);
            explorer = new Explorer(store.Folder(OlDefaultFolders.olFolderInbox));
            Inspectors = new Inspectors();
            COMAddIns = new COMAddIns();
            // Version is a fixed value in this stub that can be set, unlike Outlook, where it is
            // read-only and reports the installed version.
            Version = "16.0.0.0";
        }

        /// <summary>An Application whose store is read from a store XML file (see stubs/Office/store.xml).</summary>
        public static Application FromStore(string path)
        {
            var app = new Application();
            app.store.Load(path);
            return app;
        }

        /// <summary>Settable, so that e.g. "12.0.0.0" plays an Outlook 2007.</summary>
        public string Version { get; set; }
        public NameSpace Session { get { return session; } }
        public Inspectors Inspectors { get; private set; }
        public COMAddIns COMAddIns { get; private set; }

        public event ApplicationEvents_11_QuitEventHandler Quit;

        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI") throw new ArgumentException("Unknown namespace " + Type);
            return session;
        }

        public Explorer ActiveExplorer() { return explorer; }
        public Inspector ActiveInspector() { return activeInspector; }

        /// <summary>A new unsaved item in its default folder (a mail in Drafts).</summary>
        public dynamic CreateItem(OlItemType ItemType)
        {
            return OutlookItem.Create(ItemType, store.Folder(Store.DefaultFolderOf(ItemType)));
        }

        /// <summary>Opens an inspector on the item (it becomes the active one) and raises NewInspector.</summary>
        public Inspector OpenInspector(object item)
        {
            var i = new Inspector(item, this);
            Inspectors.list.Add(i);
            activeInspector = i;
            Inspectors.RaiseNew(i);
            return i;
        }

        /// <summary>Opens a compose inspector on a new mail.</summary>
        public Inspector OpenNewMail() { return OpenInspector(CreateItem(OlItemType.olMailItem)); }

        /// <summary>Raises the Quit event, as Outlook does on closing.</summary>
        public void RaiseQuit() { if (Quit != null) Quit(); }

        internal void CloseInspectorsOf(object item)
        {
            foreach (Inspector i in Inspectors.list.Where(x => x.CurrentItem == item).ToList()) i.Close();
        }
    }

    public class NameSpace
    {
        readonly Store store;
        internal NameSpace(Store store)
        {
            this.store = store;
            Folders = new Folders(null);
            Folders.list.Add(store.root);
            Categories = new Categories();
        }

        /// <summary>The stores' top folders, by name or 1-based index.</summary>
        public Folders Folders { get; private set; }
        public Categories Categories { get; private set; }
        public Accounts Accounts { get { return new Accounts(store.accounts); } }
        public Recipient CurrentUser { get { return new Recipient(store.userName, store.userAddress); } }

        /// <summary>Answers PickFolder instead of the dialog when set (tests); null means cancelled.</summary>
        public Func<MAPIFolder> FolderPicker { get; set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { return store.Folder(FolderType); }

        /// <summary>
        /// The store ID argument is ignored in this stub, which has one store, unlike Outlook,
        /// which uses it to find the folder in that store.
        /// </summary>
        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
        {
            MAPIFolder f;
            if (EntryIDFolder == null || !store.folders.TryGetValue(EntryIDFolder, out f))
                throw new ArgumentException("The operation failed. An object could not be found.");
            return f;
        }

        /// <summary>
        /// The store ID argument is ignored in this stub, unlike Outlook, which uses it to find the
        /// item in that store.
        /// </summary>
        public dynamic GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            OutlookItem i;
            if (EntryIDItem == null || !store.items.TryGetValue(EntryIDItem, out i))
                throw new ArgumentException("The operation failed. An object could not be found.");
            return i;
        }

        public MAPIFolder PickFolder()
        {
            return FolderPicker != null ? FolderPicker() : OfficeStandIn.PickFolderDialog.Pick(this);
        }

        public Recipient CreateRecipient(string RecipientName) { return new Recipient(RecipientName, RecipientName); }
    }

    public class Explorer
    {
        object[] selection = new object[0];

        internal Explorer(MAPIFolder current)
        {
            CurrentFolder = current;
            CommandBars = new CommandBars();
        }

        public MAPIFolder CurrentFolder { get; set; }
        public Selection Selection { get { return new Selection(selection); } }
        public CommandBars CommandBars { get; private set; }

        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;

        /// <summary>Selects the items (the first one's folder becomes CurrentFolder) and raises SelectionChange.</summary>
        public void Select(params object[] items)
        {
            selection = items;
            if (items.Length > 0) CurrentFolder = ((dynamic)items[0]).Parent;
            if (SelectionChange != null) SelectionChange();
        }
    }

    public class Selection : IEnumerable
    {
        readonly object[] items;
        internal Selection(object[] items) { this.items = items; }
        public int Count { get { return items.Length; } }
        public dynamic this[object Index] { get { return items[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Inspector
    {
        internal readonly Application app;

        internal Inspector(object item, Application app)
        {
            this.app = app;
            CurrentItem = item;
            CommandBars = new CommandBars();
        }

        public dynamic CurrentItem { get; private set; }
        public CommandBars CommandBars { get; private set; }

        internal event Action Closed;

        /// <summary>Closes the inspector (its window too).</summary>
        public void Close()
        {
            app.Inspectors.list.Remove(this);
            if (app.activeInspector == this) app.activeInspector = app.Inspectors.list.LastOrDefault();
            if (Closed != null) Closed();
        }
    }

    public class Inspectors : IEnumerable
    {
        internal readonly List<Inspector> list = new List<Inspector>();
        public int Count { get { return list.Count; } }
        public Inspector this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;
        internal void RaiseNew(Inspector i) { if (NewInspector != null) NewInspector(i); }
    }

    public class AddressEntry
    {
        internal AddressEntry(string name, string address) { Name = name; Address = address; }
        public string Name { get; private set; }
        public string Address { get; private set; }
        /// <summary>
        /// This stub returns an ExchangeUser for every entry, unlike Outlook, which returns null
        /// when the address entry is not an Exchange user.
        /// </summary>
        public ExchangeUser GetExchangeUser() { return new ExchangeUser { PrimarySmtpAddress = Address }; }
    }

    public class ExchangeUser
    {
        public string PrimarySmtpAddress { get; internal set; }
    }

    public class Recipient
    {
        internal Recipient(string name, string address)
        {
            Name = name;
            Address = address;
            Type = (int)OlMailRecipientType.olTo;
        }
        public string Name { get; private set; }
        public string Address { get; private set; }
        /// <summary>OlMailRecipientType or OlMeetingRecipientType as int.</summary>
        public int Type { get; set; }
        public AddressEntry AddressEntry { get { return new AddressEntry(Name, Address); } }
    }

    public class Recipients : IEnumerable
    {
        readonly List<Recipient> list = new List<Recipient>();
        public int Count { get { return list.Count; } }
        public Recipient this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public Recipient Add(string Name) { var r = new Recipient(Name, Name); list.Add(r); return r; }
        public void Remove(int Index) { list.RemoveAt(Index - 1); }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }

        internal string Names(int type) { return string.Join("; ", list.Where(r => r.Type == type).Select(r => r.Address)); }

        internal void SetNames(int type, string names)
        {
            list.RemoveAll(r => r.Type == type);
            foreach (string n in (names ?? "").Split(';').Select(s => s.Trim()).Where(s => s != ""))
                Add(n).Type = type;
        }
    }

    public class PropertyAccessor
    {
        readonly Attachment owner;
        internal PropertyAccessor(Attachment owner) { this.owner = owner; }

        /// <summary>Only PR_ATTACH_DATA_BIN (the attachment's bytes) is known.</summary>
        public object GetProperty(string SchemaName)
        {
            if (SchemaName == "http://schemas.microsoft.com/mapi/proptag/0x37010102") return owner.data.ToArray();
            throw new ArgumentException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
        }
    }

    public class Attachment
    {
        internal byte[] data;
        internal Attachment(string fileName, byte[] data) { FileName = DisplayName = fileName; this.data = data; }
        public string FileName { get; private set; }
        public string DisplayName { get; private set; }
        public int Size { get { return data.Length; } }
        public PropertyAccessor PropertyAccessor { get { return new PropertyAccessor(this); } }
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, data); }
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> list = new List<Attachment>();
        public int Count { get { return list.Count; } }
        public Attachment this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }

        /// <summary>Attaches a copy of the file at Source.</summary>
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            var a = new Attachment(Path.GetFileName(Source.ToString()), File.ReadAllBytes(Source.ToString()));
            list.Add(a);
            return a;
        }
    }

    public class Account
    {
        /// <summary>
        /// Every account in this stub is POP3 and shows its address as its display name, unlike
        /// Outlook, which reports each account's real type and name.
        /// </summary>
        internal Account(string address) { SmtpAddress = DisplayName = address; AccountType = OlAccountType.olPop3; }
        public string SmtpAddress { get; private set; }
        public string DisplayName { get; private set; }
        public OlAccountType AccountType { get; private set; }
    }

    public class Accounts : IEnumerable
    {
        readonly List<Account> list;
        internal Accounts(List<Account> list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public Account this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Category
    {
        internal Category(string name, OlCategoryColor color) { Name = name; Color = color; }
        public string Name { get; private set; }
        public OlCategoryColor Color { get; private set; }
    }

    public class Categories : IEnumerable
    {
        readonly List<Category> list = new List<Category>();
        public int Count { get { return list.Count; } }

        /// <summary>1-based index or name.</summary>
        public Category this[object Index]
        {
            get
            {
                return Index is int ? list[(int)Index - 1]
                    : list.First(c => c.Name.Equals(Index.ToString(), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// ShortcutKey is ignored in this stub, unlike Outlook, which assigns the given shortcut
        /// key to the new category.
        /// </summary>
        public Category Add(string Name, object Color = null, object ShortcutKey = null)
        {
            if (list.Any(c => c.Name.Equals(Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A category named " + Name + " already exists.");
            var c2 = new Category(Name, Color == null ? OlCategoryColor.olCategoryColorNone : (OlCategoryColor)Color);
            list.Add(c2);
            return c2;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>The one in-memory store: folders, items by EntryID, user and accounts.</summary>
    internal class Store
    {
        static readonly OlDefaultFolders[] Defaults = {
            OlDefaultFolders.olFolderInbox, OlDefaultFolders.olFolderSentMail, OlDefaultFolders.olFolderOutbox,
            OlDefaultFolders.olFolderDrafts, OlDefaultFolders.olFolderDeletedItems, OlDefaultFolders.olFolderContacts,
            OlDefaultFolders.olFolderTasks, OlDefaultFolders.olFolderCalendar };
        static readonly string[] DefaultNames = { "Inbox", "Sent Items", "Outbox", "Drafts", "Deleted Items", "Contacts", "Tasks", "Calendar" };

        internal readonly Application app;
        internal readonly Dictionary<string, MAPIFolder> folders = new Dictionary<string, MAPIFolder>();
        internal readonly Dictionary<string, OutlookItem> items = new Dictionary<string, OutlookItem>();
        internal readonly List<Account> accounts = new List<Account>();
        internal MAPIFolder root;
        internal string userName = "Outlook User", userAddress = "user@example.com";
        readonly Dictionary<OlDefaultFolders, MAPIFolder> defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();
        int nextId;

        internal Store(Application app)
        {
            this.app = app;
            root = new Folder(this, "Personal Folders", OlItemType.olMailItem, null);
            for (int i = 0; i < Defaults.Length; i++)
                defaults[Defaults[i]] = root.Folders.Add(DefaultNames[i], Defaults[i]);
        }

        internal string NewId() { return (++nextId).ToString("X8").PadLeft(48, '0'); }

        internal MAPIFolder Folder(OlDefaultFolders f) { return defaults[f]; }
        internal MAPIFolder DeletedItems { get { return defaults[OlDefaultFolders.olFolderDeletedItems]; } }

        internal static OlItemType ItemTypeOf(OlDefaultFolders f)
        {
            return f == OlDefaultFolders.olFolderContacts ? OlItemType.olContactItem
                : f == OlDefaultFolders.olFolderTasks ? OlItemType.olTaskItem
                : f == OlDefaultFolders.olFolderCalendar ? OlItemType.olAppointmentItem : OlItemType.olMailItem;
        }

        internal static OlItemType ItemTypeOf(string messageClass)
        {
            return messageClass.StartsWith("IPM.Contact") ? OlItemType.olContactItem
                : messageClass.StartsWith("IPM.Task") ? OlItemType.olTaskItem
                : messageClass.StartsWith("IPM.Appointment") ? OlItemType.olAppointmentItem : OlItemType.olMailItem;
        }

        internal static OlDefaultFolders DefaultFolderOf(OlItemType t)
        {
            return t == OlItemType.olContactItem ? OlDefaultFolders.olFolderContacts
                : t == OlItemType.olTaskItem ? OlDefaultFolders.olFolderTasks
                : t == OlItemType.olAppointmentItem ? OlDefaultFolders.olFolderCalendar : OlDefaultFolders.olFolderDrafts;
        }

        /// <summary>Converts a value (text is read in the invariant culture) to a property's type.</summary>
        internal static object ConvertTo(object value, Type t)
        {
            if (value == null || t.IsInstanceOfType(value)) return value;
            if (t.IsEnum)
                return value is string ? Enum.Parse(t, (string)value) : Enum.ToObject(t, Convert.ToInt32(value));
            if (t == typeof(DateTime) && value is string) return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a store file: root attributes name, user, address; children account (address),
        /// category (name), folder (name; a default folder by its name, else a new folder of the
        /// parent's type) holding folders and items: contact, task, appointment, mail. An item's
        /// attributes and child elements set its properties by name (dates invariant, e.g.
        /// 2026-12-01 10:00); a mail's To/CC/BCC hold ';'-lists and attachment elements
        /// (attribute name) hold the attachment's text. An item was last changed before the load:
        /// at its LastModificationTime, else a day before.
        /// </summary>
        internal void Load(string path)
        {
            var xml = new XmlDocument();
            xml.Load(path);
            XmlElement doc = xml.DocumentElement;
            root.Name = doc.GetAttribute("name") != "" ? doc.GetAttribute("name") : root.Name;
            if (doc.GetAttribute("user") != "") userName = doc.GetAttribute("user");
            if (doc.GetAttribute("address") != "") userAddress = doc.GetAttribute("address");
            foreach (XmlElement e in doc.ChildNodes.OfType<XmlElement>())
            {
                if (e.Name == "account") accounts.Add(new Account(e.GetAttribute("address")));
                else if (e.Name == "category") app.Session.Categories.Add(e.GetAttribute("name"));
                else if (e.Name == "folder") LoadFolder(e, root);
            }
            if (accounts.Count == 0) accounts.Add(new Account(userAddress));
        }

        void LoadFolder(XmlElement e, MAPIFolder parent)
        {
            string name = e.GetAttribute("name");
            MAPIFolder f = parent.Folders.list.FirstOrDefault(x => x.Name == name) ?? parent.Folders.Add(name);
            foreach (XmlElement c in e.ChildNodes.OfType<XmlElement>())
            {
                if (c.Name == "folder") { LoadFolder(c, f); continue; }
                OlItemType t = c.Name == "contact" ? OlItemType.olContactItem : c.Name == "task" ? OlItemType.olTaskItem
                    : c.Name == "appointment" ? OlItemType.olAppointmentItem : OlItemType.olMailItem;
                OutlookItem item = OutlookItem.Create(t, f);
                item.LastModificationTime = DateTime.Now.AddDays(-1);
                var values = c.Attributes.Cast<XmlAttribute>().Select(a => new { a.Name, a.Value })
                    .Concat(c.ChildNodes.OfType<XmlElement>().Where(x => x.Name != "attachment").Select(x => new { x.Name, Value = x.InnerText }));
                foreach (var v in values)
                {
                    var p = item.GetType().GetProperty(v.Name);
                    if (p == null) throw new ArgumentException("Unknown property " + v.Name + " in " + PathOf(c));
                    p.GetSetMethod(true).Invoke(item, new[] { ConvertTo(v.Value, p.PropertyType) });
                }
                foreach (XmlElement a in c.GetElementsByTagName("attachment"))
                    ((MailItem)item).Attachments.list.Add(new Attachment(a.GetAttribute("name"), System.Text.Encoding.UTF8.GetBytes(a.InnerText)));
                item.Place(f);
            }
        }

        static string PathOf(XmlElement e) { return e.ParentNode is XmlElement ? PathOf((XmlElement)e.ParentNode) + "/" + e.Name : e.Name; }
    }
}
