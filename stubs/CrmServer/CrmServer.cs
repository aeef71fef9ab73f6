// Stand-in for the Evdeza CRM server, its accounts (sign-in) service, its licence check and its
// sales-inbox page: one HTTPS program on loopback that keeps its records in memory, seeded from
// crmdata.xml, and answers each request in the shape that EvdezaCRMHandler parses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

/// <summary>
/// Serves one HTTPS request at a time from Main's loop, where Handle merges the query-string and
/// body form fields and routes on the path. For the CRM API it first looks up the token from the
/// Authorization header in the tokens table that the sign-in route fills, then routes on the
/// olAction parameter. Records of all modules sit together in the recs list, tagged by module name.
/// They are seeded from an XML file with stamps one day back, and nextId starts above the largest
/// seeded id. Deleting only sets a flag: Find and Live skip flagged records, while GET_DELETED_
/// still reports them. Change queries compare whole-second stamps from Now with lastsynctime, and
/// use CSrc and MSrc to hold back a user's own changes from that user.
/// </summary>
class Rec
{
    public string Id, Module, Owner, CSrc, MSrc; // CSrc/MSrc: the user whose sync created/last modified it
    public DateTime Created, Modified;
    public bool Deleted;
    public Dictionary<string, string> F = new Dictionary<string, string>();
    public string this[string k] { get { string v; return F.TryGetValue(k, out v) ? v : ""; } }
}

class User { public string Id, Email, Password, Name; }

static class CrmServer
{
    const string TF = "yyyy-MM-dd HH:mm:ss";
    static readonly Dictionary<string, string> Items = new Dictionary<string, string> {
        { "Contacts", "contactitem" }, { "Tasks", "taskitem" }, { "Events", "eventitem" }, { "Leads", "leaditem" },
        { "Potentials", "potentialitem" }, { "Cases", "caseitem" }, { "Mails", "mailitem" }, { "Attachments", "attachment" } };
    static readonly List<User> users = new List<User>();
    static readonly Dictionary<string, User> tokens = new Dictionary<string, User>();
    static readonly List<Rec> recs = new List<Rec>();
    static long nextId = 100001, attachLimit = 1000000;

