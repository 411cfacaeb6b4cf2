/*
 * Shows or greys out the buttons of a shared toolbar popup menu according to the control the popup
 * opened on and the current state. SetMenuItems caches the FTP connection flag and re-enables and
 * re-shows every button in the POPUPTOOL_COMMON_UI popup. It then hands off to one per-control
 * handler chosen by ControlName. Each handler builds two pipe-separated lists of COMMONPOPUPITEM
 * names, one to hide and one to disable, from the selection in SourceControl, LocalPath, the local
 * clipboard and the session state, and passes them to _SetVisible and _SetEnable. MainToolBar,
 * SourceControl and ControlName must be set before SetMenuItems runs.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using USER_API;

namespace UI_API
{
    /// <summary>
    /// Holds per-popup state supplied through set-only properties; only ControlName can be read
    /// back.
    /// </summary>
    class PopupSetManager
    {
        //member private
        private ContextMenuStrip m_popupMenu;      //팝업메뉴
        /// <summary>
        /// Refreshed from the main FTP session on every SetMenuItems call; when false, the list
        /// view handlers disable upload on the local side and the server actions on the server
        /// side.
        /// </summary>
        private bool m_isFtpConnected = false;     //Ftp 연결상태
        private bool m_isSelectedItem = false;     //리스트뷰 아이템 선택유무
        private POPUPSOURCE m_popupSource;         //팝업메뉴 소스
        /// <summary>
        /// Each handler casts this to the control type it expects: UltraTree for the trees,
        /// WinForms ListView for the basic list views and UltraListView for the other two, so a
        /// mismatched control throws InvalidCastException.
        /// </summary>
        private Control m_sourceControl;           //팝업메뉴 리스너 컨트롤

        /// <summary>
        /// Only ever compared with the empty string; when empty, the local list view handlers
        /// disable NEWFOLDER, REFRESH and EDIT_PASTE.
        /// </summary>
        private string m_localPath = string.Empty;      //로컬 패스(최상단 디스크이면 "" 리턴)
        /// <summary>
        /// Picks the handler in SetMenuItems by exact, case-sensitive match; any other value leaves
        /// every button enabled and visible after the reset.
        /// </summary>
        private string m_controlName = string.Empty;     //컨트롤 명칭



        /// <summary>
        /// Both the reset and the hide/disable helpers look buttons up by key in this manager.
        /// </summary>
        private UltraToolbarsManager m_mainToolBar;       //메인툴바

        /// <summary>
        /// 팝업메뉴 지정 : 메뉴 메니저에서 해당필드에 팝업 생성시 넣어줌 
        /// </summary>
        public ContextMenuStrip PopupMenu
        {
            set { m_popupMenu = value; }
        }

        /// <summary>
        /// 팝업메뉴의 반응소스 지정
        /// </summary>
        public Control SourceControl
        {
            set { m_sourceControl = value; }
        }

        /// <summary>
        /// 로컬 이동경로
        /// </summary>
        public string LocalPath
        {
            set { m_localPath = value; }
        }

        /// <summary>
        /// 컨트롤 명칭
        /// </summary>
        public string ControlName
        {
            get { return m_controlName; }
            set { m_controlName = value; }
        }

        /// <summary>
        /// 메인 툴바 : 툴바 메뉴 초기화용
        /// </summary>
        public UltraToolbarsManager MainToolBar
        {
            set { m_mainToolBar = value; }
        }



        /// <summary> 
        /// 팝업메뉴 셋팅
        /// </summary>
        public void SetMenuItems()
        {
            // The connection state is read once here and cached in m_isFtpConnected for whichever
            // handler follows.
            FTP_API.FTPSessionManager sessionManager = FTP_API.FTPSessionManager.Instance;
            this.m_isFtpConnected = sessionManager.MainFtpSession.Connected;
            // Must run before the handler: the handlers only ever switch buttons off, so without
            // this reset anything hidden or disabled for an earlier popup would stay that way.
            _MenuInit();
            // The four names are distinct, so at most one of these handlers runs per call.
            if (m_controlName == "Tree_Local") _SetLocalTreeMenu();             //로컬 트리
            if (m_controlName == "Tree_Server") _SetServerTreeMenu();           //서버 트리
            if (m_controlName == "lsv_Local") _SetLocalBasicListViewMenu();     //로컬 파일리스트
            if (m_controlName == "lsv_Server") _SetServerBasicListViewMenu();   //서버 파일리스트
        }

        /// <summary>
        /// 메뉴 초기화
        /// </summary>
        private void _MenuInit()
        {
            // This guard covers only the reset; the handlers that follow still look buttons up in
            // m_mainToolBar.
            if (m_mainToolBar == null) return;
            // The direct cast assumes the key exists and names a PopupMenuTool.
            PopupMenuTool popTool = (PopupMenuTool)m_mainToolBar.Tools["POPUPTOOL_COMMON_UI"];
            // The foreach casts each child to ButtonTool, so the popup is expected to hold only
            // buttons; restoring both Enabled and Visible undoes either kind of earlier change.
            foreach (ButtonTool btTool in popTool.Tools)
            {
                btTool.SharedProps.Enabled = true;
                btTool.SharedProps.Visible = true;
            }
        }

        /// <summary>
        /// 로컬 리스트뷰
        /// </summary>
        private  void _SetLocalListViewMenu()
        {
            // Keys gathered here are hidden by _SetVisible.
            string strNotUseList = string.Empty;        //비활성화 대상
            // Despite the name, keys gathered here are disabled by _SetEnable, not hidden.
            string strVisibleSet = string.Empty;        //비활성화 대상 

            // Each key is the enum member's name followed by '|'; the trailing separator leaves an
            // empty last piece that the helpers skip.
            strNotUseList = COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";

            UltraListView sender = (UltraListView)m_sourceControl;
            bool isSelected = CheckSelectedItem.IsSelectedListView(sender);          //선택되었는지 여부

            // No selected item: actions that need a target file are disabled.
            if (isSelected == false)
            {
                strVisibleSet = COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            }

            // An empty path is the top level above the disks (see m_localPath), so folder-level
            // actions are disabled there.
            if (m_localPath == "")
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            }

            // Upload may already be listed from the no-selection case; a repeated key only sets
            // the same flag twice.
            if (m_isFtpConnected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
            }

            LocalClipBoard _cbClipBoard = LocalClipBoard.Instance;
            // Paste is disabled whenever the local clipboard holds nothing, even if the empty-path
            // case already listed it.
            if (_cbClipBoard.ExistsCblipBoard() == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            }

            // The two lists change different properties, Visible and Enabled, so their order does
            // not matter.
            _SetVisible(strNotUseList, false);           //설정 : 비활성화
            _SetEnable(strVisibleSet, false);            //설정 : 사용불가


        }

        /// <summary>
        /// 로컬 베이직 리스트뷰
        /// </summary>
        private void _SetLocalBasicListViewMenu()
        {
            string strNotUseList = string.Empty;        //비활성화 대상
            string strVisibleSet = string.Empty;        //비활성화 대상 

            strNotUseList = COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            // Unlike the UltraListView variant, the text-copy item is hidden on the local side
            // too.
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능

            // SetMenuItems routes lsv_Local here, so that control must be a WinForms ListView.
            System.Windows.Forms.ListView sender = (System.Windows.Forms.ListView)m_sourceControl;
            bool isSelected = CheckSelectedItem.IsSelectedBasicListView(sender);          //선택되었는지 여부

            // The disable rules match _SetLocalListViewMenu: no selection, empty path, no
            // connection and an empty clipboard each add keys.
            if (isSelected == false)
            {
                strVisibleSet = COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            }

            if (m_localPath == "")
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            }

            if (m_isFtpConnected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
            }

            LocalClipBoard _cbClipBoard = LocalClipBoard.Instance;
            if (_cbClipBoard.ExistsCblipBoard() == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            }

            _SetVisible(strNotUseList, false);           //설정 : 비활성화
            _SetEnable(strVisibleSet, false);            //설정 : 사용불가


        }

        /// <summary>
        /// 로컬 트리
        /// </summary>
        private void _SetLocalTreeMenu()
        {
            string strNotUseList = string.Empty;        //비활성화 대상
            string strVisibleSet = string.Empty;        //비활성화 대상 
            strNotUseList = COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            // All four of these are hidden on the local tree whatever node is selected.
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능

            UltraTree sender = (UltraTree)m_sourceControl;
            // Only the first selected node decides the menu; with none selected, selNode stays
            // null.
            UltraTreeNode selNode = sender.SelectedNodes.Count == 0 ? null : sender.SelectedNodes[0];
            DriveType nType;

            // No node: every node-level action is disabled, and paste is left to the clipboard
            // check below.
            if (selNode == null)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            }
            else
            {
                // Override.Tag must hold a boxed DriveType; null or any other type makes this
                // unboxing throw.
                nType = (DriveType)selNode.Override.Tag;

                // Desktop and My Computer lose upload, rename, delete, new folder, copy and cut;
                // only Desktop also loses refresh, so My Computer can still refresh.
                if (nType == DriveType.DeskTop || nType == DriveType.MyComputer)
                {
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
                    if (nType == DriveType.DeskTop)
                    {
                        strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                    }
                }
                else if (nType == DriveType.Fixed || nType == DriveType.Removable)
                {
                    // Fixed or removable drive: cut, delete, copy and rename are disabled, leaving
                    // upload, new folder, refresh and paste enabled (paste still subject to the
                    // clipboard check).
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                }
                else if (nType == DriveType.CDRom)
                {
                    // CD-ROM also loses new folder and paste but keeps upload and refresh;
                    // DriveType values other than the five tested here add nothing.
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
                }
            }


            // This handler never reads m_isFtpConnected. Example: a Fixed drive with an empty
            // clipboard hides download, permission, move and copytag and disables cut, delete,
            // copy, rename and paste.
            LocalClipBoard _cbClipBoard = LocalClipBoard.Instance;
            if (_cbClipBoard.ExistsCblipBoard() == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            }

            this._SetVisible(strNotUseList, false);           //설정 : 비활성화
            this._SetEnable(strVisibleSet, false);            //설정 : 사용불가


        }

        /// <summary>
        /// 서버 리스트뷰
        /// </summary>
        private void _SetServerListViewMenu()
        {
            string strNotUseList = string.Empty;        //비활성화 대상
            string strVisibleSet = string.Empty;        //비활성화 대상 

            // Local-side actions (upload, copy, cut, paste) are hidden for the server view.
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";

            UltraListView sender = (UltraListView)m_sourceControl;
            bool isSelected = CheckSelectedItem.IsSelectedListView(sender);          //선택되었는지 여부

            // No selected item: download, rename, delete, permission and move are disabled.
            if (isSelected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            }

            // When disconnected, refresh and new folder join the selection-based keys; overlapping
            // keys are harmless.
            if (m_isFtpConnected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            }


            this._SetVisible(strNotUseList, false);           //설정 : 비활성화
            this._SetEnable(strVisibleSet, false);            //설정 : 사용불가

        }

        /// <summary>
        /// 서버 베이직 리스트뷰
        /// </summary>
        private void _SetServerBasicListViewMenu()
        {
            string strNotUseList = string.Empty;        //비활성화 대상
            string strVisibleSet = string.Empty;        //비활성화 대상 

            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            FTP_API.FTPSessionManager sessionManager = FTP_API.FTPSessionManager.Instance;
            // COPYTAG is hidden unless the session is flagged ImageHostFtp; when it stays visible,
            // the rules below decide whether it is enabled.
            if (sessionManager.ImageHostFtp == false)
            {
                strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능
            }

            // SetMenuItems routes lsv_Server here, so that control must be a WinForms ListView.
            System.Windows.Forms.ListView sender = (System.Windows.Forms.ListView)m_sourceControl;
            bool isSelected = CheckSelectedItem.IsSelectedBasicListView(sender);          //선택되었는지 여부

            if (isSelected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능
            }
            else
            { 
                //선택된 아이템이 파일이 아니라면
                int itemIndex = (int)ListViewConst.FtpListViewHeader.COL_TYPE;
                // Only the first selected item is tested; the subitem index is the integer value
                // of COL_TYPE, and its Tag must hold a boxed ListViewItemType.
                ListViewConst.ListViewItemType nItemType = (ListViewConst.ListViewItemType)sender.SelectedItems[0].SubItems[itemIndex].Tag;
                // Example: with ImageHostFtp set and a connection, a selected folder leaves
                // COPYTAG visible but greyed, while a selected file leaves it enabled.
                if (nItemType != ListViewConst.ListViewItemType.FILE_ITEM)
                { 
                    strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|"; 
                }
            }

            // Disconnected: every server action is disabled, COPYTAG included, regardless of
            // selection.
            if (m_isFtpConnected == false)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능
            }

            this._SetVisible(strNotUseList, false);           //설정 : 비활성화
            this._SetEnable(strVisibleSet, false);            //설정 : 사용불가

        }

        /// <summary>
        /// 서버트리
        /// </summary>
        private void _SetServerTreeMenu()
        {
            string strNotUseList = string.Empty;        //비활성화 대상
            string strVisibleSet = string.Empty;        //비활성화 대상 

            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString() + "|";
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString() + "|";
            // Upload, permission, clipboard and text-copy items are all hidden on the server tree.
            strNotUseList = strNotUseList + COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString() + "|";   //텍스트 복사 기능

            UltraTree sender = (UltraTree)m_sourceControl;
            UltraTreeNode selNode = sender.SelectedNodes.Count == 0 ? null : sender.SelectedNodes[0];

            // No node: every node-level action is disabled.
            if (selNode == null)
            {
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            }
            else if (selNode.Text == "/")
            {
                // The root node, matched by its exact text "/", cannot be renamed, deleted or
                // moved; any other selected node leaves every non-hidden button enabled, and the
                // connection state is never consulted here.
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString() + "|";
                strVisibleSet = strVisibleSet + COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString() + "|";
            }

            this._SetVisible(strNotUseList, false);           //설정 : 비활성화
            this._SetEnable(strVisibleSet, false);            //설정 : 사용불가

        }

        /// <summary>
        /// 메뉴 비활성화 대상 선정
        /// </summary>
        /// <param name="menuKeys"></param>
        private void _SetVisible(string menuKeys, bool visibleSet)
        {
            // Example: "TOOLBUTTON_MOVE|TOOLBUTTON_RENAME|" splits into two keys plus a trailing
            // empty string.
            string[] menuKeyListArr = menuKeys.Split(char.Parse("|"));

            for (int zz = 0; zz < menuKeyListArr.Length; zz++)
            {
                // Skips the empty piece after the trailing '|', and the single piece produced by
                // an empty list.
                if (menuKeyListArr[zz] != "")
                {
                    // Keys are looked up in the main toolbar's tool collection and cast to
                    // ButtonTool; the null check skips a lookup that returns nothing.
                    ButtonTool tool = (ButtonTool)m_mainToolBar.Tools[menuKeyListArr[zz]];
                    if (tool != null) tool.SharedProps.Visible = visibleSet;
                }
            }
        }

        /// <summary>
        /// 사용불가 설정(메뉴 비활성화 대상 선정)
        /// </summary>
        /// <param name="menuKeys"></param>
        private void _SetEnable(string menuKeys, bool visibleSet)
        {
            // Parses exactly like _SetVisible but changes Enabled; the parameter named visibleSet
            // carries the enabled value.
            string[] menuKeyListArr = menuKeys.Split(char.Parse("|"));

            for (int zz = 0; zz < menuKeyListArr.Length; zz++)
            {
                if (menuKeyListArr[zz] != "")
                {
                    ButtonTool tool = (ButtonTool)m_mainToolBar.Tools[menuKeyListArr[zz]];
                    if (tool != null) tool.SharedProps.Enabled = visibleSet;
                }
            }
        }

        /// <summary>
        /// 메뉴에 달린 아이템을 일괄 적용
        /// </summary>
        /// <param name="menuTool"></param>
        public void AllEnalbeMenuItem(PopupMenuTool menuTool, bool setValue)
        {
            // Changes only Enabled and leaves Visible as it is; the foreach cast requires each
            // child to be a ButtonTool.
            foreach (ButtonTool btTool in menuTool.Tools)
            {
                btTool.SharedProps.Enabled = setValue;
            }
        }

    }
}
