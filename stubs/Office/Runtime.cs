// Stand-in for the Office add-in runtime (VSTO): Microsoft.Office.Tools (custom task panes),
// Microsoft.Office.Tools.Ribbon (RibbonBase, the ribbon controls, their factory and events) and
// Microsoft.Office.Tools.Outlook (Factory, OutlookAddInBase). Controls hold their state and raise
// their events; the stand-in windows render them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// Models the add-in's object graph as plain state: task panes kept in a list, a ribbon tree of
    /// tabs, groups and controls made by a RibbonFactory, and an add-in base that holds one Factory
    /// and one pane collection. Nothing here fires by itself; Load, Click and Startup run only when
    /// PerformLoad, PerformClick or OnStartup is called, and a disabled control ignores
    /// PerformClick. A check box flips Checked before its Click handlers run.
    /// </summary>
    public class CustomTaskPane
    {
        internal CustomTaskPane(UserControl control, string title) { Control = control; Title = title; Width = 300; }
        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;
    }

    public class CustomTaskPaneCollection : IEnumerable
    {
        internal readonly List<CustomTaskPane> list = new List<CustomTaskPane>();
        public int Count { get { return list.Count; } }
        public CustomTaskPane this[int index] { get { return list[index]; } }

        public CustomTaskPane Add(UserControl control, string title)
        {
            var p = new CustomTaskPane(control, title);
            list.Add(p);
            return p;
        }

        public bool Remove(CustomTaskPane customTaskPane) { return list.Remove(customTaskPane); }
        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs { }

    public class RibbonControlEventArgs : EventArgs
    {
        internal RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; private set; }
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
    }

    public abstract class RibbonBase : IDisposable
    {
        protected RibbonBase(RibbonFactory factory) { Factory = factory; Tabs = new List<RibbonTab>(); }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        /// <summary>Where it shows: "Microsoft.Outlook.Explorer" or "Microsoft.Outlook.Mail.Compose".</summary>
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; private set; }

        public event RibbonUIEventHandler Load;

        /// <summary>Raises Load, as Office does when the ribbon is first shown.</summary>
        public void PerformLoad() { if (Load != null) Load(this, new RibbonUIEventArgs()); }

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    public class RibbonTab
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        public event RibbonControlEventHandler Click;

        /// <summary>Clicks the control as the user does: nothing happens while it is disabled.</summary>
        public virtual void PerformClick()
        {
            if (Enabled && Click != null) Click(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public RibbonControlSize ControlSize { get; set; }
    }

    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }

        /// <summary>Toggles Checked, then raises Click (when enabled).</summary>
        public override void PerformClick()
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class RibbonMenu : RibbonButton
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonSplitButton : RibbonMenu
    {
        public bool Checked { get; set; }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.Office.Tools.Ribbon;

    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    /// <summary>What the runtime gives an Outlook add-in; the host sets Application, calls OnStartup and asks CreateRibbonObjects.</summary>
    public abstract class OutlookAddInBase
    {
        public Microsoft.Office.Interop.Outlook.Application Application { get; set; }
        public Factory Factory { get; } = new Factory();
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();

        public event EventHandler Startup;

        public void OnStartup() { if (Startup != null) Startup(this, EventArgs.Empty); }

        public virtual RibbonBase[] CreateRibbonObjects() { return new RibbonBase[0]; }
    }
}
