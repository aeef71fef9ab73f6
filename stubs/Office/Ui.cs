// Stand-in for Outlook's windows: the explorer window, the mail compose window and the
// PickFolder dialog, plain WinForms. The add-in's ribbons, the windows' command bars and the
// custom task panes are shown as tool-strip buttons and docked panels, redrawn when they change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace OfficeStandIn
{
    /// <summary>A tool strip showing fixed buttons, ribbons and command bars; rebuilt when their state changes.</summary>
    class Bar
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow };
        readonly ToolStripItem[] fixedItems;
        readonly RibbonBase[] ribbons;
        readonly CommandBars bars;
        string shown;

        internal Bar(Control host, ToolStripItem[] fixedItems, IEnumerable<RibbonBase> ribbons, string ribbonType, CommandBars bars)
        {
            this.fixedItems = fixedItems;
            this.ribbons = ribbons.Where(r => r.RibbonType == ribbonType).ToArray();
            this.bars = bars;
            host.Controls.Add(strip);
        }

        internal void Refresh()
        {
            var sig = new StringBuilder();
            var items = new List<ToolStripItem>();
            foreach (RibbonBase r in ribbons)
                foreach (RibbonTab t in r.Tabs.Where(t => t.Visible))
                {
                    items.Add(new ToolStripLabel("[" + t.Label + "]"));
                    foreach (RibbonGroup g in t.Groups.Where(g => g.Visible))
                    {
                        items.Add(new ToolStripSeparator());
                        items.AddRange(g.Items.Select(c => Ribbon(c, sig, false)));
                    }
                }
            foreach (CommandBar b in bars)
                foreach (CommandBarControl c in b.Controls)
                    items.Add(Command(c, sig, false));
            if (sig.ToString() == shown) return;
            shown = sig.ToString();
            strip.Items.Clear();
            strip.Items.AddRange(fixedItems);
            strip.Items.AddRange(items.ToArray());
        }

        static ToolStripItem Ribbon(RibbonControl c, StringBuilder sig, bool inMenu)
        {
            var cb = c as RibbonCheckBox;
            var menu = c as RibbonMenu;
            var split = c as RibbonSplitButton;
            bool check = cb != null ? cb.Checked : split != null && split.Checked;
            sig.Append(c.Label).Append(c.Enabled).Append(c.Visible).Append(check).Append('|');
            ToolStripItem item;
            if (menu != null)
            {
                var dd = inMenu ? new ToolStripMenuItem() : split != null ? new ToolStripSplitButton() : (ToolStripDropDownItem)new ToolStripDropDownButton();
                dd.DropDownItems.AddRange(menu.Items.Select(i => Ribbon(i, sig, true)).ToArray());
                if (split != null && dd is ToolStripSplitButton) ((ToolStripSplitButton)dd).ButtonClick += (s, e) => c.PerformClick();
                item = dd;
                sig.Append(')');
            }
            else
            {
                item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                item.Click += (s, e) => c.PerformClick();
            }
            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = check;
            if (item is ToolStripButton) ((ToolStripButton)item).Checked = check;
            item.Text = c.Label;
            item.Enabled = c.Enabled;
            item.Visible = c.Visible;
            return item;
        }

        static ToolStripItem Command(CommandBarControl c, StringBuilder sig, bool inMenu)
        {
            sig.Append(c.Caption).Append(c.Enabled).Append(c.Visible).Append('|');
            ToolStripItem item;
            var popup = c as CommandBarPopup;
            if (popup != null)
            {
                var dd = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
                foreach (CommandBarControl i in popup.Controls) dd.DropDownItems.Add(Command(i, sig, true));
                item = dd;
                sig.Append(')');
            }
            else
            {
                item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                item.Click += (s, e) => ((CommandBarButton)c).PerformClick();
            }
            item.Text = c.Caption;
            item.Enabled = c.Enabled;
            item.Visible = c.Visible;
            return item;
        }

        internal static void AddFolders(TreeNodeCollection nodes, Folders folders)
        {
            foreach (MAPIFolder f in folders)
            {
                TreeNode n = nodes.Add(f.Name);
                n.Tag = f;
                AddFolders(n.Nodes, f.Folders);
            }
        }
    }

    /// <summary>Outlook's main window: folders, the current folder's items (their selection is the Explorer's), ribbons, bars, task panes.</summary>
    public class ExplorerWindow : Form
    {
        readonly Microsoft.Office.Interop.Outlook.Application app;
        readonly Explorer explorer;
        readonly CustomTaskPaneCollection panes;
        readonly IEnumerable<RibbonBase> ribbons;
        readonly Bar bar;
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        readonly TableLayoutPanel paneBox = new TableLayoutPanel { Dock = DockStyle.Right, ColumnCount = 1 };
        readonly Timer timer = new Timer { Interval = 300 };
        string listed, panesShown;

        public ExplorerWindow(Microsoft.Office.Interop.Outlook.Application app, IEnumerable<RibbonBase> ribbons, CustomTaskPaneCollection panes)
        {
            this.app = app;
            this.panes = panes ?? new CustomTaskPaneCollection();
            this.ribbons = ribbons;
            explorer = app.ActiveExplorer();
            Text = "Outlook";
            Width = 1000;
            Height = 650;
            var tree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
            Bar.AddFolders(tree.Nodes, app.Session.Folders);
            tree.ExpandAll();
            tree.AfterSelect += (s, e) => { explorer.CurrentFolder = (MAPIFolder)e.Node.Tag; listed = null; };
            list.Columns.Add("Item", 450);
            list.Columns.Add("Modified", 150);
            list.SelectedIndexChanged += (s, e) => explorer.Select(list.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag).ToArray());
            Controls.Add(list);
            Controls.Add(paneBox);
            Controls.Add(tree);
            var newMail = new ToolStripButton("New Mail");
            newMail.Click += (s, e) => app.OpenNewMail();
            // Outlook before 2010 has no ribbon in its main window.
            var shown = new Version(app.Version).Major < 14 ? new RibbonBase[0] : ribbons;
            bar = new Bar(this, new ToolStripItem[] { newMail, new ToolStripSeparator() }, shown, "Microsoft.Outlook.Explorer", explorer.CommandBars);
            app.Inspectors.NewInspector += i => new ComposeWindow(i, this.ribbons).Show();
            timer.Tick += (s, e) => Redraw();
            timer.Start();
            Redraw();
            FormClosed += (s, e) => { timer.Stop(); app.RaiseQuit(); };
        }

        void Redraw()
        {
            bar.Refresh();
            MAPIFolder f = explorer.CurrentFolder;
            var items = f.Items.Cast<OutlookItem>().ToList();
            string sig = f.EntryID + string.Concat(items.Select(i => i.EntryID + i.LastModificationTime.Ticks));
            if (sig != listed)
            {
                listed = sig;
                Text = f.FolderPath + " - Outlook";
                list.Items.Clear();
                foreach (OutlookItem i in items)
                {
                    var c = i as ContactItem;
                    list.Items.Add(new ListViewItem(new[] { c != null ? c.FullName : i.Subject, i.LastModificationTime.ToString("g") }) { Tag = i });
                }
            }
            // Every visible pane goes into one column on the right, in rows of equal height, and
            // DockPosition is never read, whereas Office docks each pane on the side its
            // DockPosition names.
            var visible = panes.Cast<CustomTaskPane>().Where(p => p.Visible).ToList();
            sig = string.Concat(visible.Select(p => p.GetHashCode() + p.Title + p.Width));
            if (sig == panesShown) return;
            panesShown = sig;
            paneBox.Controls.Clear();
            paneBox.RowStyles.Clear();
            paneBox.RowCount = visible.Count;
            paneBox.Visible = visible.Count > 0;
            paneBox.Width = visible.Select(p => p.Width).DefaultIfEmpty(0).Max();
            foreach (CustomTaskPane p in visible)
            {
                paneBox.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / visible.Count));
                var box = new GroupBox { Text = p.Title, Dock = DockStyle.Fill };
                p.Control.Dock = DockStyle.Fill;
                box.Controls.Add(p.Control);
                paneBox.Controls.Add(box);
            }
        }
    }

    /// <summary>A mail compose window on an inspector: To, CC, Subject, Body, Send, compose ribbons and the inspector's bars.</summary>
    public class ComposeWindow : Form
    {
        public ComposeWindow(Inspector inspector, IEnumerable<RibbonBase> ribbons)
        {
            MailItem mail = inspector.CurrentItem as MailItem;
            Text = "Message";
            Width = 700;
            Height = 500;
            var body = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = mail.Body };
            body.TextChanged += (s, e) => mail.Body = body.Text;
            Controls.Add(body);
            Field("Subject", mail.Subject, v => mail.Subject = v);
            Field("CC", mail.CC, v => mail.CC = v);
            Field("To", mail.To, v => mail.To = v);
            var send = new ToolStripButton("Send");
            send.Click += (s, e) => mail.Send();
            var bar = new Bar(this, new ToolStripItem[] { send, new ToolStripSeparator() }, ribbons, "Microsoft.Outlook.Mail.Compose", inspector.CommandBars);
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) => bar.Refresh();
            timer.Start();
            bar.Refresh();
            Activated += (s, e) => inspector.app.activeInspector = inspector;
            inspector.Closed += () => { if (!IsDisposed) Close(); };
            FormClosed += (s, e) => { timer.Stop(); if (inspector.app.Inspectors.Cast<Inspector>().Contains(inspector)) inspector.Close(); };
        }

        void Field(string label, string value, Action<string> set)
        {
            var row = new Panel { Dock = DockStyle.Top, Height = 26 };
            var box = new TextBox { Dock = DockStyle.Fill, Text = value };
            box.TextChanged += (s, e) => set(box.Text);
            row.Controls.Add(box);
            row.Controls.Add(new Label { Text = label, Dock = DockStyle.Left, Width = 60 });
            Controls.Add(row);
        }
    }

    /// <summary>NameSpace.PickFolder's dialog: the folder tree, OK and Cancel.</summary>
    public class PickFolderDialog : Form
    {
        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        PickFolderDialog(NameSpace ns)
        {
            Text = "Select Folder";
            Width = 350;
            Height = 450;
            Bar.AddFolders(tree.Nodes, ns.Folders);
            tree.ExpandAll();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tree);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal static MAPIFolder Pick(NameSpace ns)
        {
            using (var d = new PickFolderDialog(ns))
                return d.ShowDialog() == DialogResult.OK && d.tree.SelectedNode != null ? (MAPIFolder)d.tree.SelectedNode.Tag : null;
        }
    }
}
