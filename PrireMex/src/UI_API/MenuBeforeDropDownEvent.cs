/*
 * Recomputes which File, Edit and Tool menu buttons are enabled just before each popup menu opens,
 * based on the FTP connection state, the local clipboard and which file view on the main form has
 * focus. The Edit and Tool handlers fetch the open main form by name, disable every button in the
 * popup, and then re-enable only the commands that suit the focused control: the local tree, the
 * local list, the server tree or the server list. Tree decisions read the DriveType stored in the
 * first selected node's Override.Tag. The shared singletons FTPSessionManager and LocalClipBoard
 * supply connection and clipboard state. Any exception is swallowed, so a failed check never stops
 * the menu from opening.
 */
#region …
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using FTP_API;
using Infragistics.Win.UltraWinTree;
using USER_API;
using PrireMex;
#endregion

namespace UI_API
{
    /// <summary>
    /// 菜单的BeforeDropDown事件类
    /// </summary>
    class MenuBeforeDropDownEvent
    {
        /// <summary>
        /// Enables Close only while the main FTP session reports Connected, and disables it
        /// otherwise, because the flag is assigned directly rather than only set to true.
        /// </summary>
        public void BeforeFileMenuDropDown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            try
            {
                PopupMenuTool ptmenu = (PopupMenuTool)sender;

                ButtonTool btn_close = (ButtonTool)ptmenu.Tools["MAINMENU_FILE_CLOSE"];
                if (btn_close != null)
                {
                    FTPSessionManager fsm = FTPSessionManager.Instance;
                    btn_close.SharedProps.Enabled = fsm.MainFtpSession.Connected;
                }
            }
            catch
            { 
            }
        }

        public void BeforeEditMenuDropDown(object sender, BeforeToolDropdownEventArgs e)
        {
            try
            {
                // OpenForms looks the form up by name and returns null when it is not open; in
                // that case the method returns before any button is touched.
                frm_FTPMain fftpmain = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
                if (fftpmain == null)
                    return;

                FTPSessionManager fsm = FTPSessionManager.Instance;

                PopupMenuTool ptmenu = (PopupMenuTool)sender;

                // Everything is disabled first so that each case below only has to enable what
                // applies. A focused control whose name matches no case leaves the whole Edit menu
                // disabled.
                _SetEnableAll(ptmenu, false);

                // The case labels must match the Name property of the form's controls exactly; the
                // two list names come from the constants at the end of the class.
                string colName = fftpmain.ActiveControl.Name;
                switch (colName)
                {
                    case "Tree_Local":
                        UltraTree fileTreeLocal = (UltraTree)fftpmain.ActiveControl;
                        if (fileTreeLocal.SelectedNodes.Count > 0)
                        {
                            // The node's Override.Tag is expected to hold a DriveType. A Folder
                            // node gets the full edit set, while a Fixed or Removable node gets
                            // only New Folder and, if the clipboard has content, Paste.
                            DriveType dryeType = (DriveType)fileTreeLocal.SelectedNodes[0].Override.Tag;
                            if (dryeType == DriveType.Folder)
                            {
                                _SetEnable(ptmenu, "MAINMENU_EDIT_NEWFOLDER");

                                _SetEnable(ptmenu, "MAINMENU_EDIT_RENAME");
                                _SetEnable(ptmenu, "MAINMENU_EDIT_DELETE");
                                _SetEnable(ptmenu, "MAINMENU_EDIT_COPY");
                                _SetEnable(ptmenu, "MAINMENU_EDIT_CUT");

                                _SetEnable(ptmenu, "MAINMENU_EDIT_REFRESH");

                                LocalClipBoard lcb = LocalClipBoard.Instance;
                                // Paste is offered only when the local clipboard reports stored
                                // content, for both folders and drives.
                                if (lcb.ExistsCblipBoard())
                                    _SetEnable(ptmenu, "MAINMENU_EDIT_PASTE");
                            }
                            else if (dryeType == DriveType.Fixed || dryeType == DriveType.Removable)
                            {
                                _SetEnable(ptmenu, "MAINMENU_EDIT_NEWFOLDER");

                                LocalClipBoard lcb = LocalClipBoard.Instance;
                                if (lcb.ExistsCblipBoard())
                                    _SetEnable(ptmenu, "MAINMENU_EDIT_PASTE");
                            }
                        }
                        break;
                    case LSV_LOCAL_NAME: 
                        ListView lsv_Local = (ListView)(fftpmain.ActiveControl);
                        // Rename, Delete, Copy and Cut need a selected item. New Folder, the
                        // selection commands, Refresh and Paste are offered whenever the local
                        // list has focus.
                        bool iscurrentselected_local = CheckSelectedItem.IsSelectedBasicListView(lsv_Local);
                        if (iscurrentselected_local)
                        {
                            _SetEnable(ptmenu, "MAINMENU_EDIT_RENAME");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_DELETE");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_COPY");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_CUT");
                        }

                        _SetEnable(ptmenu, "MAINMENU_EDIT_NEWFOLDER");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_ALL");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_INVERSE");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_CLEAR");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_REFRESH");

