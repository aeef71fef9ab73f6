// Stand-in for Outlook's folders, item collections and items (Microsoft.Office.Interop.Outlook):
// MAPIFolder/Folder/Folders, Items (1-based, Restrict, ItemAdd/ItemChange), the contact, task,
// appointment and mail items, and ItemProperties reaching each item property by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemsEvents_ItemAddEventHandler(object Item);
    public delegate void ItemsEvents_ItemChangeEventHandler(object Item);
    public delegate void MAPIFolderEvents_12_BeforeItemMoveEventHandler(object Item, MAPIFolder MoveTo, ref bool Cancel);

    public interface MAPIFolderEvents_12_Event
    {
        event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;
    }

    public class MAPIFolder : MAPIFolderEvents_12_Event
    {
        internal readonly Store store;
        internal readonly List<OutlookItem> list = new List<OutlookItem>();

        internal MAPIFolder(Store store, string name, OlItemType type, object parent)
        {
            this.store = store;
            Name = name;
            DefaultItemType = type;
            Parent = parent;
            EntryID = store.NewId();
            store.folders[EntryID] = this;
            Items = new Items(this, null);
            Folders = new Folders(this);
        }

        public string Name { get; set; }
        public string EntryID { get; private set; }
        public OlItemType DefaultItemType { get; private set; }
        public dynamic Parent { get; private set; }
        public Items Items { get; private set; }
        public Folders Folders { get; private set; }
        public string FolderPath
        {
            get { var p = Parent as MAPIFolder; return (p == null ? "\\\\" : p.FolderPath + "\\") + Name; }
        }

        public event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;

        // True when a listener cancelled the move.
        internal bool RaiseBeforeItemMove(object item, MAPIFolder moveTo)
        {
            bool cancel = false;
            if (BeforeItemMove != null) BeforeItemMove(item, moveTo, ref cancel);
            return cancel;
        }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(Store store, string name, OlItemType type, object parent) : base(store, name, type, parent) { }
    }

    public class Folders : IEnumerable
    {
        readonly MAPIFolder owner;
        internal readonly List<MAPIFolder> list = new List<MAPIFolder>();
        internal Folders(MAPIFolder owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }

        /// <summary>1-based index or folder name; a missing folder throws, as in Outlook.</summary>
        public MAPIFolder this[object Index]
        {
            get
            {
                MAPIFolder f = Index is int ? list.ElementAtOrDefault((int)Index - 1)
                    : list.FirstOrDefault(x => x.Name.Equals(Index.ToString(), StringComparison.OrdinalIgnoreCase));
                if (f == null) throw new ArgumentException("The attempted operation failed. An object could not be found.");
                return f;
            }
        }

        /// <summary>
        /// No check for an existing folder of the same name is made, so a duplicate is added,
        /// whereas Outlook throws when the name is already taken.
        /// </summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            var t = Type == null ? owner.DefaultItemType : Store.ItemTypeOf((OlDefaultFolders)Type);
            var f = new Folder(owner.store, Name, t, owner);
            list.Add(f);
            return f;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Items : IEnumerable
    {
        readonly MAPIFolder folder;
        readonly List<OutlookItem> fixedList;

        internal Items(MAPIFolder folder, List<OutlookItem> fixedList)
        {
            this.folder = folder;
            this.fixedList = fixedList;
        }

        List<OutlookItem> List { get { return fixedList ?? folder.list; } }

        public int Count { get { return List.Count; } }

        /// <summary>
        /// The index must be a number: a string that is not a number throws from Convert.ToInt32,
        /// unlike Outlook, which matches a string index against the items' default property.
        /// </summary>
        public dynamic this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }

        public event ItemsEvents_ItemAddEventHandler ItemAdd;
        public event ItemsEvents_ItemChangeEventHandler ItemChange;

        internal void RaiseAdd(object item) { if (ItemAdd != null) ItemAdd(item); }
        internal void RaiseChange(object item) { if (ItemChange != null) ItemChange(item); }

        /// <summary>A new unsaved item of the given message class or OlItemType; Save puts it in the folder.</summary>
        public dynamic Add(object Type = null)
        {
            OlItemType t = Type == null ? folder.DefaultItemType
                : Type is string ? Store.ItemTypeOf((string)Type) : (OlItemType)Type;
            OutlookItem item = OutlookItem.Create(t, folder);
            if (Type is string) item.MessageClass = (string)Type;
            return item;
        }

        /// <summary>The items matching the filter, as Outlook's Restrict; a malformed filter throws.</summary>
        public Items Restrict(string Filter)
        {
            var test = Outlook.Filter.Parse(Filter);
            return new Items(folder, List.Where(i => test(i)).ToList());
        }
    }

    public class ItemProperty
    {
        readonly object item;
        readonly PropertyInfo info;
        internal ItemProperty(object item, PropertyInfo info) { this.item = item; this.info = info; }

        public string Name { get { return info.Name; } }

        /// <summary>Enumerations read as int, as through COM; set values are converted to the property's type.</summary>
        public dynamic Value
        {
            get
            {
                object v = info.GetValue(item, null);
                return v is Enum ? Convert.ToInt32(v) : v ?? (info.PropertyType == typeof(string) ? "" : null);
            }
            set
            {
                if (info.GetSetMethod() == null) throw new InvalidOperationException("The property " + Name + " is read-only.");
                info.SetValue(item, Store.ConvertTo(value, info.PropertyType), null);
            }
        }
    }

    public class ItemProperties
    {
        internal ItemProperties(object parent) { Parent = parent; }

        public object Parent { get; private set; }

        /// <summary>The named property, or null when the item type has none of that name.</summary>
        public ItemProperty this[object Index]
        {
            get
            {
                PropertyInfo p = Parent.GetType().GetProperty(Index.ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                return p == null || p.GetIndexParameters().Length > 0 ? null : new ItemProperty(Parent, p);
            }
        }
    }

    /// <summary>What every stand-in item shares (in Outlook each item type repeats these members).</summary>
    public abstract class OutlookItem
    {
        internal static readonly DateTime None = new DateTime(4501, 1, 1);

        internal static OutlookItem Create(OlItemType type, MAPIFolder folder)
        {
            OutlookItem i = type == OlItemType.olContactItem ? new ContactItem()
                : type == OlItemType.olTaskItem ? new TaskItem()
                : type == OlItemType.olAppointmentItem ? (OutlookItem)new AppointmentItem()
                : new MailItem();
            i.Parent = folder;
            return i;
        }

        internal bool saved;

        protected OutlookItem(string messageClass)
        {
            MessageClass = messageClass;
            EntryID = "";
            CreationTime = LastModificationTime = DateTime.Now;
        }

        public string EntryID { get; private set; }
        public string MessageClass { get; set; }
        public dynamic Parent { get; private set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public DateTime CreationTime { get; private set; }
        public DateTime LastModificationTime { get; internal set; }
        public ItemProperties ItemProperties { get { return new ItemProperties(this); } }

        MAPIFolder Folder { get { return (MAPIFolder)Parent; } }

        /// <summary>The first Save puts the item in its folder (ItemAdd), later ones raise ItemChange.</summary>
        public void Save()
        {
            LastModificationTime = DateTime.Now;
            if (saved) { Folder.Items.RaiseChange(this); return; }
            Place(Folder);
        }

        internal void Place(MAPIFolder folder)
        {
            if (EntryID == "") { EntryID = folder.store.NewId(); folder.store.items[EntryID] = this; }
            Parent = folder;
            saved = true;
            folder.list.Add(this);
            folder.Items.RaiseAdd(this);
        }

        /// <summary>Moves the item to Deleted Items (BeforeItemMove with MoveTo null first); from there it is gone.</summary>
        public void Delete()
        {
            if (!saved) return;
            MAPIFolder from = Folder;
            // MoveTo is null here even though the item then goes to Deleted Items. Outlook passes
            // the Deleted Items folder for such a move and null only for a permanent delete.
            if (from.RaiseBeforeItemMove(this, null)) return;
            from.list.Remove(this);
            var deleted = from.store.DeletedItems;
            if (from == deleted) { from.store.items.Remove(EntryID); saved = false; return; }
            Place(deleted);
        }

        /// <summary>Moves the item (BeforeItemMove first) and returns it; its EntryID stays.</summary>
        public dynamic Move(MAPIFolder DestFldr)
        {
            if (saved)
            {
                if (Folder.RaiseBeforeItemMove(this, DestFldr)) return this;
                Folder.list.Remove(this);
            }
            Place(DestFldr);
            return this;
        }
    }

    public class ContactItem : OutlookItem
    {
        public ContactItem() : base("IPM.Contact") { Birthday = None; }

        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName
        {
            get { return string.Join(" ", new[] { FirstName, LastName }.Where(s => !string.IsNullOrEmpty(s))); }
            // The name is split only at the last space. "Mary Ann Lee" gives FirstName "Mary Ann"
            // and LastName "Lee", and "Lee, Mary" gives "Lee," and "Mary". Outlook instead parses
            // a full name into title, first, middle and last name and suffix, and also reads the
            // "Last, First" form.
            set { value = value ?? ""; int i = value.LastIndexOf(' '); FirstName = i < 0 ? "" : value.Substring(0, i); LastName = value.Substring(i + 1); }
        }
        public string Email1Address { get; set; }
        public DateTime Birthday { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public string CompanyName { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string AssistantName { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string ManagerName { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressCountry { get; set; }
    }

    public class TaskItem : OutlookItem
    {
        public TaskItem() : base("IPM.Task") { DueDate = None; }

        public DateTime DueDate { get; set; }
        public OlTaskStatus Status { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
    }

    public class AppointmentItem : OutlookItem
    {
        public AppointmentItem() : base("IPM.Appointment")
        {
            Recipients = new Recipients();
            Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            End = Start.AddMinutes(30);
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public bool AllDayEvent { get; set; }
        public bool IsRecurring { get; set; }
        public OlMeetingStatus MeetingStatus { get; set; }
        public OlResponseStatus ResponseStatus { get; set; }
        public Recipients Recipients { get; private set; }
    }

    public class MailItem : OutlookItem
    {
        string html;

        public MailItem() : base("IPM.Note")
        {
            Recipients = new Recipients();
            Attachments = new Attachments();
            SentOn = ReceivedTime = None;
            SenderEmailType = "SMTP";
        }

        public Recipients Recipients { get; private set; }
        public Attachments Attachments { get; private set; }
        public string To { get { return Recipients.Names(1); } set { Recipients.SetNames(1, value); } }
        public string CC { get { return Recipients.Names(2); } set { Recipients.SetNames(2, value); } }
        public string BCC { get { return Recipients.Names(3); } set { Recipients.SetNames(3, value); } }
        public string HTMLBody
        {
            get { return html ?? "<html><body><p>" + System.Net.WebUtility.HtmlEncode(Body ?? "") + "</p></body></html>"; }
            set { html = value; }
        }
        public bool Sent { get; internal set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedTime { get; set; }
        public string ReceivedByName { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public AddressEntry Sender { get { return SenderEmailAddress == null ? null : new AddressEntry(SenderName, SenderEmailAddress); } }
        public Account SendUsingAccount { get; set; }

        /// <summary>Sends the mail: it leaves its folder and lands in Sent Items as sent (ItemAdd there).</summary>
        public void Send()
        {
            MAPIFolder from = Parent;
            Store store = from.store;
            if (saved) from.list.Remove(this);
            Sent = true;
            SentOn = DateTime.Now;
            Account acc = SendUsingAccount ?? store.accounts.FirstOrDefault();
            SenderName = store.userName;
            SenderEmailAddress = acc != null ? acc.SmtpAddress : store.userAddress;
            ReceivedByName = "";
            LastModificationTime = DateTime.Now;
            // Sending is immediate here, and this same object lands in Sent Items and stays
            // usable. Outlook passes the mail through the Outbox, files a copy in Sent Items, and
            // the sent item object can no longer be used afterwards.
            Place(store.Folder(OlDefaultFolders.olFolderSentMail));
            store.app.CloseInspectorsOf(this);
        }
    }
}