    static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("CRM_PORT") ?? "8443";
        long.TryParse(Environment.GetEnvironmentVariable("CRM_ATTACH_LIMIT") ?? "1000000", out attachLimit);
        Seed(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "crmdata.xml"));
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("https://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("CRM stand-in on https://127.0.0.1:" + port + "/");
        // One request at a time: the store needs no locks and time stamps stay ordered.
        while (true)
        {
            HttpListenerContext c = listener.GetContext();
            int code = 200; string type = "text/xml; charset=utf-8", body;
            try { body = Handle(c.Request, ref code, ref type); }
            catch (Exception e) { code = 500; body = Xml("<error><code>SERVER_ERROR</code><message>" + Esc(e.Message) + "</message></error>"); }
            Console.WriteLine(DateTime.Now.ToString(TF) + " " + code + " " + c.Request.Url.AbsolutePath + " " + Param(Form(c.Request.Url.Query.TrimStart('?')), "olAction"));
            byte[] b = Encoding.UTF8.GetBytes(body);
            c.Response.StatusCode = code; c.Response.ContentType = type; c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length); c.Response.Close();
        }
    }

    static void Seed(string file)
    {
        XmlDocument d = new XmlDocument(); d.Load(file);
        DateTime seeded = Now().AddDays(-1);
        foreach (XmlElement u in d.DocumentElement.SelectNodes("user"))
            users.Add(new User { Id = u.GetAttribute("id"), Email = u.GetAttribute("email"), Password = u.GetAttribute("password"), Name = u.GetAttribute("name") });
        foreach (string m in Items.Keys)
            foreach (XmlElement e in d.DocumentElement.SelectNodes(m + "/*"))
            {
                Rec r = new Rec { Id = e.GetAttribute("entityid"), Module = m, Owner = e.GetAttribute("owner"), Created = seeded, Modified = seeded };
                Set(r, e); recs.Add(r);
                nextId = Math.Max(nextId, long.Parse(r.Id) + 1);
            }
    }

    static string Handle(HttpListenerRequest rq, ref int code, ref string type)
    {
        string path = rq.Url.AbsolutePath;
        Dictionary<string, string> q = Form(rq.Url.Query.TrimStart('?'));
        using (StreamReader sr = new StreamReader(rq.InputStream, Encoding.UTF8))
            foreach (var kv in Form(sr.ReadToEnd())) q[kv.Key] = kv.Value;

        // Accounts service: iamurl = 127.0.0.1:PORT/accounts/
        if (path.StartsWith("/accounts/apiauthtoken/nb/create"))
        {
            type = "application/json";
            User u = users.FirstOrDefault(x => x.Email.Equals(Param(q, "EMAIL_ID"), StringComparison.OrdinalIgnoreCase));
            if (u == null) return "{\"status\":false,\"cause\":\"NO_SUCH_USER\"}";
            if (u.Password != Param(q, "PASSWORD")) return "{\"status\":false,\"cause\":\"INVALID_PASSWORD\"}";
            string t = Guid.NewGuid().ToString("N");
            tokens[t] = u;
            return "{\"status\":true,\"token\":\"" + t + "\"}";
        }
        if (path.StartsWith("/accounts/apiauthtoken/delete"))
        {
            type = "application/json";
            return tokens.Remove(Param(q, "AUTHTOKEN")) ? "{\"result\":\"TRUE\"}" : "{\"result\":\"FALSE\",\"cause\":\"INVALID_TOKEN\"}";
        }
        // Sales-inbox page: crmsalesinboxurl = 127.0.0.1:PORT/crmwidget, address in ?email=
        if (path.StartsWith("/crmwidget"))
        {
            type = "text/html; charset=utf-8";
            return Inbox(Param(q, "email"));
        }
        if (!path.StartsWith("/crm/services/EvdezaCRMSoapAPI"))
        {
            code = 404;
            return Xml("<error><code>NOT_FOUND</code><message>" + Esc(path) + "</message></error>");
        }

        // CRM API: crmurl = 127.0.0.1:PORT/crm
        string auth = (rq.Headers["Authorization"] ?? "").Trim();
        if (auth.StartsWith("Evdeza-authtoken ")) auth = auth.Substring("Evdeza-authtoken ".Length).Trim();
        User user;
        if (!tokens.TryGetValue(auth, out user))
        {
            code = 401;
            return Xml("<error><code>INVALID_TICKET</code><message>Invalid authtoken</message></error>");
        }
        string act = Param(q, "olAction");
        bool org = Param(q, "syncorgdata").Equals("true", StringComparison.OrdinalIgnoreCase);
        if (act == "LICENSECHECK")
            return Xml("<licensecheck>NOTALLOWED</licensecheck><zuid>" + user.Id + "</zuid>");
        if (act == "USER_ROLE")
            return Xml("<userInRole>true,true,true,true</userInRole>");
        if (act.StartsWith("GET_ADDED_") || act.StartsWith("GET_UPDATED_"))
            return Changes(Mod(act.Substring(act.IndexOf('_', 4) + 1)), act.StartsWith("GET_ADDED_"), q, user, org);
        if (act.StartsWith("GET_DELETED_"))
        {
            string m = Mod(act.Substring("GET_DELETED_".Length)), root = "deleted" + m.ToLower();
            string ids = string.Concat(Doc(Param(q, "bulkxml")).DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(e => e.GetAttribute("entityid")).Where(id => recs.Any(r => r.Id == id && r.Module == m && r.Deleted)).Select(id => id + ";"));
            return "<" + root + ">" + ids + "</" + root + ">";
        }
        if (act == "ADD" || act == "MODIFY" || act == "DELETE")
        {
            string results = Update(Mod(Param(q, "moduletype")), act, q, user, org, true);
            return act == "DELETE" ? results : Xml(results); // the client adds a DELETE answer as it is
        }
        if (act == "BULKCRUD")
            return Xml(Update(Mod(Param(q, "moduletype")), Param(q, "crudAction").ToUpper(), q, user, false, false));
        if (act == "SEARCHBYEMAIL")
            return Xml(Search(Mod(Param(q, "moduletype")), Param(q, "emailId"), q.ContainsKey("subModule")));
        if (act == "ADDMAIL")
            return Xml(AddMail(Doc(Param(q, "bulkxml")).DocumentElement, user));
        if (act == "NewAddCase")
        {
            XmlElement m = Doc(Param(q, "messageDetails")).DocumentElement;
            StringBuilder sb = new StringBuilder();
            List<string> cids = Split(Val(m, "entityid"));
            if (cids.Count == 0) cids.Add("");
            foreach (string cid in cids)
            {
                if (cid != "" && Find("Contacts", cid) == null) { sb.Append("<result contactid=\"" + Esc(cid) + "\" status=\"notfound\"/>"); continue; }
                Rec c = New("Cases", user.Id);
                foreach (string f in new[] { "subject", "casestatus", "type", "emailid", "datesent" }) c.F[f] = Val(m, f);
                c.F["description"] = Param(q, "mailContent");
                c.F["contactid"] = cid;
                sb.Append("<result entityid=\"" + c.Id + "\" contactid=\"" + Esc(cid) + "\" status=\"added\"/>");
            }
            return Xml(sb.ToString());
        }
        if (act == "ADDATTACHSTOEMAILFROMSENTITEM")
        {
            byte[] data = Convert.FromBase64String(Param(q, "fcontent"));
            if (data.Length > attachLimit) return Xml("<status>sizeexceeds</status>");
            StringBuilder sb = new StringBuilder();
            foreach (string eid in Split(Param(q, "eid")))
            {
                if (Find("Mails", eid) == null && Find("Cases", eid) == null) { sb.Append("<result eid=\"" + Esc(eid) + "\" status=\"notfound\"/>"); continue; }
                Rec a = New("Attachments", user.Id);
                a.F["parentid"] = eid; a.F["fname"] = Param(q, "fname"); a.F["fsize"] = data.Length.ToString(); a.F["content"] = Param(q, "fcontent");
                sb.Append("<result eid=\"" + Esc(eid) + "\" attachmentid=\"" + a.Id + "\" status=\"added\"/>");
            }
            return Xml(sb.ToString());
        }
        code = 400;
        return Xml("<error><code>UNKNOWN_ACTION</code><message>" + Esc(act) + "</message></error>");
    }

    /// GET_ADDED_*/GET_UPDATED_*: 500 a page from start_index; the first page of GET_ADDED holds syncTime.
    static string Changes(string m, bool added, Dictionary<string, string> q, User u, bool org)
    {
        DateTime lst;
        if (!DateTime.TryParseExact(Param(q, "lastsynctime"), TF, CultureInfo.InvariantCulture, DateTimeStyles.None, out lst)
            && !DateTime.TryParse(Param(q, "lastsynctime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out lst))
            lst = DateTime.MinValue;
        int start; int.TryParse(Param(q, "start_index"), out start);
        string root = (added ? "added" : "updated") + m.ToLower();
        StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><" + root + ">");
        if (added && start == 0)
        {
            // Stamps are whole seconds: waiting for the next second puts every later change after syncTime.
            DateTime now = Now();
            sb.Append("<syncTime>" + now.ToString(TF, CultureInfo.InvariantCulture) + "</syncTime>");
            while (Now() == now) Thread.Sleep(20);
        }
        // A record that the user's own sync created or last changed is not sent back to that user.
        IEnumerable<Rec> list = recs.Where(r => r.Module == m && !r.Deleted && (org || r.Owner == u.Id) && (added
            ? r.Created > lst && r.CSrc != u.Id
            : r.Modified > lst && r.MSrc != u.Id && (r.Created <= lst || r.CSrc == u.Id)));
        foreach (Rec r in list.Skip(start).Take(500))
            sb.Append(Record(r, Items[m], r.F.Keys));
        return sb.Append("</" + root + ">").ToString();
    }

    /// Updateitems (dupCheck) and BULKCRUD: one result element per record.
    static string Update(string m, string act, Dictionary<string, string> q, User u, bool org, bool dupCheck)
    {
        StringBuilder sb = new StringBuilder();
        if (act == "DELETE" && q.ContainsKey("idlist"))
        {
            foreach (string id in Split(Param(q, "idlist")))
                sb.Append(Result(null, id, Delete(m, id)));
            return sb.ToString();
        }
        foreach (XmlElement e in Doc(Param(q, "bulkxml")).DocumentElement.ChildNodes.OfType<XmlElement>())
        {
            if (m == "Events") FromUser(e);
            string entryid = e.GetAttribute("entryid"), id = e.GetAttribute("entityid");
            if (act == "ADD")
            {
                string key = Key(m, f => Val(e, f));
                Rec dup = dupCheck && key != null ? recs.FirstOrDefault(r => r.Module == m && !r.Deleted && (org || r.Owner == u.Id) && Key(m, f => r[f]) == key) : null;
                if (dup != null) { sb.Append(Result(entryid, dup.Id, "duplicate")); continue; }
                Rec n = New(m, u.Id);
                Set(n, e); n.CSrc = n.MSrc = u.Id;
                sb.Append(Result(entryid, n.Id, "added"));
            }
            else if (act == "MODIFY")
            {
                Rec r = Find(m, id);
                if (r != null) { Set(r, e); r.Modified = Now(); r.MSrc = u.Id; }
                sb.Append(Result(entryid, id, r == null ? "notfound" : "updated"));
            }
            else if (act == "DELETE")
                sb.Append(Result(entryid, id, Delete(m, id)));
            else throw new ArgumentException("unknown action " + act);
        }
        return sb.ToString();
    }

    /// An event as the user sends it: a timed event's times in the user's (this machine's) local time,
    /// stored in GMT; an all-day event's dates as they are, an end at midnight as 23:59 of the day
    /// before; recipients "None" for no attendees.
    static void FromUser(XmlElement e)
    {
        bool allDay = Val(e, "allday").Equals("true", StringComparison.OrdinalIgnoreCase);
        foreach (XmlElement f in e.ChildNodes.OfType<XmlElement>())
        {
            DateTime t;
            if (f.Name == "recipients" && f.InnerText.Trim() == "None") f.InnerText = "";
            if ((f.Name != "startdate" && f.Name != "duedate") || !DateTime.TryParse(f.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) continue;
            if (!allDay) t = DateTime.SpecifyKind(t, DateTimeKind.Local).ToUniversalTime();
            else if (f.Name == "duedate" && t.TimeOfDay == TimeSpan.Zero) t = t.AddMinutes(-1);
            f.InnerText = t.ToString(TF, CultureInfo.InvariantCulture);
        }
    }

    /// The duplicate key of a record: e-mail (else first and last name) for contacts and leads,
    /// subject and due date for tasks, subject, start and end for events; none for other modules.
    static string Key(string m, Func<string, string> f)
    {
        if (m == "Contacts" || m == "Leads")
            return f("emailaddress") != "" ? "e:" + f("emailaddress").ToLowerInvariant() : "n:" + f("firstname").ToLowerInvariant() + "|" + f("lastname").ToLowerInvariant();
        if (m == "Tasks") return f("subject") + "|" + f("duedate");
        if (m == "Events") return f("subject") + "|" + f("startdate") + "|" + f("duedate");
        return null;
    }

    static string Delete(string m, string id)
    {
        Rec r = Find(m, id);
        if (r == null) return "notfound";
        r.Deleted = true; r.Modified = Now();
        return "deleted";
    }

    /// SEARCHBYEMAIL: contacts or leads whose e-mail holds one of the ';'-separated values; potentials
    /// by name, or (subModule=Contacts) those of the contacts so found.
    static string Search(string m, string value, bool byContacts)
    {
        List<string> terms = Split(value.ToLowerInvariant());
        Func<Rec, string, bool> match = (r, f) => terms.Any(t => r[f].ToLowerInvariant().Contains(t));
        IEnumerable<Rec> hits;
        if (m == "Potentials")
        {
            List<string> cids = Live("Contacts").Where(c => match(c, "emailaddress")).Select(c => c.Id).ToList();
            hits = Live(m).Where(p => byContacts ? cids.Contains(p["contactid"]) : match(p, "potentailname"));
        }
        else hits = Live(m).Where(r => match(r, "emailaddress"));
        StringBuilder sb = new StringBuilder();
        foreach (Rec r in hits)
        {
            if (m == "Potentials") { sb.Append(Record(r, Items[m], new[] { "potentailname", "closingdate", "stage", "Accountname" })); continue; }
            Rec shown = new Rec { Id = r.Id };
            shown.F["fullname"] = (r["firstname"] + " " + r["lastname"]).Trim();
            shown.F["emailaddress"] = r["emailaddress"];
            shown.F["companyname"] = r["accountname"];
            sb.Append(Record(shown, Items[m], shown.F.Keys));
        }
        return sb.ToString();
    }

    /// ADDMAIL: files the mail with the records named in relatedto, else with the records of the
    /// search modules whose e-mail is one of the mail's addresses, else with a new record of the
    /// create module. One stored mail and one result per record.
    static string AddMail(XmlElement mail, User u)
    {
        List<KeyValuePair<Rec, string>> to = new List<KeyValuePair<Rec, string>>();
        List<string> ids = Split(Val(mail, "relatedto")), mods = Split(Val(mail, "module"));
        for (int i = 0; i < ids.Count; i++)
        {
            Rec r = Find(Mod(mods[Math.Min(i, mods.Count - 1)]), ids[i]);
            if (r != null) to.Add(new KeyValuePair<Rec, string>(r, "added"));
        }
        if (ids.Count == 0)
        {
            string addrs = Val(mail, "addmailto");
            if (addrs == "")
                addrs = Val(mail, "isSent").ToLower() == "true" ? Val(mail, "toEmails") + ";" + Val(mail, "ccEmails") + ";" + Val(mail, "bccEmails") : Val(mail, "SenderEmail");
            List<string> list = Split(addrs.ToLowerInvariant());
            foreach (string m in Split(Val(mail, "search")))
                to.AddRange(Live(Mod(m)).Where(r => list.Contains(r["emailaddress"].ToLowerInvariant())).Select(r => new KeyValuePair<Rec, string>(r, "added")));
            if (to.Count == 0 && Val(mail, "create") != "" && list.Count > 0)
            {
                Rec n = New(Mod(Val(mail, "create")), u.Id);
                n.F["lastname"] = list[0].Split('@')[0];
                n.F["emailaddress"] = list[0];
                to.Add(new KeyValuePair<Rec, string>(n, "created"));
            }
        }
        StringBuilder sb = new StringBuilder();
        foreach (var t in to.GroupBy(t => t.Key).Select(g => g.First()))
        {
            Rec ml = New("Mails", u.Id);
            foreach (XmlElement e in mail.ChildNodes.OfType<XmlElement>())
                if (!new[] { "module", "relatedto", "search", "create", "addmailto" }.Contains(e.Name)) ml.F[e.Name] = e.InnerText;
            ml.F["relatedmodule"] = t.Key.Module;
            ml.F["relatedid"] = t.Key.Id;
            sb.Append("<result mailid=\"" + ml.Id + "\" module=\"" + t.Key.Module + "\" entityid=\"" + t.Key.Id + "\" status=\"" + t.Value + "\"/>");
        }
        return sb.ToString();
    }

    /// The sales-inbox page: contacts and leads with this e-mail, their potentials, cases and mails.
    static string Inbox(string email)
    {
        StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>Sales inbox</title></head><body><h3>" + WebUtility.HtmlEncode(email) + "</h3>");
        List<Rec> people = Live("Contacts").Concat(Live("Leads")).Where(r => email != "" && r["emailaddress"].Equals(email, StringComparison.OrdinalIgnoreCase)).ToList();
        if (people.Count == 0) sb.Append("<p>No CRM record has this address.</p>");
        foreach (Rec p in people)
        {
            sb.Append("<h4>" + p.Module.TrimEnd('s') + ": " + WebUtility.HtmlEncode((p["firstname"] + " " + p["lastname"]).Trim()) + "</h4><p>" + WebUtility.HtmlEncode(p["accountname"]) + "</p><ul>");
            foreach (Rec o in Live("Potentials").Where(o => o["contactid"] == p.Id))
                sb.Append("<li>Potential: " + WebUtility.HtmlEncode(o["potentailname"] + " (" + o["stage"] + ", " + o["closingdate"] + ")") + "</li>");
            foreach (Rec c in Live("Cases").Where(c => c["contactid"] == p.Id))
                sb.Append("<li>Case: " + WebUtility.HtmlEncode(c["subject"] + " (" + c["casestatus"] + ")") + "</li>");
            foreach (Rec ml in Live("Mails").Where(ml => ml["relatedid"] == p.Id))
                sb.Append("<li>Mail: " + WebUtility.HtmlEncode(ml["subject"] + " (" + ml["senton"] + ")") + string.Concat(Live("Attachments").Where(a => a["parentid"] == ml.Id).Select(a => ", " + WebUtility.HtmlEncode(a["fname"]))) + "</li>");
            sb.Append("</ul>");
        }
        return sb.Append("</body></html>").ToString();
    }

    static Rec New(string m, string owner)
    {
        Rec r = new Rec { Id = (nextId++).ToString(), Module = m, Owner = owner, Created = Now(), Modified = Now() };
        recs.Add(r);
        return r;
    }
    static Rec Find(string m, string id) { return recs.FirstOrDefault(r => r.Module == m && r.Id == id && !r.Deleted); }
    static IEnumerable<Rec> Live(string m) { return recs.Where(r => r.Module == m && !r.Deleted); }
    static void Set(Rec r, XmlElement e) { foreach (XmlElement c in e.ChildNodes.OfType<XmlElement>()) r.F[c.Name] = c.InnerText; }
    static string Mod(string s) { return Items.Keys.First(m => m.Equals(s.Trim(), StringComparison.OrdinalIgnoreCase)); }
    static DateTime Now() { DateTime n = DateTime.Now; return n.AddTicks(-(n.Ticks % TimeSpan.TicksPerSecond)); }
    static string Val(XmlElement e, string name) { XmlNode n = e.SelectSingleNode(name); return n == null ? "" : n.InnerText.Trim(); }
    static List<string> Split(string s) { return s.Split(';').Select(x => x.Trim()).Where(x => x != "").ToList(); }
    static string Param(Dictionary<string, string> q, string k) { string v; return q.TryGetValue(k, out v) ? v : ""; }
    static string Esc(string s) { return System.Security.SecurityElement.Escape(s); }
    static string Xml(string inner) { return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><response>" + inner + "</response>"; }
    static string Result(string entryid, string entityid, string status)
    {
        return "<result" + (string.IsNullOrEmpty(entryid) ? "" : " entryid=\"" + Esc(entryid) + "\"") + " entityid=\"" + Esc(entityid) + "\" status=\"" + status + "\"/>";
    }
    static string Record(Rec r, string name, IEnumerable<string> fields)
    {
        return "<" + name + " entityid=\"" + r.Id + "\">" + string.Concat(fields.Select(f => "<" + f + ">" + Esc(r[f]) + "</" + f + ">")) + "</" + name + ">";
    }
    static XmlDocument Doc(string xml) { XmlDocument d = new XmlDocument { XmlResolver = null }; d.LoadXml(xml); return d; }
    static Dictionary<string, string> Form(string s)
    {
        Dictionary<string, string> f = new Dictionary<string, string>();
        foreach (string p in s.Split('&'))
        {
            int i = p.IndexOf('=');
            if (i > 0) f[WebUtility.UrlDecode(p.Substring(0, i))] = WebUtility.UrlDecode(p.Substring(i + 1));
        }
        return f;
    }
}
