// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinStatusBar), written from the program's callers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>Status bar whose panels are labels, or a progress bar for Style = Progress.</summary>
    public class UltraStatusBar : StatusStrip
    {
        readonly UltraStatusPanelsCollection m_panels;

        public UltraStatusBar()
        {
            m_panels = new UltraStatusPanelsCollection(this);
        }

        public UltraStatusPanelsCollection Panels { get { return m_panels; } }
        /// <summary>
        /// BorderStylePanel and ViewStyle are only stored, as is each panel's BorderStyle, so the
        /// bar keeps the plain StatusStrip look. In Infragistics these set the panel borders and
        /// the bar's visual style.
        /// </summary>
        public UIElementBorderStyle BorderStylePanel { get; set; }
        public ViewStyle ViewStyle { get; set; }
    }

    public class UltraStatusPanelsCollection
    {
        readonly UltraStatusBar m_owner;
        readonly List<UltraStatusPanel> m_panels = new List<UltraStatusPanel>();

        internal UltraStatusPanelsCollection(UltraStatusBar owner)
        {
            m_owner = owner;
        }

        public UltraStatusPanel this[int index] { get { return m_panels[index]; } }

        public void AddRange(UltraStatusPanel[] panels)
        {
            foreach (UltraStatusPanel panel in panels)
            {
                m_panels.Add(panel);
                m_owner.Items.Add(panel.CreateItem());
            }
        }
    }

    /// <summary>One panel; shown by a ToolStripStatusLabel or ToolStripProgressBar once it is added to a bar.</summary>
    public class UltraStatusPanel
    {
        readonly ProgressBarInfo m_progressBarInfo;
        ToolStripItem m_item;
        Appearance m_appearance;
        string m_text;
        bool m_visible = true;

        public UltraStatusPanel()
        {
            m_progressBarInfo = new ProgressBarInfo(this);
            Appearance = new Appearance();
        }

        public ProgressBarInfo ProgressBarInfo { get { return m_progressBarInfo; } }
        public int Width { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public PanelStyle Style { get; set; }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; if (m_item is ToolStripStatusLabel) m_item.Text = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; if (m_item != null) m_item.Visible = value; }
        }

        /// <summary>Image is an index into the bar's ImageList, or an Image.</summary>
        public Appearance Appearance
        {
            get { return m_appearance; }
            set
            {
                if (m_appearance != null)
                    m_appearance.Changed -= _AppearanceChanged;
                m_appearance = value;
                if (m_appearance != null)
                    m_appearance.Changed += _AppearanceChanged;
                _ShowImage();
            }
        }

        void _AppearanceChanged(object sender, EventArgs e)
        {
            _ShowImage();
        }

        void _ShowImage()
        {
            if (m_item is ToolStripStatusLabel && m_appearance != null)
                m_item.Image = m_appearance.ResolveImage(m_item.Owner == null ? null : m_item.Owner.ImageList);
        }

        internal ToolStripItem CreateItem()
        {
            if (Style == PanelStyle.Progress)
            {
                m_item = new ToolStripProgressBar();
            }
            else
            {
                m_item = new ToolStripStatusLabel();
                m_item.Text = m_text;
                m_item.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            if (Width > 0)
            {
                m_item.AutoSize = false;
                m_item.Width = Width;
            }
            m_item.Visible = m_visible;
            m_item.OwnerChanged += delegate { _ShowImage(); };
            ShowProgress();
            return m_item;
        }

        internal void ShowProgress()
        {
            ToolStripProgressBar bar = m_item as ToolStripProgressBar;
            if (bar == null)
                return;
            bar.Maximum = Math.Max(m_progressBarInfo.Maximum, 0);
            bar.Value = Math.Max(0, Math.Min(m_progressBarInfo.Value, bar.Maximum));
        }
    }

    /// <summary>Value and maximum of a Style = Progress panel.</summary>
    public class ProgressBarInfo
    {
        readonly UltraStatusPanel m_panel;
        int m_value;
        int m_maximum = 100;

        internal ProgressBarInfo(UltraStatusPanel panel)
        {
            m_panel = panel;
        }

        public int Value
        {
            get { return m_value; }
            set { m_value = value; m_panel.ShowProgress(); }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; m_panel.ShowProgress(); }
        }

        /// <summary>
        /// Label is never shown by this stub. In Infragistics it is the text drawn over the panel's
        /// progress bar.
        /// </summary>
        public string Label { get; set; }
    }

    public enum PanelStyle { Default, Progress }

    public enum ViewStyle { XP }
}
