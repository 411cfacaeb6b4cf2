// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinDock), written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Lays groups of controls out on the edges of HostControl: one docked Panel (plus a Splitter) per
    /// DockControls call, the group split inside it. The area docked last fills what is left.
    /// </summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        readonly ControlPanesCollection m_controlPanes = new ControlPanesCollection();
        internal readonly List<DockAreaPane> Areas = new List<DockAreaPane>();

        public UltraDockManager(IContainer container)
        {
            container.Add(this);
            m_controlPanes.Manager = this;
        }

        public void BeginInit() { }

        public void EndInit() { }

        public Control HostControl { get; set; }

        public DockAreaLayoutStyle LayoutStyle { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowPinButton { get; set; }

        public bool ShowToolTips { get; set; }

        public bool ShowMinimizeButton { get; set; }

        public ControlPanesCollection ControlPanes { get { return m_controlPanes; } }

        public void SuspendLayout()
        {
            HostControl.SuspendLayout();
        }

        public void ResumeLayout()
        {
            HostControl.ResumeLayout();
        }

        /// <summary>
        /// Docks the group on the given edge, stacked (VerticalSplit) or side by side (HorizontalSplit),
        /// and returns its area, whose Panes are the controls' panes in order.
        /// </summary>
        public DockAreaPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle childPaneStyle)
        {
            DockStyle edge = location == DockedLocation.DockedLeft ? DockStyle.Left : DockStyle.Bottom;
            DockAreaPane area = new DockAreaPane(edge);
            Fill(area.Panel, controls, childPaneStyle == ChildPaneStyle.VerticalSplit);
            foreach (Control control in controls)
            {
                DockableControlPane pane = new DockableControlPane(area, control);
                area.Panes.Add(pane);
                m_controlPanes.Add(pane);
            }

            if (Areas.Count > 0)
            {
                DockAreaPane previous = Areas[Areas.Count - 1];
                previous.Panel.Dock = previous.Edge;
                previous.Splitter.Visible = true;
            }
            area.Panel.Dock = DockStyle.Fill;
            area.Splitter.Visible = false;
            // Index 0 is docked last: inside the edges taken by the menus, status bar and earlier areas.
            HostControl.Controls.Add(area.Panel);
            HostControl.Controls.SetChildIndex(area.Panel, 0);
            HostControl.Controls.Add(area.Splitter);
            HostControl.Controls.SetChildIndex(area.Splitter, 0);
            Areas.Add(area);
            return area;
        }

        /// <summary>
        /// Docks the group inside the area: each control on the top (stacked) or left (side by side) edge
        /// with a Splitter after it, the last one filling the rest; sizes are shared out when the area resizes.
        /// </summary>
        static void Fill(Panel area, Control[] controls, bool stacked)
        {
            DockStyle side = stacked ? DockStyle.Top : DockStyle.Left;
            // The control added first is docked last: add from the end of the group.
            for (int i = controls.Length - 1; i >= 0; i--)
            {
                if (i < controls.Length - 1)
                {
                    Splitter splitter = new Splitter();
                    splitter.Dock = side;
                    area.Controls.Add(splitter);
                }
                controls[i].Dock = i == controls.Length - 1 ? DockStyle.Fill : side;
                area.Controls.Add(controls[i]);
            }
            area.Resize += delegate
            {
                for (int i = 0; i < controls.Length - 1; i++)
                {
                    if (stacked)
                        controls[i].Height = area.Height / controls.Length;
                    else
                        controls[i].Width = area.Width / controls.Length;
                }
            };
        }

        /// <summary>Takes every docked control back into HostControl and removes the areas.</summary>
        internal void Undock()
        {
            foreach (DockAreaPane area in Areas)
            {
                foreach (DockableControlPane pane in area.Panes)
                {
                    pane.Control.Dock = DockStyle.None;
                    HostControl.Controls.Add(pane.Control);
                }
                HostControl.Controls.Remove(area.Panel);
                HostControl.Controls.Remove(area.Splitter);
                area.Panel.Dispose();
                area.Splitter.Dispose();
            }
            Areas.Clear();
        }

        /// <summary>Never raised: panes cannot float.</summary>
        public event CancelablePaneEventHandler BeforeToggleDockState { add { } remove { } }

        /// <summary>Never raised: panes have no buttons.</summary>
        public event PaneButtonEventHandler AfterPaneButtonClick { add { } remove { } }
    }

    public class UnpinnedTabArea : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    public enum DockAreaLayoutStyle { SideBySide }

    public enum DockedLocation { DockedLeft, DockedBottom }

    public enum ChildPaneStyle { VerticalSplit, HorizontalSplit }

    public abstract class DockablePaneBase
    {
        readonly PaneSettings m_settings = new PaneSettings();

        public string Text { get; set; }

        public PaneSettings Settings { get { return m_settings; } }
    }

    /// <summary>The pane of one docked control.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        readonly DockAreaPane m_dockAreaPane;
        internal readonly Control Control;

        internal DockableControlPane(DockAreaPane dockAreaPane, Control control)
        {
            m_dockAreaPane = dockAreaPane;
            Control = control;
        }

        public DockAreaPane DockAreaPane { get { return m_dockAreaPane; } }
    }

    public class DockableGroupPane : DockablePaneBase
    {
        readonly DockablePanesCollection m_panes = new DockablePanesCollection();

        public DockablePanesCollection Panes { get { return m_panes; } }
    }

    /// <summary>One docked area: a Panel on an edge of the host, and the Splitter that resizes it.</summary>
    public class DockAreaPane : DockableGroupPane
    {
        internal readonly Panel Panel = new Panel();
        internal readonly Splitter Splitter = new Splitter();
        internal readonly DockStyle Edge;

        internal DockAreaPane(DockStyle edge)
        {
            Edge = edge;
            Splitter.Dock = edge;
        }

        /// <summary>Width of a left area, height of a bottom one.</summary>
        public Size Size
        {
            get { return Panel.Size; }
            set
            {
                if (Edge == DockStyle.Left)
                    Panel.Width = value.Width;
                else
                    Panel.Height = value.Height;
            }
        }
    }

    public class PaneSettings
    {
        public DefaultableBoolean ShowCaption { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
    }

    public class DockablePanesCollection : IEnumerable
    {
        readonly List<DockablePaneBase> m_panes = new List<DockablePaneBase>();

        public DockablePaneBase this[int index] { get { return m_panes[index]; } }

        internal void Add(DockablePaneBase pane)
        {
            m_panes.Add(pane);
        }

        public IEnumerator GetEnumerator()
        {
            return m_panes.GetEnumerator();
        }
    }

    /// <summary>Every docked control's pane, in docking order.</summary>
    public class ControlPanesCollection
    {
        readonly List<DockableControlPane> m_panes = new List<DockableControlPane>();
        internal UltraDockManager Manager;

        public DockableControlPane this[int index] { get { return m_panes[index]; } }

        internal void Add(DockableControlPane pane)
        {
            m_panes.Add(pane);
        }

        /// <summary>Undocks every control.</summary>
        public void Clear()
        {
            Manager.Undock();
            m_panes.Clear();
        }
    }

    public class CancelablePaneEventArgs : CancelEventArgs { }

    public delegate void CancelablePaneEventHandler(object sender, CancelablePaneEventArgs e);

    public class PaneButtonEventArgs : EventArgs { }

    public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);
}
