/*
 * Handles drag-and-drop, right-click menus and the upload/download button state for the local and
 * server trees and list views of frm_FTPMain. A drag started in a list view carries that control's
 * Name as its string payload. Each DragEnter and DragOver handler reads that string, or an
 * Explorer file drop, to choose Move, Copy or None. Each DragDrop handler turns the drop point
 * into a target node or folder item and passes it to the form, either directly or through the
 * form's Invoke delegates. Tree handlers save the selection at DragEnter and let DragOver move it
 * with the pointer. The ResetDrop methods, called from DragDrop and DragLeave, restore that
 * selection, and list views keep one highlighted hover item per list until ReSetBasicListViewDrop
 * clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;

using FTP_API;
using PrireMex;
using System.Runtime.InteropServices;

namespace UI_API
{
    /// <summary>
    /// Holds per-drag state between the enter, over, drop and leave events, so one instance must
    /// serve all of a control's drag events for the saved node and hover fields to line up.
    /// </summary>
    class DragDropManager
    {
        /// <summary>
        /// Tested against DragEventArgs.KeyState in the DragOver handlers; when this bit is set the
        /// effect becomes Copy instead of Move.
        /// </summary>
        const int KEYSTATE_CONTROL = 8;

        /// <summary>
        /// The form that receives every drop result, popup request and file-move call; set once in
        /// the constructor.
        /// </summary>
        private frm_FTPMain m_form = null;

        private TreeNode m_lastSelectedNode = null;
        private TreeNode m_dropNode = null;

        /// <summary>
        /// Local tree node that was selected when a server list drag entered; LocalTreeResetDrop
        /// reselects it and then nulls it.
        /// </summary>
        private UltraTreeNode m_lastlocalTreeSelectedNode = null;
        /// <summary>
        /// Server tree node that was selected when an accepted drag entered; FtpTreeResetDrop
        /// reselects it, and the DragOver handlers never clear its selection.
        /// </summary>
        private UltraTreeNode m_lastFtpTreeSelectedNode = null;

        /// <summary>
        /// The one local list item currently painted blue, so the next hover or a reset can paint
        /// it back to white and black.
        /// </summary>
        private ListViewItem localhoverItem = null;
        /// <summary>
        /// Same as localhoverItem, for the server list view.
        /// </summary>
        private ListViewItem serverhoverItem = null;

        private Point m_listViewMousePt = Point.Empty;

        public TreeNode LastSelectedNode
        {
            set { m_lastSelectedNode = value; }
            get { return m_lastSelectedNode; }
        }

        public TreeNode DropNode
        {
            set { m_dropNode = value; }
            get { return m_dropNode; }
        }

        /// <summary>
        /// These two must equal the Name properties of the list views, because
        /// BasicListView_ItemDrag sends Name as the payload and every handler compares against
        /// these strings.
        /// </summary>
        readonly string BASIC_LOCAL_LISTVIEW_NAME = "lsv_Local";
        readonly string BASIC_SERVER_LISTVIEW_NAME = "lsv_Server";

        /// <summary>
        /// Passed to ShowCommonPopupMenu and compared to UltraTree.Name to tell the local tree from
        /// the server tree.
        /// </summary>
        readonly string LOCAL_TREEVIEW_NAME = "Tree_Local";
        readonly string SERVER_TREEVIEW_NAME = "Tree_Server";

        /// <summary>
        /// Items that ReSetListViewDrop puts back into the selection; it empties the list after
        /// restoring them.
        /// </summary>
        private ArrayList m_lastSelectedListItems = new ArrayList();

        public DragDropManager(frm_FTPMain delegateForm)
        {
            m_form = delegateForm;
        }

        #region LocalTree(for ServerTree MoveFile)

        /// <summary>
        /// Undoes LocalTree_DragEnter: puts the selection back on the saved node and turns
        /// lost-focus events back on, so it must run after every drag that entered, whether it
        /// ended in a drop or a leave.
        /// </summary>
        public void LocalTreeResetDrop(UltraTree sender)
        {
            if(m_lastlocalTreeSelectedNode!=null)
                m_lastlocalTreeSelectedNode.Selected = true;
            m_lastlocalTreeSelectedNode = null;
            // Re-enabling here balances the disable in LocalTree_DragEnter; skipping it would
            // leave the tree's lost-focus handlers silent.
            sender.EventManager.SetEnabled(TreeEventIds.LostFocusEvents, true); 
        }

        public void LocalTree_DragEnter(object sender, DragEventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;

            // Lost-focus events are switched off for the whole drag so that focusing the tree and
            // changing its selection during the drag does not raise them.
            sourceObj.EventManager.SetEnabled(TreeEventIds.LostFocusEvents, false);

            IDataObject dataObject = e.Data;
            // In-app drags carry the source control's Name as a string payload. Files dragged in
            // from outside carry none, and GetData returns null.
            Object existSourceString = dataObject.GetData(typeof(string));

            // Only drags from the server list view are accepted; the tree takes focus and
            // remembers its current selection for LocalTreeResetDrop.
            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                sourceObj.Focus();
                if (sourceObj.SelectedNodes.Count > 0)
                    m_lastlocalTreeSelectedNode = sourceObj.SelectedNodes[0];
            }
        }

        public void LocalTree_DragOver(object sender, DragEventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;

            IDataObject idataObject = e.Data;
            Object existSourceString = idataObject.GetData(typeof(string));
            
            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                // Converts screen coordinates to tree client coordinates before hit-testing;
                // GetNodeFromPoint returns null over empty space.
                Point targetPoint = sourceObj.PointToClient(new Point(e.X, e.Y));
                UltraTreeNode dropNode = sourceObj.GetNodeFromPoint(targetPoint);
                
                if (dropNode == null)
                {
                    e.Effect = DragDropEffects.None;
                    // Off a node, the hover selection is cleared unless it is the node saved at
                    // DragEnter. After the first clear, or with no selection, there is none.
                    if(sourceObj.SelectedNodes.Count > 0 && sourceObj.SelectedNodes[0] != m_lastFtpTreeSelectedNode)
                        sourceObj.SelectedNodes[0].Selected = false;

                    return;
                }
                else
                {
                    // The node under the pointer is selected as hover feedback; the saved node is
                    // restored afterward by LocalTreeResetDrop.
                    dropNode.Selected = true;
                    // Ctrl held during the drag gives Copy, otherwise Move; nodes rejected by
                    // IsCanDrop give None.
                    if (IsCanDrop(dropNode))
                        e.Effect = ((e.KeyState & KEYSTATE_CONTROL) == KEYSTATE_CONTROL) ? DragDropEffects.Copy : DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                // Any payload other than the server list view name, including Explorer file drops,
                // is refused here.
                if (sourceObj.SelectedNodes.Count > 0 && sourceObj.SelectedNodes[0] != m_lastFtpTreeSelectedNode)
                    sourceObj.SelectedNodes[0].Selected = false;
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Drops a server list drag onto a local node by calling the form's LocalTree_DragDrop with
        /// that node, after checking it again with IsCanDrop, and always resets the tree afterward.
        /// </summary>
        public void LocalTree_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree targetObj = sender as UltraTree;

            IDataObject dataObject = e.Data;
            Object existSourceString = dataObject.GetData(typeof(string));

            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                Point tartgetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                UltraTreeNode dropNode = targetObj.GetNodeFromPoint(tartgetPoint);

                if (dropNode != null)
                {
                    // check Drop
                    if (IsCanDrop(dropNode))
                        m_form.LocalTree_DragDrop(dropNode);
                }
            }

            // Runs even when nothing was dropped, so the saved selection and lost-focus events are
            // restored on every drop.
            LocalTreeResetDrop(targetObj);
        }

        public void LocalTree_DragLeave(object sender, EventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;
            LocalTreeResetDrop(sourceObj);
        }

        /// <summary>
        /// Accepts only nodes whose Override.Tag is DriveType.Fixed or DriveType.Folder. Every node
        /// hit-tested here must carry a DriveType in that tag, because unboxing a null or
        /// other-typed tag throws.
        /// </summary>
        public bool IsCanDrop(UltraTreeNode dropNode)
        {
            DriveType driveType = (DriveType)dropNode.Override.Tag;

            if (driveType == DriveType.Fixed)
                return true;
            if (driveType == DriveType.Folder)
                return true;
           

            return false;
        }
        #endregion

        #region ServerTree(Referer to Internet Drag'n Drop)

        /// <summary>
        /// Counterpart of FtpTree_DragEnter: reselects the saved node, forgets it, and re-enables
        /// both lost-focus and BeforeSelect events.
        /// </summary>
        public void FtpTreeResetDrop(UltraTree sender)
        {
            if(m_lastFtpTreeSelectedNode != null)
                m_lastFtpTreeSelectedNode.Selected = true;
            m_lastFtpTreeSelectedNode = null;
            sender.EventManager.SetEnabled(TreeEventIds.LostFocusEvents, true);
            sender.EventManager.SetEnabled(TreeEventIds.BeforeSelect, true);
        }

        public void FtpTree_DragEnter(object sender, DragEventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;

            sourceObj.EventManager.SetEnabled(TreeEventIds.LostFocusEvents, false);
            // BeforeSelect is also turned off, so the hover selection made in FtpTree_DragOver
            // does not raise BeforeSelect; FtpTreeResetDrop turns it back on.
            sourceObj.EventManager.SetEnabled(TreeEventIds.BeforeSelect, false);

            IDataObject dataObject = e.Data;

            // 노드없으면 드래그 불가능
            if (sourceObj.Nodes.Count == 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Accepts Explorer file drops and drags from the local list view; only then does the
            // tree take focus and save its selection.
            if (_IsDropableInFtpTree(BASIC_LOCAL_LISTVIEW_NAME, dataObject))
            {
                e.Effect = DragDropEffects.Move;

                sourceObj.Focus();
                if (sourceObj.SelectedNodes.Count > 0)
                    m_lastFtpTreeSelectedNode = sourceObj.SelectedNodes[0];
            }
            else
                e.Effect = DragDropEffects.None;
        }

        public void FtpTree_DragOver(object sender, DragEventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;

            // 노드없으면 드래그 불가능
            if (sourceObj.Nodes.Count == 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            IDataObject dataObject = e.Data;

            // Hit-tests on every move, so the drop target and the effect follow the pointer node
            // by node.
            Point targetPoint = sourceObj.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode dropNode = sourceObj.GetNodeFromPoint(targetPoint);
            
            if (dropNode == null)
            {
                e.Effect = DragDropEffects.None;
                // As on the local tree, there is no selection left to clear after the first clear.
                if (sourceObj.SelectedNodes.Count > 0 && sourceObj.SelectedNodes[0] != m_lastFtpTreeSelectedNode)
                    sourceObj.SelectedNodes[0].Selected = false;
                return;
            }
            else
            {
                dropNode.Selected = true;
                // The payload check is repeated on each move; Ctrl held gives Copy, otherwise
                // Move.
                if (_IsDropableInFtpTree(BASIC_LOCAL_LISTVIEW_NAME, dataObject))
                    e.Effect = ((e.KeyState & KEYSTATE_CONTROL) == KEYSTATE_CONTROL) ? DragDropEffects.Copy : DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
                        
        }

        /// <summary>
        /// Sends the drop to the form only when it lands on a node and the main FTP session is
        /// connected; otherwise the drop is ignored, but the tree is reset in both cases.
        /// </summary>
        public void FtpTree_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree targetObj = sender as UltraTree;

            Point targetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode dropNode = targetObj.GetNodeFromPoint(targetPoint);
            
            if (dropNode != null)
            {
                IDataObject dataObject = e.Data;

                // Remove DblSlash
                string sPath = dropNode.FullPath;
                // Replace makes one pass over non-overlapping pairs: "//pub/docs" becomes
                // "/pub/docs", but "///a" becomes "//a", not "/a".
                sPath = sPath.Replace("//", "/");

                FTPSessionManager session = FTP_API.FTPSessionManager.Instance;
                if (session.MainFtpSession.Connected)
                {
                    // Invoke runs the form's FTP-tree drop delegate on the form's thread and waits
                    // for it, passing the path and the original data object so the form can read
                    // the dragged files or names.
                    m_form.Invoke(m_form.m_delegateFtpTreeDropEvent, new object[] { sPath, dataObject });
                }
            }

            FtpTreeResetDrop(targetObj);
        }

        public void FtpTree_DragLeave(object sender, EventArgs e)
        {
            UltraTree sourceObj = sender as UltraTree;
            FtpTreeResetDrop(sourceObj);
        }

        /// <summary>
        /// Returns true for any Explorer or desktop file drop, or when the string payload equals
        /// sourceComponentName; a drag with neither, or with another control's name, gives false.
        /// </summary>
        private bool _IsDropableInFtpTree(string sourceComponentName, IDataObject dataObject)
        {
            // 파일 목록
            // Icshell32.dll 에서 파일 끌어다 놓기
            // 바탕화면에서... 
            // explorer에서 끌어다 놓기
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
                return true;

            // local 또는 remote Basic ListView
            Object existSourceString = dataObject.GetData(typeof(string));
            if (sourceComponentName == (existSourceString as string))
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// Scrolls the window when pt is within 20 pixels of either edge, checking the bottom
        /// first. Example: height 300 and pt.Y 285 gives 305 &gt; 300 and scrolls down; top 0 and
        /// pt.Y 15 scrolls up. Between those bands nothing is sent.
        /// </summary>
        public void DragScroll(object sender, DragEventArgs e, Point pt, int height, int top, IntPtr wndHandle)
        {
            // Scroll 내려가기
            if (pt.Y + 20 > height)
            {
                // Message 277 with wParam 1 is used for the scroll-down case and wParam 0 for
                // scroll-up, the same pair the list view DragOver handlers send.
                SendMessage(wndHandle, 277, 1, 0);
                return;
            }

            // Scroll 올라가기
            if (pt.Y < top + 20)
            {
                SendMessage(wndHandle, 277, 0, 0);
                return;
            }
        }

        #region BasicListView(for ListViewDrag & Drop)

        /// <summary>
        /// Starts a list view drag only when CheckSelectedItem.IsSelectedBasicListView returns
        /// true. The payload is the list view's Name, which every drop handler in this class
        /// compares against.
        /// </summary>
        public void BasicListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView Lstv = sender as ListView;

            if (CheckSelectedItem.IsSelectedBasicListView(Lstv))
            {
                // Mouse capture is released before DoDragDrop, which does not return until the
                // drag ends.
                Lstv.Capture = false;
                Lstv.DoDragDrop(Lstv.Name, DragDropEffects.Move);
            }
        }

        public void LocalTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            UltraTree tree = sender as UltraTree;

            // A right-click selects the node under the pointer first, so the popup acts on it; the
            // popup still opens when the click hits no node.
            UltraTreeNode dropNode = tree.GetNodeFromPoint(new Point(e.X, e.Y));
            if (dropNode != null)
                dropNode.Selected = true;
            
            // Popup
            m_form.ShowCommonPopupMenu(LOCAL_TREEVIEW_NAME);
        }

        public void FtpTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            UltraTree tree = sender as UltraTree;

            UltraTreeNode dropNode = tree.GetNodeFromPoint(new Point(e.X, e.Y));
            if (dropNode != null)
                dropNode.Selected = true;

            // Popup
            m_form.ShowCommonPopupMenu(SERVER_TREEVIEW_NAME);
        }

        public void BasicListView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        public void BasicListView_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click on the list named lsv_Local opens the local popup; any other list view
            // opens the server popup. Exceptions raised while showing the menu are swallowed.
            try
            {
                ListView listView = sender as ListView;

                if (e.Button == MouseButtons.Right)
                {
                    // Popup
                    if (listView.Name == BASIC_LOCAL_LISTVIEW_NAME)
                        m_form.ShowCommonPopupMenu(BASIC_LOCAL_LISTVIEW_NAME);
                    else
                        m_form.ShowCommonPopupMenu(BASIC_SERVER_LISTVIEW_NAME);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The local list accepts only drags whose payload is the server list view name at entry;
        /// BasicLocalListView_DragOver recomputes the effect on each move, including drags within
        /// the local list.
        /// </summary>
        public void BasicLocalListView_DragEnter(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;

            Object existSourceString = dataObject.GetData(typeof(string));

            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The server list accepts local list drags and Explorer file drops at entry, using the
        /// same test as the drop handler.
        /// </summary>
        public void BasicServerListView_DragEnter(object sender, DragEventArgs e)
        {
            IDataObject dataObject = e.Data;

            Object existSourceString = dataObject.GetData(typeof(string));

            if (_IsDropableInServerList(BASIC_LOCAL_LISTVIEW_NAME, dataObject))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the effect for the hovered point, highlights one target item, and then scrolls near
        /// the edges. The scroll check runs whatever the effect, even for a refused drag.
        /// </summary>
        public void BasicLocalListView_DragOver(object sender, DragEventArgs e)
        {
            ListView targetObj = sender as ListView;
            IDataObject idataObject = e.Data;
            Object existSourceString = idataObject.GetData(typeof(string));

            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                e.Effect = DragDropEffects.Move;

                //take control mouse location
                //corners edge effect  
                Point targetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem hoverItem = targetObj.GetItemAt(targetPoint.X, targetPoint.Y);

                // Over empty space the previous highlight is left as it is; it is cleared only
                // when another item is hovered or ReSetBasicListViewDrop runs.
                if (hoverItem != null)
                {
                    if (localhoverItem == null)
                    {
                        hoverItem.BackColor = Color.Blue;
                        hoverItem.ForeColor = Color.White;
                        localhoverItem = hoverItem;
                    }
                    else if (localhoverItem != hoverItem)
                    {
                        localhoverItem.BackColor = Color.White;
                        localhoverItem.ForeColor = Color.Black;
                        hoverItem.BackColor = Color.Blue;
                        hoverItem.ForeColor = Color.White;
                        localhoverItem = hoverItem;
                    }
                }
            }
            else if ((existSourceString as string) == BASIC_LOCAL_LISTVIEW_NAME)
            {
                // LocalFile_DragDrop
                Point targetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem hoverItem = targetObj.GetItemAt(targetPoint.X, targetPoint.Y);
                // Index of the type column; its subitem Tag must hold a ListViewItemType, or the
                // cast below throws.
                int iItemType = (int)ListViewConst.LocalListViewHeader.COL_TYPE;
                if (hoverItem != null)
                {
                    // Within the local list, a move is allowed onto folder items only, and over
                    // empty space the effect is None.
                    if ((ListViewConst.ListViewItemType)hoverItem.SubItems[iItemType].Tag ==
                        ListViewConst.ListViewItemType.FOLDER_ITEM)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }   // end if

            /////////////////////////////////////////////

            // Drap & Drop Scolling Check
            Point mpt = targetObj.PointToClient(new Point(e.X, e.Y));

            // Scroll 올라가기
            if (mpt.Y <= targetObj.Font.Height / 2)
            {
                SendMessage(targetObj.Handle, 277, 0, 0);
                return;
            }

            // Scroll 내려가기
            if (mpt.Y >= targetObj.ClientSize.Height)
            {
                SendMessage(targetObj.Handle, 277, 1, 0);
                return;
            }
        }

        /// <summary>
        /// Mirrors BasicLocalListView_DragOver for the server list, except that local list drags
        /// and Explorer file drops get Move and highlighting, and server-to-server drags need a
        /// folder target.
        /// </summary>
        public void BasicServerListView_DragOver(object sender, DragEventArgs e)
        {
            ListView targetObj = sender as ListView;
            IDataObject idataObject = e.Data;
            Object existSourceString = idataObject.GetData(typeof(string));

            if (_IsDropableInServerList(BASIC_LOCAL_LISTVIEW_NAME, idataObject))
            {
                e.Effect = DragDropEffects.Move;

                //take control mouse location
                //corners edge effect  
                Point targetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem hoverItem = targetObj.GetItemAt(targetPoint.X, targetPoint.Y);

                if (hoverItem != null)
                {
                    if (serverhoverItem == null)
                    {
                        hoverItem.BackColor = Color.Blue;
                        hoverItem.ForeColor = Color.White;
                        serverhoverItem = hoverItem;
                    }
                    else if (serverhoverItem != hoverItem)
                    {
                        serverhoverItem.BackColor = Color.White;
                        serverhoverItem.ForeColor = Color.Black;
                        hoverItem.BackColor = Color.Blue;
                        hoverItem.ForeColor = Color.White;
                        serverhoverItem = hoverItem;
                    }
                }
            }
            else if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                Point targetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem hoverItem = targetObj.GetItemAt(targetPoint.X, targetPoint.Y);
                // The server list reads the type from its own FtpListViewHeader column index,
                // which can differ from the local list's.
                int iItemType = (int)ListViewConst.FtpListViewHeader.COL_TYPE;
                if (hoverItem != null)
                {
                    if ((ListViewConst.ListViewItemType)hoverItem.SubItems[iItemType].Tag ==
                        ListViewConst.ListViewItemType.FOLDER_ITEM)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            /////////////////////////////////////////////

            // Drap & Drop Scolling Check
            Point mpt = targetObj.PointToClient(new Point(e.X, e.Y));

            // Scroll 올라가기
            if (mpt.Y <= targetObj.Font.Height / 2)
            {
                SendMessage(targetObj.Handle, 277, 0, 0);
                return;
            }

            // Scroll 내려가기
            if (mpt.Y >= targetObj.ClientSize.Height)
            {
                SendMessage(targetObj.Handle, 277, 1, 0);
                return;
            }
        }

        /// <summary>
        /// Handles two cases: a server drag, passed to the form's local drop delegate with a target
        /// folder name, and a local drag onto a folder, passed to LocalFileMove. The highlight is
        /// then cleared.
        /// </summary>
        public void BasicLocalListView_DragDrop(object sender, DragEventArgs e)
        {
            ListView targetObj = sender as ListView;

            IDataObject dataObject = e.Data;
            Object existSourceString = dataObject.GetData(typeof(string));

            if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                Point tartgetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem dropItem = targetObj.GetItemAt(tartgetPoint.X, tartgetPoint.Y);
                string itemName = "";

                if (dropItem != null)
                {
                    // The drop test compares the type column's Text with the enum name, while
                    // DragOver tests its Tag, so both must be filled in for the folder check to
                    // agree.
                    string itemType = dropItem.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        itemName = dropItem.Text;
                    }
                }

                // The delegate is invoked even when the drop is not on a folder; itemName then
                // stays empty.
                m_form.Invoke(m_form.m_delegateLocalListViewDropEvent, new object[] { itemName });
            }
            else if ((existSourceString as string) == BASIC_LOCAL_LISTVIEW_NAME)
            {
                // file move...
                Point tartgetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem dropItem = targetObj.GetItemAt(tartgetPoint.X, tartgetPoint.Y);
                string itemName = "";

                if (dropItem != null)
                {
                    string itemType = dropItem.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        itemName = dropItem.Text;
                        // A local drag dropped on a non-folder item or on empty space does
                        // nothing.
                        m_form.LocalFileMove(itemName);
                    }
                }
            }

            // reset
            ReSetBasicListViewDrop(targetObj);
        }

        /// <summary>
        /// Local list drags and Explorer file drops go to the form's server drop delegate with the
        /// target folder name and the data object; server drags onto a server folder call
        /// ServerFileMove with the item itself.
        /// </summary>
        public void BasicServerListView_DragDrop(object sender, DragEventArgs e)
        {
            ListView targetObj = sender as ListView;

            IDataObject dataObject = e.Data;
            Object existSourceString = dataObject.GetData(typeof(string));

            // Checked before the server-name case, so an Explorer file drop is always treated as
            // an upload.
            if (_IsDropableInServerList(BASIC_LOCAL_LISTVIEW_NAME, dataObject))
            {
                Point tartgetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem dropItem = targetObj.GetItemAt(tartgetPoint.X, tartgetPoint.Y);
                string itemName = "";

                if (dropItem != null)
                {
                    string itemType = dropItem.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        itemName = dropItem.Text;
                    }
                }

                m_form.Invoke(m_form.m_delegateServerListViewDropEvent, new object[] { itemName, dataObject });

            }
            else if ((existSourceString as string) == BASIC_SERVER_LISTVIEW_NAME)
            {
                // file move...
                Point tartgetPoint = targetObj.PointToClient(new Point(e.X, e.Y));
                ListViewItem dropItem = targetObj.GetItemAt(tartgetPoint.X, tartgetPoint.Y);
                if (dropItem != null)
                {
                    string itemType = dropItem.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        string itemName = dropItem.Text;
                        m_form.ServerFileMove(dropItem);
                    }
                }
            }


            // reset
            ReSetBasicListViewDrop(targetObj);
        }

        /// <summary>
        /// For UltraListView controls, the leave only restores the saved selection; it does not
        /// touch the hover highlights used by the basic list views.
        /// </summary>
        public void LocalListView_DragLeave(object sender, EventArgs e)
        {
            UltraListView sourceObj = sender as UltraListView;
            ReSetListViewDrop(sourceObj);
        }

        public void BasicListView_DragLeave(object sender, EventArgs e)
        {
            ListView sourceObj = sender as ListView;
            ReSetBasicListViewDrop(sourceObj);
        }

        /// <summary>
        /// Puts the control back into Extended selection and, if items were saved, replaces the
        /// current selection with them. With nothing saved, the current selection is kept.
        /// </summary>
        public void ReSetListViewDrop(UltraListView sender)
        {
            sender.ItemSettings.SelectionType = SelectionType.Extended;

            if (m_lastSelectedListItems.Count > 0)
            {
                sender.SelectedItems.Clear();

                // last selected list view item
                foreach (UltraListViewItem item in m_lastSelectedListItems)
                {
                    sender.SelectedItems.Add(item);
                }
                m_lastSelectedListItems.Clear();
            }
        }

        /// <summary>
        /// Chooses which hover field to clear by the control's Name; a list view with any other
        /// name is left unchanged.
        /// </summary>
        public void ReSetBasicListViewDrop(ListView sender)
        {
            if (sender.Name == BASIC_LOCAL_LISTVIEW_NAME)
            {
                if (localhoverItem != null)
                {
                    localhoverItem.BackColor = Color.White;
                    localhoverItem.ForeColor = Color.Black;
                    localhoverItem = null;
                }
            }
            else if (sender.Name == BASIC_SERVER_LISTVIEW_NAME)
            {
                if (serverhoverItem != null)
                {
                    serverhoverItem.BackColor = Color.White;
                    serverhoverItem.ForeColor = Color.Black;
                    serverhoverItem = null;
                }
            }
        }

        /// <summary>
        /// Same test as _IsDropableInFtpTree: a file drop, or a string payload equal to
        /// sourceComponentName.
        /// </summary>
        private bool _IsDropableInServerList(string sourceComponentName, IDataObject dataObject)
        {
            // 파일 목록
            // Icshell32.dll 에서 파일 끌어다 놓기
            // 바탕화면에서... 
            // explorer에서 끌어다 놓기
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
                return true;

            // local 또는 remote Basic ListView
            Object existSourceString = dataObject.GetData(typeof(string));
            if (sourceComponentName == (existSourceString as string))
                return true;

            return false;
        }


        #endregion

        #region BasicListView(for FileList...)

        /// <summary>
        /// Enables the transfer button for this list only while at least one item is selected:
        /// upload for the local list, download for the server list or any other name.
        /// </summary>
        public void BasicListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListView listView = (ListView)sender;

            bool isEnabled = false;
            if (listView.SelectedItems.Count > 0)
                isEnabled = true;

            TRANSFERMODE mode = TRANSFERMODE.FILE_DOWNLOAD;
            if (listView.Name == BASIC_LOCAL_LISTVIEW_NAME)
                mode = TRANSFERMODE.FILE_UPLOAD;
            else if (listView.Name == BASIC_SERVER_LISTVIEW_NAME)
                mode = TRANSFERMODE.FILE_DOWNLOAD;

            // The form is looked up by name in Application.OpenForms; if no open form has that
            // name, the result is null and nothing is updated.
            frm_FTPMain form = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];

            if (form != null)
                form.SetUpDownLoad(mode, isEnabled);
        }

        public void TreeView_FocusEnter(object sender, EventArgs e)
        {
            UltraTree treeView = (UltraTree)sender;

            TRANSFERMODE mode = TRANSFERMODE.FILE_DOWNLOAD;
            if (treeView.Name == LOCAL_TREEVIEW_NAME)
                mode = TRANSFERMODE.FILE_UPLOAD;
            else if (treeView.Name == SERVER_TREEVIEW_NAME)
                mode = TRANSFERMODE.FILE_DOWNLOAD;


            // Server tree: any selection enables download. Local tree: the first selected node's
            // DriveType decides, so DeskTop, MyComputer and Unknown disable upload and every other
            // type enables it.
            bool isEnabled = false;
            if (treeView.SelectedNodes.Count > 0)
            {
                if (treeView.Name == LOCAL_TREEVIEW_NAME)
                {
                    DriveType driveType = (DriveType)treeView.SelectedNodes[0].Override.Tag;
                    // Folder일 경우 "Open", 
                    // Drive일 경우 Local이고 DriveType이 DRIVE_FIXED(Program Files 같은 폴더)일 경우
                    if(driveType == DriveType.DeskTop || driveType == DriveType.MyComputer || driveType == DriveType.Unknown )
                        isEnabled = false;
                    else
                        isEnabled = true;
                }
                else
                {
                    isEnabled = true;
                }
            }

            frm_FTPMain form = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];

            if (form != null)
                form.SetUpDownLoad(mode, isEnabled);
            
        }

        /// <summary>
        /// Leaving either tree always disables its transfer direction, whatever is selected.
        /// </summary>
        public void TreeView_FocusLeave(object sender, EventArgs e)
        {
            UltraTree treeView = (UltraTree)sender;

            TRANSFERMODE mode = TRANSFERMODE.FILE_DOWNLOAD;
            if (treeView.Name == LOCAL_TREEVIEW_NAME)
                mode = TRANSFERMODE.FILE_UPLOAD;
            else if (treeView.Name == SERVER_TREEVIEW_NAME)
                mode = TRANSFERMODE.FILE_DOWNLOAD;

            frm_FTPMain form = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];

            if (form != null)
                form.SetUpDownLoad(mode, false);
        }


        /// <summary>
        /// Decides what happens to the selection before a drag can start. Clicking an already
        /// selected item keeps the selection, so a multi-item drag carries every selected item.
        /// Ctrl alone changes nothing here. Shift on an unselected item selects only that item. Any
        /// other click, including Ctrl and Shift together, since the comparisons need an exact
        /// match, clears the selection, activates the item and selects it.
        /// </summary>
        public void UltraListView_MouseDown(UltraListView sender, MouseEventArgs e)
        {
            try
            {
                // A click that hits no item leaves the selection unchanged; exceptions from the
                // hit test or selection changes are swallowed.
                UltraListViewItem hitItem = sender.ItemFromPoint(e.X, e.Y, true);

                if (hitItem != null)
                {
                    if (hitItem.IsSelected)
                    {
                        return;
                    }
                    else if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
                    {
                        if (!hitItem.IsSelected && Control.ModifierKeys == Keys.Shift)
                        {
                            sender.SelectedItems.Clear();
                            sender.SelectedItems.Add(hitItem);
                        }
                    }
                    else 
                    {
                        sender.SelectedItems.Clear();
                        hitItem.Activate();
                        sender.SelectedItems.Add(hitItem);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Used for SendMessage
        /// value setting for Window API
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
    }
}
