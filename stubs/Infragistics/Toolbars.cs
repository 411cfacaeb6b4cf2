// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinToolbars), written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Builds the main menu (MenuStrip), the toolbars (ToolStrip) and the popup menus (ContextMenuStrip)
    /// from the root tools on EndInit. Instances of a tool share the root tool's SharedProps.
    /// </summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        readonly RootToolsCollection m_tools;
        readonly UltraToolbarsCollection m_toolbars;
        readonly OptionSetCollection m_optionSets = new OptionSetCollection();
        readonly ToolbarSettings m_toolbarSettings = new ToolbarSettings();
        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
            m_tools = new RootToolsCollection(this);
            m_toolbars = new UltraToolbarsCollection(this);
        }

        public void BeginInit() { }

        /// <summary>
        /// Items are built only here, once, so tools and bars added after EndInit never appear.
        /// Infragistics shows them whenever they are added.
        /// </summary>
        public void EndInit()
        {
            Control host = DockWithinContainer;
            foreach (UltraToolbarsDockArea area in DockAreas)
            {
                if (area.DockedPosition == DockedPosition.Top)
                    host = area;
            }

            // Bars added later dock above the earlier ones: add the highest row first.
            List<UltraToolbar> bars = new List<UltraToolbar>(m_toolbars.Items);
            bars.Sort(delegate(UltraToolbar a, UltraToolbar b) { return b.DockedRow.CompareTo(a.DockedRow); });
            foreach (UltraToolbar bar in bars)
            {
                ToolStrip strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                if (!bar.IsMainMenuBar)
                {
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    if (ImageListLarge != null && UseLargeImagesOnToolbar)
                        strip.ImageScalingSize = ImageListLarge.ImageSize;
                }
                foreach (ToolBase tool in bar.NonInheritedTools)
                    AddItem(strip.Items, tool, bar.IsMainMenuBar);
                host.Controls.Add(strip);
                if (bar.IsMainMenuBar && DockWithinContainer is Form)
                    ((Form)DockWithinContainer).MainMenuStrip = (MenuStrip)strip;
                if (host is UltraToolbarsDockArea)
                    strip.SizeChanged += delegate { FitHeight(host); };
            }
            if (host is UltraToolbarsDockArea)
                FitHeight(host);
        }

        static void FitHeight(Control area)
        {
            int height = 0;
            foreach (Control strip in area.Controls)
                height += strip.Height;
            area.Height = height;
        }

        /// <summary>Adds the menu item / toolbar item showing one tool instance (and, for a popup, its root's tools).</summary>
        internal void AddItem(ToolStripItemCollection items, ToolBase tool, bool inMenu)
        {
            ToolBase root = tool.Root;
            if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
                items.Add(new ToolStripSeparator());

            ToolStripItem item;
            PopupMenuTool popup = root as PopupMenuTool;
            if (popup != null)
            {
                ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                foreach (ToolBase child in popup.Tools)
                    AddItem(dropDown.DropDownItems, child, true);
                dropDown.DropDownOpening += delegate { popup.OnBeforeToolDropdown(); };
                dropDown.DropDownOpened += delegate { popup.OnAfterToolDropdown(); };
                item = dropDown;
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += delegate { tool.OnUserClick(); };
            }

            item.Name = tool.Key;
            SharedProps props = root.SharedProps;
            EventHandler update = delegate
            {
                item.Text = props.Caption;
                item.Enabled = props.Enabled;
                item.Visible = props.Visible;
                // The large appearance's image wins whenever it is set, and both images resolve
                // against ImageListLarge. Infragistics picks small or large images by the
                // UseLargeImages settings and has a separate small image list.
                item.Image = ImageOf(props.AppearancesLarge.Appearance) ?? ImageOf(props.AppearancesSmall.Appearance);
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.ShortcutKeys = (Keys)props.Shortcut;
                    menuItem.Checked = props.Checked;
                }
                else if (item is ToolStripButton)
                    ((ToolStripButton)item).Checked = props.Checked;
            };
            update(null, EventArgs.Empty);
            props.Changed += update;
            items.Add(item);
        }

        Image ImageOf(Appearance appearance)
        {
            return appearance == null ? null : appearance.ResolveImage(ImageListLarge);
        }

        public RootToolsCollection Tools { get { return m_tools; } }

        public UltraToolbarsCollection Toolbars { get { return m_toolbars; } }

        public OptionSetCollection OptionSets { get { return m_optionSets; } }

        public ToolbarSettings ToolbarSettings { get { return m_toolbarSettings; } }

        /// <summary>Shows the popup menu tool with this key at the mouse position.</summary>
        public void ShowPopup(string popupMenuKey)
        {
            PopupMenuTool popup = m_tools[popupMenuKey] as PopupMenuTool;
            if (popup != null)
                popup.ShowPopup();
        }

        public int DesignerFlags { get; set; }

        public ContainerControl DockWithinContainer { get; set; }

        public Type DockWithinContainerBaseType { get; set; }

        public ImageList ImageListLarge { get; set; }

        /// <summary>
        /// ShowFullMenusDelay, Style and DesignerFlags are only stored, so the bars keep the
        /// standard ToolStrip look and menus show all their items at once. In Infragistics, Style
        /// sets the bars' visual style and ShowFullMenusDelay is the wait before a personalized
        /// menu shows its hidden tools.
        /// </summary>
        public int ShowFullMenusDelay { get; set; }

        public ToolbarStyle Style { get; set; }

        public bool UseLargeImagesOnToolbar { get; set; }

        public event ToolClickEventHandler ToolClick;

        internal void OnToolClick(ToolClickEventArgs e)
        {
            if (ToolClick != null)
                ToolClick(this, e);
        }
    }

    /// <summary>Designer dock strip: docks itself to its edge; the top one holds the manager's bars.</summary>
    public class UltraToolbarsDockArea : Control
    {
        DockedPosition m_dockedPosition;
        UltraToolbarsManager m_toolbarsManager;

        public DockedPosition DockedPosition
        {
            get { return m_dockedPosition; }
            set
            {
                m_dockedPosition = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
                    : value == DockedPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return m_toolbarsManager; }
            set
            {
                m_toolbarsManager = value;
                value.DockAreas.Add(this);
            }
        }
    }

    public class UltraToolbar
    {
        internal readonly string Key;
        internal UltraToolbarsManager Manager;
        readonly ToolsCollection m_tools;
        readonly ToolbarSettings m_settings = new ToolbarSettings();

        public UltraToolbar(string key)
        {
            Key = key;
            m_tools = new ToolsCollection(delegate { return Manager; });
        }

        /// <summary>
        /// DockedColumn is ignored, and every strip docks to the top in a row of its own. In
        /// Infragistics, bars with the same DockedRow sit side by side in column order.
        /// </summary>
        public int DockedColumn { get; set; }

        public int DockedRow { get; set; }

        public ToolsCollection NonInheritedTools { get { return m_tools; } }

        public ToolbarSettings Settings { get { return m_settings; } }

        /// <summary>
        /// Text is never shown by this stub. Infragistics shows it as the caption of a floating
        /// toolbar.
        /// </summary>
        public string Text { get; set; }

        public bool IsMainMenuBar { get; set; }
    }

    /// <summary>
    /// These settings are only stored, so no bar can float, be hidden or be customized, and grab
    /// handles are always hidden. In Infragistics, these settings switch those features and set the
    /// caption placement.
    /// </summary>
    public class ToolbarSettings
    {
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
        public DefaultableBoolean AllowCustomize { get; set; }
    }

    public class UltraToolbarsCollection
    {
        internal readonly List<UltraToolbar> Items = new List<UltraToolbar>();
        readonly UltraToolbarsManager m_manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager)
        {
            m_manager = manager;
        }

        public UltraToolbar this[string key]
        {
            get { return Items.Find(delegate(UltraToolbar bar) { return bar.Key == key; }); }
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar bar in toolbars)
            {
                bar.Manager = m_manager;
                Items.Add(bar);
            }
        }
    }

    public class OptionSetCollection
    {
        readonly List<OptionSet> m_items = new List<OptionSet>();

        public int Add(OptionSet optionSet)
        {
            m_items.Add(optionSet);
            return m_items.Count - 1;
        }
    }

    /// <summary>Tools of the manager, of a toolbar or of a popup menu; a missing key gives null.</summary>
    public class ToolsCollection : IEnumerable
    {
        readonly List<ToolBase> m_tools = new List<ToolBase>();
        readonly Func<UltraToolbarsManager> m_manager;

        internal ToolsCollection(Func<UltraToolbarsManager> manager)
        {
            m_manager = manager;
        }

        internal UltraToolbarsManager Manager { get { return m_manager(); } }

        public int Count { get { return m_tools.Count; } }

        public ToolBase this[int index] { get { return m_tools[index]; } }

        public ToolBase this[string key]
        {
            get { return m_tools.Find(delegate(ToolBase tool) { return tool.Key == key; }); }
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
            {
                tool.Parent = this;
                m_tools.Add(tool);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_tools.GetEnumerator();
        }
    }

    public class RootToolsCollection : ToolsCollection
    {
        internal RootToolsCollection(UltraToolbarsManager manager) : base(delegate { return manager; }) { }
    }

    /// <summary>A tool: the root definition in the manager's Tools, or an instance with the same key that shows it.</summary>
    public abstract class ToolBase
    {
        readonly SharedProps m_sharedProps = new SharedProps();
        readonly InstanceProps m_instanceProps = new InstanceProps();
        readonly string m_key;
        internal ToolsCollection Parent;

        protected ToolBase(string key)
        {
            m_key = key;
        }

        internal UltraToolbarsManager Manager { get { return Parent == null ? null : Parent.Manager; } }

        /// <summary>The manager's tool with this key (the tool itself when it is the root or not yet placed).</summary>
        internal ToolBase Root
        {
            get
            {
                UltraToolbarsManager manager = Manager;
                ToolBase root = manager == null ? null : manager.Tools[m_key];
                return root ?? this;
            }
        }

        public string Key { get { return m_key; } }

        public object Tag { get; set; }

        public SharedProps SharedProps { get { return Root.m_sharedProps; } }

        public InstanceProps InstanceProps { get { return m_instanceProps; } }

        public event BeforeToolDropdownEventHandler BeforeToolDropdown;

        public event ToolDropdownEventHandler AfterToolDropdown;

        internal void OnBeforeToolDropdown()
        {
            if (BeforeToolDropdown != null)
                BeforeToolDropdown(this, new BeforeToolDropdownEventArgs());
        }

        internal void OnAfterToolDropdown()
        {
            if (AfterToolDropdown != null)
                AfterToolDropdown(this, new ToolDropdownEventArgs());
        }

        /// <summary>A click on the item: a state button takes the new state, the others raise ToolClick.</summary>
        internal virtual void OnUserClick()
        {
            RaiseToolClick();
        }

        /// <summary>Raises the instance's ToolClick, then the manager's.</summary>
        internal void RaiseToolClick()
        {
            ToolClickEventArgs e = new ToolClickEventArgs(this);
            ButtonTool button = this as ButtonTool;
            if (button != null)
                button.OnToolClick(e);
            UltraToolbarsManager manager = Manager;
            if (manager != null)
                manager.OnToolClick(e);
        }
    }

    /// <summary>Caption, state and look shared by every instance of a tool.</summary>
    public class SharedProps
    {
        bool m_enabled = true, m_visible = true, m_checked;
        string m_caption;
        Shortcut m_shortcut;
        readonly AppearancesHolder m_appearancesLarge = new AppearancesHolder();
        readonly AppearancesHolder m_appearancesSmall = new AppearancesHolder();
        internal event EventHandler Changed;

        public bool Enabled { get { return m_enabled; } set { m_enabled = value; OnChanged(); } }

        public bool Visible { get { return m_visible; } set { m_visible = value; OnChanged(); } }

        public string Caption { get { return m_caption; } set { m_caption = value; OnChanged(); } }

        public AppearancesHolder AppearancesLarge { get { return m_appearancesLarge; } }

        public AppearancesHolder AppearancesSmall { get { return m_appearancesSmall; } }

        public ToolDisplayStyle DisplayStyle { get; set; }

        public Shortcut Shortcut { get { return m_shortcut; } set { m_shortcut = value; OnChanged(); } }

        /// <summary>State of a StateButtonTool.</summary>
        internal bool Checked { get { return m_checked; } set { m_checked = value; OnChanged(); } }

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class AppearancesHolder
    {
        public Appearance Appearance { get; set; }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        public event ToolClickEventHandler ToolClick;

        internal void OnToolClick(ToolClickEventArgs e)
        {
            if (ToolClick != null)
                ToolClick(this, e);
        }
    }

    /// <summary>Checkable tool; tools with the same OptionSetKey form a radio group.</summary>
    public class StateButtonTool : ToolBase
    {
        public StateButtonTool(string key, string optionSetKey) : base(key)
        {
            OptionSetKey = optionSetKey;
        }

        /// <summary>A change of state (from the user or from code) raises ToolClick.</summary>
        public bool Checked
        {
            get { return SharedProps.Checked; }
            set
            {
                if (SharedProps.Checked == value)
                    return;
                StateButtonTool root = (StateButtonTool)Root;
                UltraToolbarsManager manager = Manager;
                if (value && !string.IsNullOrEmpty(root.OptionSetKey) && manager != null)
                {
                    foreach (ToolBase tool in manager.Tools)
                    {
                        StateButtonTool other = tool as StateButtonTool;
                        if (other != null && other != root && other.OptionSetKey == root.OptionSetKey)
                            other.SharedProps.Checked = false;
                    }
                }
                SharedProps.Checked = value;
                RaiseToolClick();
            }
        }

        /// <summary>
        /// MenuDisplayStyle is ignored, so a menu item shows both its check mark and its image. In
        /// Infragistics, DisplayToolImage shows the tool's image in place of the check mark.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        public string OptionSetKey { get; set; }

        internal override void OnUserClick()
        {
            Checked = string.IsNullOrEmpty(((StateButtonTool)Root).OptionSetKey) ? !Checked : true;
        }
    }

    /// <summary>A menu: drop-down in a bar, or a context menu shown with ShowPopup.</summary>
    public class PopupMenuTool : ToolBase
    {
        readonly ToolsCollection m_tools;
        readonly PopupMenuSettings m_settings = new PopupMenuSettings();
        ContextMenuStrip m_contextMenu;

        public PopupMenuTool(string key) : base(key)
        {
            m_tools = new ToolsCollection(delegate { return Manager; });
        }

        public ToolsCollection Tools { get { return m_tools; } }

        /// <summary>Shows the root tool's menu at the mouse position.</summary>
        public void ShowPopup()
        {
            PopupMenuTool root = (PopupMenuTool)Root;
            if (root.m_contextMenu == null)
            {
                root.m_contextMenu = new ContextMenuStrip();
                foreach (ToolBase tool in root.Tools)
                    Manager.AddItem(root.m_contextMenu.Items, tool, true);
                root.m_contextMenu.Opened += delegate { root.OnAfterToolDropdown(); };
            }
            root.OnBeforeToolDropdown();
            root.m_contextMenu.Show(Cursor.Position);
        }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public PopupMenuSettings Settings { get { return m_settings; } }
    }

    public class PopupMenuSettings
    {
        /// <summary>
        /// SideStripText is never drawn. Infragistics shows it as a vertical text strip down the
        /// side of the menu.
        /// </summary>
        public string SideStripText { get; set; }
    }

    /// <summary>Radio group name; the grouping itself goes by StateButtonTool.OptionSetKey.</summary>
    public class OptionSet
    {
        /// <summary>
        /// The key is dropped, and the collection only counts its sets. In Infragistics an
        /// OptionSet keeps its key.
        /// </summary>
        public OptionSet(string key) { }
    }

    public enum GrabHandleStyle { None }

    public enum DockedPosition { Left, Right, Top, Bottom }

    public enum ToolbarStyle { Office2003 }

    public enum ToolDisplayStyle { ImageAndText }

    public enum StateButtonMenuDisplayStyle { DisplayToolImage }

    public enum DropDownArrowStyle { Standard }

    public class ToolClickEventArgs : EventArgs
    {
        readonly ToolBase m_tool;

        internal ToolClickEventArgs(ToolBase tool)
        {
            m_tool = tool;
        }

        public ToolBase Tool { get { return m_tool; } }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class BeforeToolDropdownEventArgs : EventArgs { }

    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

    public class ToolDropdownEventArgs : EventArgs { }

    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
}