                        LocalClipBoard lcb_localview = LocalClipBoard.Instance;
                        if (lcb_localview.ExistsCblipBoard())
                            _SetEnable(ptmenu, "MAINMENU_EDIT_PASTE");

                        break;
                    case "Tree_Server":
                        UltraTree fileTreeServer = (UltraTree)fftpmain.ActiveControl;
                        if (fileTreeServer.SelectedNodes.Count > 0)
                        {
                            // A root-level server node can't be renamed, but New Folder, Delete
                            // and Refresh stay available for it.
                            if (!fileTreeServer.SelectedNodes[0].IsRootLevelNode)
                                _SetEnable(ptmenu, "MAINMENU_EDIT_RENAME");

                            _SetEnable(ptmenu, "MAINMENU_EDIT_NEWFOLDER");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_DELETE");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_REFRESH");
                        }
                        break;
                    case LSV_SERVER_NAME: 
                        // The server list gets no Copy, Cut or Paste. Rename and Delete depend on
                        // a selection, and the remaining commands are always enabled here.
                        ListView lsv_Server = (ListView)(fftpmain.ActiveControl);
                        bool iscurrentselected_server = CheckSelectedItem.IsSelectedBasicListView(lsv_Server);
                        if (iscurrentselected_server)
                        {
                            _SetEnable(ptmenu, "MAINMENU_EDIT_RENAME");
                            _SetEnable(ptmenu, "MAINMENU_EDIT_DELETE");
                        }

                        _SetEnable(ptmenu, "MAINMENU_EDIT_NEWFOLDER");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_ALL");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_INVERSE");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_SELECT_CLEAR");
                        _SetEnable(ptmenu, "MAINMENU_EDIT_REFRESH");
                        break;
                }
            }
            catch
            {
            }
        }

        public void BeforeToolMenuDropDown(object sender, BeforeToolDropdownEventArgs e)
        {
            try
            {
                frm_FTPMain fftpmain = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
                if (fftpmain == null)
                    return;

                FTPSessionManager fsm = FTPSessionManager.Instance;

                PopupMenuTool ptmenu = (PopupMenuTool)sender;

                // As in the Edit handler, every button starts disabled and only the focused
                // control's case re-enables any.
                _SetEnableAll(ptmenu, false);

                string colName = fftpmain.ActiveControl.Name;
                switch (colName)
                {
                    case "Tree_Local":
                        UltraTree utFileTreeLocal = (UltraTree)fftpmain.ActiveControl;
                        if (utFileTreeLocal.SelectedNodes.Count > 0)
                        {
                            DriveType dryeType = (DriveType)utFileTreeLocal.SelectedNodes[0].Override.Tag;
                            // Upload needs a Folder or Removable node and a connected session. Set
                            // Local Path is further limited to Folder, so a selected Removable
                            // node can get Upload but never Set Local Path.
                            if (dryeType == DriveType.Folder || dryeType == DriveType.Removable)
                            {
                                if (fsm.MainFtpSession.Connected)
                                    _SetEnable(ptmenu, "MAINMENU_TOOL_UPLOAD"); 
                                
                                if (dryeType == DriveType.Folder)
                                    _SetEnable(ptmenu, "MAINMENU_TOOL_SET_LOCALPATH");
                            }
                        }
                        break;
                    case LSV_LOCAL_NAME: //本机文件视图
                        ListView lsv_Local = (ListView)(fftpmain.ActiveControl);
                        // From the local list, Upload needs both a selected item and a connected
                        // session.
                        if (CheckSelectedItem.IsSelectedBasicListView(lsv_Local))
                        {
                            if (fsm.MainFtpSession.Connected)
                                _SetEnable(ptmenu, "MAINMENU_TOOL_UPLOAD");
                        }
                        break;
                    case "Tree_Server":
                        UltraTree utFileTreeLocalRef = null;
                        // Controls.Find with searchAllChildren true also searches nested
                        // containers, so the local tree is found even when it is not a direct
                        // child of the form; if none is found, the reference stays null and
                        // Download stays disabled.
                        Control[] tmpControls = fftpmain.Controls.Find("Tree_Local", true);
                        if (tmpControls.Length > 0)
                            utFileTreeLocalRef = (UltraTree)(tmpControls[0]);

                        UltraTree utFileTreeServer = (UltraTree)fftpmain.ActiveControl;
                        if (utFileTreeServer.SelectedNodes.Count > 0)
                        {
                            // Move is withheld for root-level server nodes, while Set Server Path
                            // and Permission only need some node to be selected.
                            if (!utFileTreeServer.SelectedNodes[0].IsRootLevelNode)
                                _SetEnable(ptmenu, "MAINMENU_TOOL_MOVE");

                            _SetEnable(ptmenu, "MAINMENU_TOOL_SET_SERVERPATH");

                            if (utFileTreeLocalRef != null)
                            {
                                if (utFileTreeLocalRef.SelectedNodes.Count > 0)
                                {
                                    DriveType dryeType = (DriveType)utFileTreeLocalRef.SelectedNodes[0].Override.Tag;
                                    // Download from the server tree is enabled only when the local
                                    // tree's selected node is a Folder, Removable or CDRom entry.
                                    if (dryeType == DriveType.Folder || dryeType == DriveType.Removable || dryeType == DriveType.CDRom)
                                    {
                                        _SetEnable(ptmenu, "MAINMENU_TOOL_DOWNLOAD");
                                    }
                                }
                            }

                            _SetEnable(ptmenu, "MAINMENU_TOOL_PERMISSION");
                        }
                        break;
                    case LSV_SERVER_NAME: //服务器文件视图
                        ListView lsv_Server = (ListView)(fftpmain.ActiveControl);
                        // A selected server list item enables Download, Move and Permission
                        // together; this case doesn't consult the local tree or the session state.
                        if (CheckSelectedItem.IsSelectedBasicListView(lsv_Server))
                        {
                            _SetEnable(ptmenu, "MAINMENU_TOOL_DOWNLOAD");
                            _SetEnable(ptmenu, "MAINMENU_TOOL_MOVE");
                            _SetEnable(ptmenu, "MAINMENU_TOOL_PERMISSION");
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every tool in the popup is expected to be a ButtonTool, since the foreach casts each
        /// element to that type.
        /// </summary>
        private void _SetEnableAll(PopupMenuTool popupMenu, bool flag)
        {
            foreach (ButtonTool button in popupMenu.Tools)
                button.SharedProps.Enabled = flag;
        }

        /// <summary>
        /// Looks up one button by key and enables it. Errors from the lookup or the cast are
        /// swallowed, so a key missing from this popup doesn't abort the caller's remaining
        /// updates.
        /// </summary>
        private void _SetEnable(PopupMenuTool popupMenu, string key)
        {
            try
            {
                ButtonTool button = (ButtonTool)popupMenu.Tools[key];
                if (button != null)
                    button.SharedProps.Enabled = true;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Mirror of _SetEnable that clears Enabled for a single keyed button, swallowing errors in
        /// the same way.
        /// </summary>
        private void _SetDisable(PopupMenuTool popupMenu, string key)
        {
            try
            {
                ButtonTool button = (ButtonTool)popupMenu.Tools[key];
                if (button != null)
                    button.SharedProps.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when the first selected node is tagged Folder; drive nodes such as
        /// Fixed or Removable, or an empty selection, give false.
        /// </summary>
        public bool IsSelectedTree(UltraTree sender)
        {
            if (sender.SelectedNodes.Count > 0)
            {
                DriveType dryeType = (DriveType)sender.SelectedNodes[0].Override.Tag;
                if (dryeType == DriveType.Folder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegates to CheckSelectedItem for the Infragistics list view, unlike the handlers
        /// above, which check the standard WinForms ListView.
        /// </summary>
        public bool IsSelectedList(UltraListView sender)
        {
            return CheckSelectedItem.IsSelectedListView(sender);
        }

        /// <summary>
        /// These values are compared with ActiveControl.Name in both switch statements, so they
        /// must equal the list controls' Name properties.
        /// </summary>
        private const string LSV_LOCAL_NAME = "lsv_Local";
        private const string LSV_SERVER_NAME = "lsv_Server";
    }
}
