/*
 * Main window of an FTP client that pairs a local browser with a server browser, a transfer queue
 * and a log tab. The constructor loads the environment config first, since its language sets the
 * UI culture before InitializeComponent builds the controls, then restores saved window geometry.
 * Load runs setup steps in a fixed order inside one catch-all, so an exception skips every later
 * step. Closing asks for confirmation while connected, then saves geometry, dock sizes,
 * environment config and start path, stops thumbnail threads and deletes the temporary thumbnail
 * folder. Worker threads and helper managers call back through the public delegates and queue
 * tables.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Editors;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;

using FTP_API;
using USER_API;
using UI_API;

namespace PrireMex
{
    public partial class frm_FTPMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exposes the transfer queue table created in _SetControl; it stays null until the Load
        /// handler has run that step.
        /// </summary>
        public DataTable FtpTransferQueueTable { get { return m_ftpQueueTable; } }
        /// <summary>
        /// Thumbnail queue table, built by the same QueueGridBindData call as the transfer queue so
        /// both share one schema; null before _SetControl.
        /// </summary>
        public DataTable FtpThumbNailQueueTable { get { return m_ftpThumbTable; } }

        /// <summary>
        /// Supplies localized strings such as titles and message-box text; the culture used follows
        /// the CurrentUICulture set in the constructor.
        /// </summary>
        private System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Shared session object; its MainFtpSession carries the connection whose events are wired
        /// in _SetEvent and whose Connected flag decides whether closing asks for confirmation.
        /// </summary>
        private FTPSessionManager m_ftpSession = FTPSessionManager.Instance;
        /// <summary>
        /// Receives Tree_Local and NavigationBar_Local in _SetControl and fills the local tree when
        /// a node expands.
        /// </summary>
        private LocalFileBrowserMananger m_localTreeBrowser = new LocalFileBrowserMananger();
        private EnvironmentConfig m_envConfig = EnvironmentConfig.Instance;

        /// <summary>
        /// Holds the handlers that run just before the File, Edit and Tool menus drop down.
        /// </summary>
        private MenuBeforeDropDownEvent m_menuBeforeDropDown = new MenuBeforeDropDownEvent();
        /// <summary>
        /// Assigned as ListViewItemSorter for lsv_Local in _SetControl; the server sorter below
        /// goes to lsv_Server.
        /// </summary>
        private LocalListViewColumnSorter m_lsvSortforLocal = new LocalListViewColumnSorter();
        private ServerListViewColumnSorter m_lsvSortforServer = new ServerListViewColumnSorter();
        private ThumbNailThreadManager m_thumNailThread = ThumbNailThreadManager.Instance;
        /// <summary>
        /// Both tables are set in _SetControl and read through the public properties above.
        /// </summary>
        private DataTable m_ftpQueueTable;
        private DataTable m_ftpThumbTable;
        /// <summary>
        /// Created in _SetEvent with a reference to this form; most drag, drop, mouse and selection
        /// events of both trees and both list views go to it.
        /// </summary>
        private DragDropManager m_dragDropEvent;
        private ItemLabelEditEventManager m_itemLabelEditEvent;
        private Thread m_CreateWorkSessionThread;

        // Set in _SetEvent; worker threads and the drag-drop manager call them through Invoke.
        public DelegateCreateWorkSessionFinished m_delegateCreateWorkSessionFinished;
        public DelegateWorkSessionComplete m_delegateWorkSessionComplete;
        public DelegateThumbnailSessionComplete m_delegateThumbnailSessionComplete;
        public DelegateThumbNailProgressUpdate m_delegateThumbNailProgressUpdate;
        public DelegateFtpTreeDrop m_delegateFtpTreeDropEvent;
        public DelegateLocalListViewDrop m_delegateLocalListViewDropEvent;
        public DelegateLocalServerViewDrop m_delegateServerListViewDropEvent;


        //메인 폼 생성자
        public frm_FTPMain()
        {
            // Must run before InitializeComponent: the loaded language picks the UI culture, and
            // resources read while the controls are built follow that culture. Any language value
            // other than the two handled keeps the thread's current culture.
            m_envConfig.LoadEnvirmentConfig();

            if (m_envConfig.language == LANGUAGEPACK.KOR)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");
            }
            else if (m_envConfig.language == LANGUAGEPACK.US)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            
            InitializeComponent();
            // Runs after InitializeComponent so the restored size and position replace the
            // designer defaults.
            _RestoreWindow();

        }


        //Form이 Load 되었을때
        private void frm_FTPMain_Load(object sender, EventArgs e)
        {
            try
            {

                // Event wiring comes first; a failure here, such as a missing menu tool, jumps to
                // the empty catch and leaves skin, docking, headers and controls unset.
                _SetEvent();            //이벤트 등록
                _SetSkin();             //스킨지정
                // The saved layout value picks vertical or horizontal docking; this first call
                // always rebuilds the panes because Panel_LocalTree.Tag is still null.
                _SetDock(m_envConfig.UiLayout);      //도킹패널 설정
                _SetFileListHeader();   //리스트 뷰 초기화
                // _SetControl creates the queue tables that the public properties and worker
                // threads use, so transfers depend on this step having completed.
                _SetControl();          //컨트롤들 초기화
                _SetClearOldLog();      //로그 제거
                _SetStartDir();

            }
            catch
            {
            }
        }


        //이전에 구동한 창 복원
        private void _RestoreWindow()
        {
            // A saved width or height of zero marks a first run or missing settings; with both
            // zero, for example, the form opens centered at 800 by 600.
            try
            {
                //이전에 구동한 기록이 없거나
                //넓이나 길이가 저장이 않됬을 경우는 
                //화면 중앙에 800x600 크기로 생성함
                if (Properties.Settings.Default.WindowHeight == 0 ||
                    Properties.Settings.Default.WindowWidth == 0)
                {
                    StartPosition = FormStartPosition.CenterScreen;
                    this.Width = 800;
                    this.Height = 600;
                }
                else
                {
                    this.Height = Properties.Settings.Default.WindowHeight;
                    this.Width = Properties.Settings.Default.WindowWidth;
                    
                    Point loc = new Point(Properties.Settings.Default.WindowLocationX, Properties.Settings.Default.WindowLocationY);
                    Location = loc;
                    // A manual start position is what makes Windows Forms keep the Location set
                    // above instead of placing the form itself.
                    StartPosition = FormStartPosition.Manual;


                    // The saved string comes from Convert.ToString of the state enum in
                    // _SaveAppPosition, so it holds the enum name; any other name, such as
                    // Minimized, keeps the default state.
                    if (Properties.Settings.Default.WindowState == "Normal")
                        WindowState = FormWindowState.Normal;
                    else if (Properties.Settings.Default.WindowState == "Maximized")
                        WindowState = FormWindowState.Maximized;
                }
            }
            catch
            {
            }
        }


        //Windows 창 종료시 이전의 좌표와 사이즈 저장
        private void _SaveAppPosition()
        {
            try
            {               

                // A minimized window's Bounds do not describe its usable size and place, so
                // RestoreBounds supplies them instead; normal and maximized windows use Bounds as
                // is.
                Rectangle bounds = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds : this.Bounds;
                Properties.Settings.Default.WindowWidth = bounds.Width;
                Properties.Settings.Default.WindowHeight = bounds.Height;
                Properties.Settings.Default.WindowLocationX = bounds.X;
                Properties.Settings.Default.WindowLocationY = bounds.Y;
                // Stored as the enum name, for example "Maximized", which _RestoreWindow compares
                // against on the next start.
                Properties.Settings.Default.WindowState = Convert.ToString(this.WindowState, CultureInfo.CurrentCulture);

                DockManagerSet dockmanager = new DockManagerSet();
                dockmanager.DockMan = DockManager_Main;
                // Unboxing Panel_LocalTree.Tag needs _SetDock to have run; if the Tag is null the
                // cast throws, the catch swallows it and the settings below are not saved.
                dockmanager.SaveDockSize((FTPUILAYOUT)this.Panel_LocalTree.Tag);

                //응용 프로그램에 대해 변경된 모든 설정 저장
                Properties.Settings.Default.Save();

                
            }
            catch
            {
            }
        }


        //어플리케이션 종료시 연결을 기억하는 파일 저장
        private void frm_FTPMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                //연결 상태인 경우 재차 종료 메시지 박스 발생
                if (m_ftpSession.MainFtpSession.Connected == true)
                {
                    // Only asked while the main session is connected; answering No cancels the
                    // close and returns before anything is saved.
                    DialogResult dialogRes = MessageBox.Show(m_Resource.GetString("MSG_EXIT_CONFIRM"), m_Resource.GetString("APP_TITLE"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogRes == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                //마지막 폼 위치 및 크기 좌표를 저장한다.
                Properties.Settings.Default.WindowGeometry = WindowPositionInfo.GeometryToString(this);
                // Geometry is saved straight away, before the connection is closed and threads
                // stopped, so it is kept even if a later step throws into the empty catch.
                Properties.Settings.Default.Save();

                //연결이 되어 있다면 종료한다.
                if (m_ftpSession.MainFtpSession.Connected == true)
                {
                    // Connection state is checked again here because the earlier check only
                    // guarded the prompt.
                    _CloseFtpConnection();
                }  

                // Both thumbnail threads are told to stop before the temporary thumbnail folder is
                // deleted at the end of closing.
                m_thumNailThread.TerminateLocalThumbNailThread();
                m_thumNailThread.TerminateSeverThumbNailThread();

                //위치 및 폼 상태를 저장한다.
                _SaveAppPosition();   

                //사용자 설정파일 저장
                m_envConfig.SaveEnvirmentConfig();    
                // Stores the current local path so the next start can open at the same folder.
                AppConfig appconfig = new AppConfig();
                appconfig.StartPath = GetLocalPath();  
                appconfig.SaveConfig();


                // Runs last, after thumbnail work has been told to stop.
                _FreeTempResource();

            }
            catch
            {
            }
        }



        private void _FreeTempResource()
        {
            try
            {
                // The folder sits next to the executable; BaseDirectory normally ends with a
                // separator, so plain concatenation forms the path.
                string tempfolder = AppDomain.CurrentDomain.BaseDirectory + "tempthumbnail";

                // A missing folder is not an error; nothing is deleted.
                if (Directory.Exists(tempfolder))
                {

                    LocalFileSystemManager m_localManager = new LocalFileSystemManager();
                    m_localManager.DeleteLocalFileSystem(tempfolder);

                }

            }
            catch
            {
                // Deletion failures are swallowed so the closing sequence is not interrupted.
                return;
            }
        }


        //Form이 닫혔을때
        private void frm_FTPMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        //스킨적용
        private void _SetSkin()
        {
            try
            {
                // Optional skin file next to the executable; without it the default look is kept,
                // and a load error is swallowed.
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "skin.isl";
                if (File.Exists(filepath) == true)
                    StyleManager.Load(filepath);

            }
            catch
            {
            }
        }


        //Panel UI 설정
        private void _SetDock(FTPUILAYOUT uiLayout)
        {
            
            try
            {

                //상단타이틀
                string selButton;
                // Only the vertical layout maps to the vertical button; every other layout value
                // checks the horizontal one.
                if (uiLayout == FTPUILAYOUT.LAYOUT_VERTICAL)
                    selButton = "TOOLBARBUTTON_LAYOUT_VERTICAL";
                else 
                    selButton = "TOOLBARBUTTON_LAYOUT_HORIZONTAL";

                // The button is checked even when the layout is unchanged and the method returns
                // early, so the toolbar reflects the requested layout either way.
                StateButtonTool optUiButton = ToolbarsManager_Main.Tools[selButton] as StateButtonTool;
                if (optUiButton != null)
                    optUiButton.Checked = true;


                //기존 윈도우의 설정값인지 확인후 같으면 Skip
                //Panel_LocalTree.Tag 값이 NULL 아니고 동일하면 skip
                if (Panel_LocalTree.Tag != null && (FTPUILAYOUT)Panel_LocalTree.Tag == uiLayout)
                    return;

               
                // From here the dock panes are rebuilt: the manager is reset, then the log tab
                // goes to the center, the local tree and list to one side, and the server tree and
                // list to the other.
                DockManagerSet dockmanager = new DockManagerSet();
                dockmanager.DockMan = DockManager_Main;
                dockmanager.InitDockMan();

                Control[] ctrlCenter = new Control[] { TabControl_Log };      //타브컨트럴 윈도우 설정
                Control[] ctrlLeft = new Control[] { Panel_LocalTree, lsv_Local };    //로컬탐색기 설정
                Control[] ctrlRight = new Control[] { Panel_ServerTree, lsv_Server };    //서버탐색기 설정

                // After styling, the chosen layout is stored in Panel_LocalTree.Tag, which the
                // early-return check above and _SaveAppPosition both read; switching from vertical
                // to horizontal finds Tag vertical and rebuilds, while repeating horizontal
                // returns early.
                if (uiLayout == FTPUILAYOUT.LAYOUT_VERTICAL)
                {
                    dockmanager.SetStyleVertical(ctrlCenter, ctrlLeft, ctrlRight);
                    // Storing the layout in the environment config makes it the one saved on close
                    // and used at the next start.
                    m_envConfig.UiLayout = FTPUILAYOUT.LAYOUT_VERTICAL;
                }
                else
                {
                    dockmanager.SetStyleHorizontal(ctrlCenter, ctrlLeft, ctrlRight);
                    m_envConfig.UiLayout = FTPUILAYOUT.LAYOUT_HORIZONTAL;
                }


                // 폼이 초기화 되었을때는 UI 레이아웃 값이 0이므로 이전값과 같다. 이를 비교하기 위해서 배치한다.
                Panel_LocalTree.Tag = uiLayout;

                //리스트뷰 Native 핸들러 만들기
                _SetNativeHandle();

            }
            catch (Exception e)
            {
                // Errors are logged rather than shown, so the layout may be left partly applied.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), e.Message);
            }
        }


        //리스트뷰 Native 핸들러 만들기
        private void _SetNativeHandle()
        {
            
            // Called after every dock rebuild; each call creates new native-window objects and
            // attaches them to the current list view handles, so the list views' window messages
            // pass through these classes.
            LocalListViewNativeWindow locListViewNativeWindow = new LocalListViewNativeWindow();
            ServerListViewNativeWindow svrListViewNativeWindow = new ServerListViewNativeWindow();

            locListViewNativeWindow.ReleaseHandle();
            // Reading Handle creates the control's window handle if it does not exist yet.
            locListViewNativeWindow.AssignHandle(lsv_Local.Handle);

            svrListViewNativeWindow.ReleaseHandle();
            svrListViewNativeWindow.AssignHandle(lsv_Server.Handle);

        }


        //폼이벤트 및 드래그 드랍 컨트롤 이벤트 등록     
        private void _SetEvent()
        {

            // Both managers receive the form itself so they can call back into it, and they must
            // exist before any handler below refers to them. This method must run only once, since
            // each call adds another subscription and handlers would then fire twice.
            m_dragDropEvent = new DragDropManager(this);
            m_itemLabelEditEvent = new ItemLabelEditEventManager(this);

            // These delegates wrap form methods so worker threads and the drag-drop manager can
            // marshal calls onto the UI thread through Invoke.
            m_delegateCreateWorkSessionFinished = new DelegateCreateWorkSessionFinished(ThreadFinished_CreateWorkSession);
            m_delegateWorkSessionComplete = new DelegateWorkSessionComplete(ThreadMessage_WorkSessionComplete);
            m_delegateThumbnailSessionComplete = new DelegateThumbnailSessionComplete(ThreadMessage_ThumbNailSessionComplete);
            m_delegateThumbNailProgressUpdate = new DelegateThumbNailProgressUpdate(ThreadMessage_ThumbNailProgressUpdate);

            m_delegateFtpTreeDropEvent = new DelegateFtpTreeDrop(FtpTree_DragDrop);
            m_delegateLocalListViewDropEvent = new DelegateLocalListViewDrop(LocalListView_DragDrop);
            m_delegateServerListViewDropEvent = new DelegateLocalServerViewDrop(ServerListView_DragDrop);

            // Registers this form with the session manager as its synchronizing form.
            m_ftpSession.SynchForm = this;


            // Transfer events come from the shared main session; if it is null none of them are
            // wired, and trace, progress and connection changes reach no handler here.
            Dart.PowerTCP.Ftp.Ftp ftpLoc = m_ftpSession.MainFtpSession;

            if (ftpLoc != null)
            {
                ftpLoc.Trace += new Dart.PowerTCP.Ftp.SegmentEventHandler(this.FTP_Trace_Event);
                ftpLoc.Progress += new Dart.PowerTCP.Ftp.FtpProgressEventHandler(this.FTP_Progress_Event);
                ftpLoc.EndGet += new Dart.PowerTCP.Ftp.FileEventHandler(this.FTP_End_Get);
                ftpLoc.EndPut += new Dart.PowerTCP.Ftp.FileEventHandler(this.FTP_End_Put);
                ftpLoc.EndInvoke += new Dart.PowerTCP.Ftp.InvokeEventHandler(this.FTP_End_Invoke);
                ftpLoc.ConnectedChanged += new EventHandler(this.FTP_ConnectChanged);
            }


            //트리 노드 확장 이벤트
            Tree_Local.BeforeExpand += new BeforeNodeChangedEventHandler(m_localTreeBrowser.PopulateChildFolders);
            // Child nodes are filled when a node is about to expand: the local tree by the file
            // system browser, the server tree by _DisplayFtpSubNode.
            Tree_Server.BeforeExpand += new BeforeNodeChangedEventHandler(this._DisplayFtpSubNode);


            // Local tree drag events go to the manager's local handlers and the server tree gets
            // its own set below, while focus enter and leave share one handler pair for both
            // trees.
            Tree_Local.DragEnter += new DragEventHandler(m_dragDropEvent.LocalTree_DragEnter);
            Tree_Local.DragOver += new DragEventHandler(m_dragDropEvent.LocalTree_DragOver);
            Tree_Local.DragDrop += new DragEventHandler(m_dragDropEvent.LocalTree_DragDrop);
            Tree_Local.DragLeave += new EventHandler(m_dragDropEvent.LocalTree_DragLeave);
            Tree_Local.MouseDown += new MouseEventHandler(m_dragDropEvent.LocalTree_MouseDown);
            Tree_Local.Enter += new EventHandler(m_dragDropEvent.TreeView_FocusEnter);
            Tree_Local.Leave += new EventHandler(m_dragDropEvent.TreeView_FocusLeave);

            Tree_Server.DragEnter += new DragEventHandler(m_dragDropEvent.FtpTree_DragEnter);
            Tree_Server.DragOver += new DragEventHandler(m_dragDropEvent.FtpTree_DragOver);
            Tree_Server.DragLeave += new EventHandler(m_dragDropEvent.FtpTree_DragLeave);
            Tree_Server.DragDrop += new DragEventHandler(m_dragDropEvent.FtpTree_DragDrop);
            Tree_Server.MouseDown += new MouseEventHandler(m_dragDropEvent.FtpTree_MouseDown);
            Tree_Server.Enter += new EventHandler(m_dragDropEvent.TreeView_FocusEnter);
            Tree_Server.Leave += new EventHandler(m_dragDropEvent.TreeView_FocusLeave);

            //마우스 클릭 이벤트
            //마우스 선택 변경시 이벤트 처리
            lsv_Local.MouseUp += new MouseEventHandler(m_dragDropEvent.BasicListView_MouseUp);
            // Both list views share mouse-up, item-drag and drag-leave handlers, but drag enter,
            // over and drop are split into local and server versions.
            lsv_Server.MouseUp += new MouseEventHandler(m_dragDropEvent.BasicListView_MouseUp);

            lsv_Local.ItemDrag += new ItemDragEventHandler(m_dragDropEvent.BasicListView_ItemDrag);
            lsv_Server.ItemDrag += new ItemDragEventHandler(m_dragDropEvent.BasicListView_ItemDrag);

            lsv_Local.DragEnter += new DragEventHandler(m_dragDropEvent.BasicLocalListView_DragEnter);
            lsv_Server.DragEnter += new DragEventHandler(m_dragDropEvent.BasicServerListView_DragEnter);
            lsv_Local.DragOver += new DragEventHandler(m_dragDropEvent.BasicLocalListView_DragOver);
            lsv_Server.DragOver += new DragEventHandler(m_dragDropEvent.BasicServerListView_DragOver);
            lsv_Local.DragDrop += new DragEventHandler(m_dragDropEvent.BasicLocalListView_DragDrop);
            lsv_Server.DragDrop += new DragEventHandler(m_dragDropEvent.BasicServerListView_DragDrop);
            lsv_Local.DragLeave += new EventHandler(m_dragDropEvent.BasicListView_DragLeave);
            lsv_Server.DragLeave += new EventHandler(m_dragDropEvent.BasicListView_DragLeave);

            //로컬 리스트뷰에서 발생하는 이벤트
            lsv_Local.MouseDoubleClick += new MouseEventHandler(this.BasicListViewLocal_ItemDoubleClick);
            lsv_Server.MouseDoubleClick += new MouseEventHandler(this.BasicListViewServer_ItemDoubleClick);

            // Each list view gets a second ItemSelectionChanged handler further down; both run,
            // this one first, in subscription order.
            lsv_Local.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(m_dragDropEvent.BasicListView_ItemSelectionChanged);
            lsv_Server.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(m_dragDropEvent.BasicListView_ItemSelectionChanged);

            // Renaming in the list views goes through before and after handlers on the label-edit
            // manager; the trees add a validate step between them and share one after handler.
            lsv_Local.BeforeLabelEdit += new LabelEditEventHandler(m_itemLabelEditEvent.BasicLocalListView_BeforeLabelEdit);
            lsv_Local.AfterLabelEdit += new LabelEditEventHandler(m_itemLabelEditEvent.BasicLocalListView_AfterLabelEdit);

            lsv_Server.BeforeLabelEdit += new LabelEditEventHandler(m_itemLabelEditEvent.BasicServerListView_BeforeLabelEdit);
            lsv_Server.AfterLabelEdit += new LabelEditEventHandler(m_itemLabelEditEvent.BasicServerListView_AfterLabelEdit);

            Tree_Local.BeforeLabelEdit += new BeforeNodeChangedEventHandler(m_itemLabelEditEvent.Tree_Local_BeforeLabelEdit);
            Tree_Local.ValidateLabelEdit += new ValidateLabelEditEventHandler(m_itemLabelEditEvent.Tree_Local_ValidateLabelEdit);
            Tree_Local.AfterLabelEdit += new AfterNodeChangedEventHandler(m_itemLabelEditEvent.Tree_AfterLabelEdit); 

            Tree_Server.BeforeLabelEdit += new BeforeNodeChangedEventHandler(m_itemLabelEditEvent.Tree_Server_BeforeLabelEdit);
            Tree_Server.ValidateLabelEdit += new ValidateLabelEditEventHandler(m_itemLabelEditEvent.Tree_Server_ValidateLabelEdit);
            Tree_Server.AfterLabelEdit += new AfterNodeChangedEventHandler(m_itemLabelEditEvent.Tree_AfterLabelEdit); 

            // Shown fires on first display, after Load has finished.
            Shown += new EventHandler(this._MainFormShown);


            lsv_transfer.MouseDown += new MouseEventHandler(this._listViewMouseDown);
            Tree_Server.AfterSelect += new AfterNodeSelectEventHandler(Tree_Server_AfterSelect);
            Tree_Server.BeforeSelect += new BeforeNodeSelectEventHandler(Tree_Server_BeforeSelect);
            Tree_Local.AfterSelect += new AfterNodeSelectEventHandler(Tree_Local_AfterSelect);
            Tree_Local.BeforeSelect += new BeforeNodeSelectEventHandler(Tree_Local_BeforeSelect);


            //메뉴 및 툴바 이벤트
            //메뉴->파일 
            PopupMenuTool menuFile = ToolbarsManager_Main.Tools["MAINMENU_FILE"] as PopupMenuTool;
            // Every tool in these menus must be a ButtonTool, since the foreach casts each one; a
            // missing menu key gives null and throws, and the Load catch then skips all later
            // setup.
            foreach (ButtonTool menuItem in menuFile.Tools)
                menuItem.ToolClick += new ToolClickEventHandler(this._MenuFile_ToolClick);

            //메뉴->편집
            PopupMenuTool menuEdit = ToolbarsManager_Main.Tools["MAINMENU_EDIT"] as PopupMenuTool;
            foreach (ButtonTool menuItem in menuEdit.Tools)
                menuItem.ToolClick += new ToolClickEventHandler(this._MenuEdit_ToolClick);

            //메뉴->툴
            PopupMenuTool menuTool = ToolbarsManager_Main.Tools["MAINMENU_TOOL"] as PopupMenuTool;
            foreach (ButtonTool menuItem in menuTool.Tools)
                menuItem.ToolClick += new ToolClickEventHandler(this._MenuTool_ToolClick);

            //메뉴->설정
            PopupMenuTool menuConfig = ToolbarsManager_Main.Tools["MAINMENU_CONFIG"] as PopupMenuTool;
            foreach (ButtonTool menuItem in menuConfig.Tools)
                menuItem.ToolClick += new ToolClickEventHandler(this._MenuConfig_ToolClick);

            // File, Edit and Tool menus run their prepare handlers just before opening; the config
            // menu has none.
            ToolbarsManager_Main.Tools["MAINMENU_FILE"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(m_menuBeforeDropDown.BeforeFileMenuDropDown);
            ToolbarsManager_Main.Tools["MAINMENU_EDIT"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(m_menuBeforeDropDown.BeforeEditMenuDropDown);
            ToolbarsManager_Main.Tools["MAINMENU_TOOL"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(m_menuBeforeDropDown.BeforeToolMenuDropDown);


            //팝업메뉴 드롭다운 되기전 이벤트 처리
            ToolbarsManager_Main.Tools["POPUPTOOL_TRANSFER_MODE"].AfterToolDropdown += new ToolDropdownEventHandler(this._FileTransferMenuDropDown);
            // The transfer mode popup is handled after it drops down, unlike the two popups below,
            // which are handled before.
            ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(this._BeforeCommonPopupMenuDropDown);
            ToolbarsManager_Main.Tools["POPUPTOOL_TRANSFER_CANCEL"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(this._BeforeTransferCancelPopupMenuDropDown);

            //네비게이션바메뉴 선택,콤보박스 변경 이벤트
            NavigationBar_Local.SelectedLocationChanged += new SelectedLocationChangedHandler(this._ChangeNaviBar);
            // Fires whenever the history combo's value changes, not only on a user pick.
            cbo_FtpHistory.ValueChanged += new EventHandler(this._ChangeFtpHistory);  //커서가 변경될때 이벤 발생


            lsv_Local.ColumnClick += new ColumnClickEventHandler(lsv_Local_ColumnClick);
            lsv_Server.ColumnClick += new ColumnClickEventHandler(lsv_Server_ColumnClick);

            // These second selection handlers run after the drag-drop manager's ones wired above.
            lsv_Local.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lsv_Local_ItemSelectionChanged);
            lsv_Server.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lsv_Server_ItemSelectionChanged);
            
            DockManager_Main.AfterPaneButtonClick += new PaneButtonEventHandler(this.DockManager_Main_AfterPaneButtonClick);

        }


        //리스트 뷰 헤더설정
        private void _SetFileListHeader()
        {

            // Column headers are set before _SetControl attaches sorters and styles to the same
            // list views.
            ListViewSet listviewset = new ListViewSet();
            listviewset.SetLocalListViewHeader(lsv_Local);    //Local 리스트뷰 헤더 설정
            listviewset.SetServerListViewHeader(lsv_Server);  //서버 리스트뷰 헤더 설정

        }




        //트리뷰 및 리스트뷰 설정
        private void _SetControl()
        {

            //Data 그리드 설정
            GridSet gridset = new GridSet();
            // QueueGridBindData fills a new DataSet and its first table becomes the transfer
            // queue; repeating the call on a second DataSet gives the thumbnail queue a separate
            // table of the same shape.
            DataSet datasetQueue = new DataSet();
            gridset.QueueGridBindData(datasetQueue);
            m_ftpQueueTable = datasetQueue.Tables[0];

            //Thumnail  Queue 테이블 메모리에 올려두기
            DataSet datasetThumNailQueue = new DataSet();
            gridset.QueueGridBindData(datasetThumNailQueue);
            m_ftpThumbTable = datasetThumNailQueue.Tables[0];

            //로컬 트리브라우저 인스턴스에 컨트롤 전달
            m_localTreeBrowser.SetTreeComponent = Tree_Local;
            // The tree and navigation bar must be assigned before InitializeUI and PopulateRoot,
            // which work on them.
            m_localTreeBrowser.SetNaviBarComponent = NavigationBar_Local;
            m_localTreeBrowser.InitializeUI();
            m_localTreeBrowser.PopulateRoot();


            //서버 폴더위치가 확인되지 않아서 상위 폴더 오픈 버튼이 보이지 않음
            this.Tree_Server.HideSelection = false;
            // Server nodes join with "/" so full node paths read like FTP paths.
            this.Tree_Server.PathSeparator = "/";
            this.Tree_Server.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;


            //트리뷰 정렬기준 설정
            Tree_Local.Override.SortComparer = new TreeViewUserSort();
            // Both trees sort ascending with their own comparers, one for local nodes and one for
            // server nodes.
            Tree_Local.Override.Sort = SortType.Ascending;
            Tree_Server.Override.SortComparer = new FtpTreeViewUserSort();
            Tree_Server.Override.Sort = SortType.Ascending;

            Tree_Local.Override.LabelEdit = DefaultableBoolean.True;
            Tree_Server.Override.LabelEdit = DefaultableBoolean.True;

            //폴더 트리 드래그앤 드롭 허용  
            Tree_Server.AllowDrop = true;
            Tree_Server.AllowAutoDragScrolling = true;
            Tree_Local.AllowDrop = true;
            Tree_Local.AllowAutoDragScrolling = true;

            //사용량 표시줄 설정
            ProgressBar_Hard.Text = "사용량: [Formatted]";
            ProgressBar_Traffic.Text = "사용량: [Formatted]";
            // Theme drawing is turned off so the custom gradient fill set below is shown.
            ProgressBar_Hard.UseOsThemes = DefaultableBoolean.False;
            ProgressBar_Traffic.UseOsThemes = DefaultableBoolean.False;
            ProgressBar_Hard.FillAppearance.BackColor2 = Color.Aquamarine;
            ProgressBar_Traffic.FillAppearance.BackColor2 = Color.Aquamarine;
            ProgressBar_Hard.FillAppearance.BackGradientStyle = GradientStyle.Horizontal;
            ProgressBar_Traffic.FillAppearance.BackGradientStyle = GradientStyle.Horizontal;


            //탭컨트롤 Large 설정
            //-설정: 일반(Login 0), Information 이벤트시 로그 탭만 보이도록(Log: 2)
            TabControl_Log.Tabs[2].Visible = false;


            //상태바 텍스트 
            SetUpDownLoad(TRANSFERMODE.FILE_DOWNLOAD, false);
            SetUpDownLoad(TRANSFERMODE.FILE_UPLOAD, false);


            //연결 유지시간 설정값
            this.timer_connectionKeep.Enabled = false;

            // KeepConnectionTime is in seconds and Interval in milliseconds, so 30 gives 30000;
            // zero or less leaves the keep-alive timer off.
            if (m_envConfig.KeepConnectionTime > 0)
            {
                this.timer_connectionKeep.Interval = 1000 * m_envConfig.KeepConnectionTime;
                this.timer_connectionKeep.Enabled = true;
            }




            //세션 개수 초기화
            m_ftpSession.InitSessionCount();

            cbo_FtpHistory.Items.Clear();
            // Status panel 0 shows the company name and application title from resources.
            StatusBar_Main.Panels[0].Text = m_Resource.GetString("UI_COMPANY_NAME") + " " + m_Resource.GetString("APP_TITLE");


            //상단 툴바 설정
            UltraToolbar tool1 = ToolbarsManager_Main.Toolbars["Toolbar_Main"];
            tool1.Settings.GrabHandleStyle = GrabHandleStyle.None;
            // Grab handles and customizing are turned off for both toolbars so users cannot move
            // or change them.
            tool1.Settings.AllowCustomize = DefaultableBoolean.False;
            

            //메뉴 툴바 설정
            UltraToolbar tool2 = ToolbarsManager_Main.Toolbars["UltraToolbar_Menu"];
            tool2.Settings.GrabHandleStyle = GrabHandleStyle.None;
            tool2.Settings.AllowCustomize = DefaultableBoolean.False;


            //Connection 상태 설정
            _SetConnectionToolbarSet(false);


            //List view mode
            StateButtonTool stateButton = ToolbarsManager_Main.Tools["TOOLBUTTON_LISTVIEW_DETAIL"] as StateButtonTool;
            if (stateButton != null)
                stateButton.Checked = true;

            //로컬디스크 리스트뷰 정렬기준 설정
            this.lsv_Local.ListViewItemSorter = m_lsvSortforLocal;
            this.lsv_Server.ListViewItemSorter = m_lsvSortforServer;

            //기본 설정
            this.lsv_Local.AllowDrop = true;
            this.lsv_Local.LabelEdit = true;
            this.lsv_Server.AllowDrop = true;
            this.lsv_Server.LabelEdit = true;

            //선택된 항목이 HideSelection False 보이게 설정
            this.lsv_Local.HideSelection = false;
            // Selections stay visible when focus moves to the other pane.
            this.lsv_Server.HideSelection = false;

            //오버라이드 Disable 시키지 않음
            ListViewStyle m_lsvStyle = new ListViewStyle();
            // Applies extended list view styles to both list views.
            m_lsvStyle.SetExStyles(lsv_Local);
            m_lsvStyle.SetExStyles(lsv_Server);


            //상태바 이미지 인덱스
            StatusBar_Main.Panels[2].Appearance.Image = 2;

            //상태바 프로그래스바 초기값 설정
            StatusBar_Main.Panels[3].ProgressBarInfo.Label = "";
            // The progress panel starts hidden with an empty label.
            StatusBar_Main.Panels[3].Visible = false;

            //Form의 최소 사이즈 설정
            this.MinimumSize = new Size(400,300);

            //폼 타이틀명 설정
            this.Text = m_Resource.GetString("APP_TITLE") + " 2.0";


            //대기열 리스트뷰
            QueueListView m_queueListView = new QueueListView();
            // The queue list view gets its columns and then the queue image list for its detail
            // view.
            m_queueListView.InitListView(lsv_transfer);
            lsv_transfer.ViewSettingsDetails.ImageList = imageList_QueueWork;


            //로그 설정
            FTPTransferLog logger = FTPTransferLog.Instance;
            // The shared transfer logger's type state is reset and log settings are loaded last,
            // after every control is ready.
            logger.TypeReset();


            AppEventLog.SetLogConfig();


        }
        
    }
}
