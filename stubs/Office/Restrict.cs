// Stand-in for Outlook's Items.Restrict filter language: the Jet form ([Prop] = "v", dates in the
// current culture's short date + short time, and/or/Not) and the DASL form (@SQL= with the
// urn:schemas:contacts names). A filter that does not parse throws, as in Outlook.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    internal class Filter
    {
        static readonly Dictionary<string, string> Dasl = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "urn:schemas:contacts:email1", "Email1Address" },
            { "urn:schemas:contacts:givenName", "FirstName" },
            { "urn:schemas:contacts:sn", "LastName" },
        };

        // A token: kind 'p' property, 's' quoted string, 'w' bare word, 'o' operator, '(' or ')'.
        struct Tok { public char Kind; public string Text; }

        readonly List<Tok> toks = new List<Tok>();
        int pos;
        readonly Func<object, bool> test;

        public static Func<object, bool> Parse(string filter)
        {
            return new Filter(filter).test;
        }

        Filter(string filter)
        {
            if (filter == null) throw new ArgumentException("Empty filter");
            bool sql = filter.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase);
            Tokenize(sql ? filter.Substring(5) : filter, sql);
            if (toks.Count == 0) throw new ArgumentException("Empty filter");
            test = Or();
            if (pos != toks.Count) Fail();
        }

        void Fail() { throw new ArgumentException("Cannot parse condition: " + (pos < toks.Count ? toks[pos].Text : "end of filter")); }

        void Tokenize(string s, bool sql)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '(' || c == ')') { toks.Add(new Tok { Kind = c, Text = c.ToString() }); i++; continue; }
                if (c == '[' && !sql)
                {
                    int e = s.IndexOf(']', i);
                    if (e < 0) Fail();
                    toks.Add(new Tok { Kind = 'p', Text = s.Substring(i + 1, e - i - 1) });
                    i = e + 1;
                    continue;
                }
                if (c == '"' || c == '\'')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= s.Length) throw new ArgumentException("Unterminated string in filter");
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    // In the DASL form a double-quoted text names a property.
                    toks.Add(new Tok { Kind = sql && c == '"' ? 'p' : 's', Text = sb.ToString() });
                    continue;
                }
                if ("=<>".IndexOf(c) >= 0)
                {
                    int n = (i + 1 < s.Length && "=>".IndexOf(s[i + 1]) >= 0 && c != '=') ? 2 : 1;
                    toks.Add(new Tok { Kind = 'o', Text = s.Substring(i, n) });
                    i += n;
                    continue;
                }
                int st = i;
                while (i < s.Length && !char.IsWhiteSpace(s[i]) && "()=<>\"'".IndexOf(s[i]) < 0) i++;
                string w = s.Substring(st, i - st);
                toks.Add(new Tok { Kind = sql && w.StartsWith("urn:", StringComparison.OrdinalIgnoreCase) ? 'p' : 'w', Text = w });
            }
        }

        bool IsWord(string w) { return pos < toks.Count && toks[pos].Kind == 'w' && toks[pos].Text.Equals(w, StringComparison.OrdinalIgnoreCase); }

        Func<object, bool> Or()
        {
            var left = And();
            while (IsWord("or")) { pos++; var l = left; var r = And(); left = o => l(o) || r(o); }
            return left;
        }

        Func<object, bool> And()
        {
            var left = Not();
            while (IsWord("and")) { pos++; var l = left; var r = Not(); left = o => l(o) && r(o); }
            return left;
        }

        Func<object, bool> Not()
        {
            if (IsWord("not")) { pos++; var f = Not(); return o => !f(o); }
            if (pos < toks.Count && toks[pos].Kind == '(')
            {
                pos++;
                var f = Or();
                if (pos >= toks.Count || toks[pos].Kind != ')') Fail();
                pos++;
                return f;
            }
            return Compare();
        }

        Func<object, bool> Compare()
        {
            if (pos >= toks.Count || toks[pos].Kind != 'p') Fail();
            string prop = toks[pos++].Text;
            if (prop.StartsWith("urn:", StringComparison.OrdinalIgnoreCase))
            {
                string mapped;
                if (!Dasl.TryGetValue(prop, out mapped)) throw new ArgumentException("Unknown property " + prop);
                prop = mapped;
            }
            if (IsWord("is"))
            {
                pos++;
                bool not = IsWord("not");
                if (not) pos++;
                if (!IsWord("null")) Fail();
                pos++;
                return o => IsEmpty(Get(o, prop)) != not;
            }
            // Only the operators =, <>, <, >, <= and >= are tokenized, so a DASL filter using like
            // or ci_startswith fails to parse here, unlike Outlook, which supports them in @SQL
            // filters.
            if (pos >= toks.Count || toks[pos].Kind != 'o') Fail();
            string op = toks[pos++].Text;
            if (pos >= toks.Count || (toks[pos].Kind != 's' && toks[pos].Kind != 'w')) Fail();
            string val = toks[pos++].Text;
            return o => Test(Get(o, prop), op, val);
        }

        static object Get(object item, string prop)
        {
            ItemProperty p = ((OutlookItem)item).ItemProperties[prop];
            if (p == null) throw new ArgumentException("The property \"" + prop + "\" is unknown.");
            return p.Value;
        }

        static bool IsEmpty(object v)
        {
            return v == null || (v is string && (string)v == "") || (v is DateTime && ((DateTime)v).Year == 4501);
        }

        static bool Test(object v, string op, string val)
        {
            int c;
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                if (val == "") return (op == "=") == (d.Year == 4501);
                DateTime f = DateTime.Parse(val, CultureInfo.CurrentCulture);
                // Equality is to the minute, as the filter's short time has no seconds.
                if (op == "=" || op == "<>") d = d.AddTicks(-(d.Ticks % TimeSpan.TicksPerMinute));
                c = d.CompareTo(f);
            }
            else if (v is bool)
                c = ((bool)v).CompareTo(bool.Parse(val));
            else if (v is int)
                c = ((int)v).CompareTo(int.Parse(val, CultureInfo.InvariantCulture));
            else
                c = string.Compare(v == null ? "" : v.ToString(), val, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                case ">=": return c >= 0;
            }
            throw new ArgumentException("Unknown operator " + op);
        }
    }
}
