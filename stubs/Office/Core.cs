// Stand-in for the Office command bars and COM add-ins (Microsoft.Office.Core): CommandBars,
// CommandBar, CommandBarControls, CommandBarButton (Click with ref bool), CommandBarPopup,
// COMAddIns/COMAddIn and the Mso* enums used. They hold their state; the stand-in windows show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4 }
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars : IEnumerable
    {
        internal readonly List<CommandBar> list = new List<CommandBar>();

        /// <summary>A window's bars start with its "Menu Bar".</summary>
        public CommandBars()
        {
            ActiveMenuBar = new CommandBar(this, "Menu Bar");
            list.Add(ActiveMenuBar);
        }

        public CommandBar ActiveMenuBar { get; private set; }
        public int Count { get { return list.Count; } }

        /// <summary>1-based index or bar name.</summary>
        public CommandBar this[object Index]
        {
            get { return Index is int ? list[(int)Index - 1] : list.First(b => b.Name == Index.ToString()); }
        }

        /// <summary>
        /// Only Name is used here. Position, MenuBar and Temporary are ignored, unlike Office,
        /// which docks the bar at Position and can make it the window's menu bar.
        /// </summary>
        public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
        {
            var bar = new CommandBar(this, Name as string ?? "Custom " + (list.Count + 1));
            list.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class CommandBar
    {
        readonly CommandBars owner;
        internal CommandBar(CommandBars owner, string name) { this.owner = owner; Name = name; Controls = new CommandBarControls(); }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; private set; }
        public void Delete() { owner.list.Remove(this); }
    }

    public class CommandBarControls : IEnumerable
    {
        internal readonly List<CommandBarControl> list = new List<CommandBarControl>();
        public int Count { get { return list.Count; } }
        public CommandBarControl this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }

        /// <summary>A button or a popup, by MsoControlType.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            // Only a boxed MsoControlType.msoControlPopup gives a popup. A plain int 10 or any
            // other type gives a button, unlike Office, which accepts the number and also builds
            // edit, combo and other control types. Id, Parameter and Before are ignored, so a new
            // control always goes at the end of the list.
            CommandBarControl c = Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            c.owner = this;
            list.Add(c);
            return c;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class CommandBarControl
    {
        internal CommandBarControls owner;
        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public void Delete() { owner.list.Remove(this); }
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>Clicks the button (when enabled), as the user does; returns CancelDefault.</summary>
        public bool PerformClick()
        {
            bool cancel = false;
            if (Enabled && Click != null) Click(this, ref cancel);
            return cancel;
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class COMAddIn
    {
        public string ProgId { get; internal set; }
        public string Description { get; internal set; }
        /// <summary>
        /// Setting Connect here only stores the flag, whereas in Office it loads or unloads that
        /// add-in.
        /// </summary>
        public bool Connect { get; set; } = true;
    }

    public class COMAddIns : IEnumerable
    {
        readonly List<COMAddIn> list = new List<COMAddIn>();
        public int Count { get { return list.Count; } }

        /// <summary>1-based index or ProgId.</summary>
        public COMAddIn Item(object Index)
        {
            return Index is int ? list[(int)Index - 1] : list.First(a => a.ProgId == Index.ToString());
        }

        /// <summary>Registers another installed add-in (driving method of the stand-in).</summary>
        public COMAddIn Add(string progId, string description)
        {
            var a = new COMAddIn { ProgId = progId, Description = description };
            list.Add(a);
            return a;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }
}
