// Stand-in for the Infragistics WinForms controls (namespaces Infragistics.Win.UltraWinTabControl and UltraWinTabs), written from the program's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Tab control whose pages are the UltraTabPageControls of its tabs; a hidden tab's page is
    /// taken out of TabPages and put back in tab order when shown again.
    /// </summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        readonly UltraTabsCollection m_tabs;
        UltraTabSharedControlsPage m_sharedControlsPage;

        public UltraTabControl()
        {
            m_tabs = new UltraTabsCollection(this);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public UltraTabsCollection Tabs { get { return m_tabs; } }

        /// <summary>The shared page is no tab of its own.</summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return m_sharedControlsPage; }
            set
            {
                m_sharedControlsPage = value;
                if (value != null)
                    TabPages.Remove(value);
            }
        }

        public TabOrientation TabOrientation
        {
            get { return Alignment == TabAlignment.Bottom ? TabOrientation.BottomLeft : TabOrientation.Default; }
            set { Alignment = value == TabOrientation.BottomLeft ? TabAlignment.Bottom : TabAlignment.Top; }
        }

        /// <summary>
        /// ViewStyle is only stored in this stub and changes nothing on screen, unlike
        /// Infragistics, where the chosen view style sets how the tabs are drawn.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        /// <summary>Puts the visible tabs' pages in TabPages, in tab order.</summary>
        internal void ShowTabs()
        {
            TabPage selected = SelectedTab;
            SuspendLayout();
            TabPages.Clear();
            for (int i = 0; i < m_tabs.Count; i++)
            {
                UltraTab tab = m_tabs[i];
                if (tab.Visible && tab.TabPage != null)
                    TabPages.Add(tab.TabPage);
            }
            if (selected != null && TabPages.Contains(selected))
                SelectedTab = selected;
            ResumeLayout();
        }
    }

    public class UltraTabsCollection
    {
        readonly UltraTabControl m_owner;
        readonly List<UltraTab> m_tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl owner)
        {
            m_owner = owner;
        }

        internal int Count { get { return m_tabs.Count; } }

        public UltraTab this[int index] { get { return m_tabs[index]; } }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Owner = m_owner;
                m_tabs.Add(tab);
            }
            m_owner.ShowTabs();
        }
    }

    /// <summary>Content of one tab.</summary>
    public class UltraTabPageControl : TabPage
    {
    }

    public class UltraTabSharedControlsPage : UltraTabPageControl
    {
    }

    /// <summary>One tab: its caption, its page, whether it is shown and selected.</summary>
    public class UltraTab
    {
        internal UltraTabControl Owner;
        UltraTabPageControl m_tabPage;
        string m_text;
        bool m_visible = true;

        public UltraTabPageControl TabPage
        {
            get { return m_tabPage; }
            set { m_tabPage = value; if (value != null) value.Text = m_text; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; if (m_tabPage != null) m_tabPage.Text = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value)
                    return;
                m_visible = value;
                if (Owner != null)
                    Owner.ShowTabs();
            }
        }

        public bool Selected
        {
            get { return Owner != null && m_tabPage != null && Owner.SelectedTab == m_tabPage; }
            set
            {
                if (value && Owner != null && m_visible)
                    Owner.SelectedTab = m_tabPage;
            }
        }
    }

    public enum ViewStyle { VisualStudio2005 }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, BottomLeft }
}
