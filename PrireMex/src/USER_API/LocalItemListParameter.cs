/*
 * Bundles a selected shell item and a tree node into one object. Both start as null, and the class
 * only stores what callers set, with no checks of its own.
 */
using System.Resources;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using ShellDll;

using USER_API;
using FTP_API;

using UI_API;

namespace USER_API
{
    /// <summary>
    /// FTP LOCAL 쓰레드
    /// </summary>
    internal class LocalItemListParameter
    {
        private ShellDll.ShellItem m_selectedShellItem = null;
        private TreeNode m_selectedNode = null;

        public ShellDll.ShellItem SelectedItem
        {
            get { return m_selectedShellItem; }
            set { m_selectedShellItem = value; }
        }

        public TreeNode SelectedNode
        {
            get { return m_selectedNode; }
            set { m_selectedNode = value; }
        }
    }
}
