/*
 * Fills an FTP folder tree and a file list view with the contents of a server path, reading from a
 * shared directory cache when it can and from a live server listing when it can't. Callers first
 * set the tree, list view, connection, path, selected node and refresh flag through the write-only
 * properties. They then call GetFtpServerList, which prepares the tree root and image lists, adds
 * a ".." row for non-root paths, and either replays cached entries or lists the server.
 * PopulateChildFolders loads one tree node's children on demand and fills the cache the same way.
 * Folder rows always use image index 0, and each file row gets a shell icon appended after it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Dart.PowerTCP.Ftp ;

using ShellDll ;
using PrireMex;

namespace UI_API
{
	/// <summary>
	/// Holds per-view UI state; one instance is tied to one tree, one list view and one connection,
	/// all supplied through the properties.
	/// </summary>
	internal class GetServerDirectory
	{
		private Infragistics.Win.UltraWinTree.UltraTree m_ftpServerFolderTree = null;
        /// <summary>
        /// Singleton cache shared with every other user of FTPCacheManager, so entries inserted
        /// here are visible to later lookups from any instance.
        /// </summary>
        private FTP_API.FTPCacheManager m_ftpCache = FTP_API.FTPCacheManager.Instance;
        private ImageListManager m_imageManager = ImageListManager.Instance;
        private String m_errorMsg = String.Empty;
        #region ==========> Variable Define <==========

        private ListView m_listView = null;


        //FTP 서버 연결관련 
        private Ftp m_connectedftp = null;

        //트리와 리스트의 정보를 표시하기 위한 각 트리와 리스트
        private Infragistics.Win.UltraWinTree.UltraTreeNode m_selectedFolderNode ;
        private String m_ftpPath ;  

        //Ftp 폴더목록에 대한 이미지를 관리하기 위함
        // 0 번은 폴더, 1번은 열린 폴더 이미지를 관리한다.
        private System.Windows.Forms.ImageList m_ImageListforFtpTree     ;
        /// <summary>
        /// When true, GetFtpServerList clears the cached entries for the current path and the
        /// selected node's children before the cache lookup runs.
        /// </summary>
        private bool m_refreshMode = false;

        /// <summary>
        /// Static, so column auto-sizing in _RefreshDirectoryList happens at most once per process
        /// across all instances, on the first non-empty listing.
        /// </summary>
        private static int m_tryCount = 0;
        #endregion
        #region ==========> Property Define <==========
        /// <summary>
        /// Setter-only; must be assigned before GetFtpServerList or PopulateChildFolders, which
        /// read it without a null check.
        /// </summary>
        public Infragistics.Win.UltraWinTree.UltraTree FtpFolderTree
        {
            set
            {
                m_ftpServerFolderTree = value;
            }
        }
        public ListView FtpListView
        {
            set
            {
                m_listView = value;
            }
        }
        /// <summary>
        /// Supplies the server name used as the cache key and the session used for the CWD check.
        /// </summary>
        public Ftp ConnectedFTP
        {
            set
            {
                m_connectedftp = value;
            }
        }

        /// <summary>
        /// Expected to start with "/"; the value "/" alone is the root, and every other value is
        /// treated as a subfolder path without a trailing slash.
        /// </summary>
        public String FtpPath
        {
            set
            {
                m_ftpPath = value;
            }
        }

        //ListView 와 Tree에서 Node 상위에 있는 폴더를 전달하기 위함
        //Tree와 List볌를 연결 시켜주기 위함.
        public Infragistics.Win.UltraWinTree.UltraTreeNode SelectedNode
        {
            set
            {
                // Anchor for newly listed subfolders; _CheckTreeRootNode and _RefreshDirectoryList
                // may overwrite it with a node they create.
                m_selectedFolderNode = value ;
            }
        }

        public bool RefreshMode
        {
            set
            {
                m_refreshMode = value;
            }
        }

		#endregion
		public GetServerDirectory()
		{
        }

        /// <summary>
        /// Puts the generic shell icon into both FTP image lists, small then large, so it lands at
        /// index 0 right after ClearFtpImage; folder rows and the ".." row depend on that index.
        /// </summary>
        private void _GetFolderIcon()
        {
            

            try
            {
                ShellAPI.SHFILEINFO shfi = new ShellAPI.SHFILEINFO();
                ShellAPI.SHGetFileInfo("", 0, ref shfi, ShellAPI.cbFileInfo,
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);

                // Icon.FromHandle does not own the handle, so a clone is kept and the shell handle
                // is released with DestroyIcon straight away.
                System.Drawing.Icon icon1 = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                ShellAPI.DestroyIcon(shfi.hIcon);
                m_imageManager.FtpImageSmall.Images.Add(icon1);

                ShellAPI.SHGetFileInfo("", 0, ref shfi, ShellAPI.cbFileInfo,
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);

                System.Drawing.Icon icon2 = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                ShellAPI.DestroyIcon(shfi.hIcon);
                m_imageManager.FtpImageLarge.Images.Add(icon2);
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
        }

        
        /// <summary>
        /// Ftp 서버에 있는 루트(/다음에 있는 폴더)만 리스트에 가져오는 메소드
        /// </summary>
        public void GetFtpServerList()
        {
            // AfterExpand is switched off while the tree is rebuilt and nodes are expanded, so
            // those changes raise no expand handlers; the finally block always switches it back
            // on.
            m_ftpServerFolderTree.EventManager.SetEnabled(Infragistics.Win.UltraWinTree.TreeEventIds.AfterExpand, false);
            try
            {
                // Must run first: it makes sure the tree image list has its two icons and that
                // m_selectedFolderNode points at a node before any listing adds children to it.
                _CheckTreeRootNode();
                m_ftpServerFolderTree.BeginUpdate();
                m_listView.BeginUpdate();

                m_listView.Items.Clear();
                // Clearing the FTP images and then calling _GetFolderIcon keeps the folder icon at
                // index 0 of the freshly attached small image list.
                m_imageManager.ClearFtpImage();
                m_listView.SmallImageList = m_imageManager.FtpImageSmall;

                if (m_refreshMode == true)
                {
                    _ClearExistsCache();
                }

                _GetFolderIcon();

                // The cache state is read before the ".." row is added, but that row is inserted
                // in every branch, so it is always the first item for non-root paths.
                FTP_API.CacheState cacheState = m_ftpCache.ExsitsCache(m_connectedftp.Server, m_ftpPath);
                if (m_ftpPath != "/")
                {
                    _InsertMoveUp();
                }                

                // CACHE_NONE goes to the server, CACHE_EXISTS_EMPTY only logs because there is
                // nothing to show, and CACHE_EXISTS replays the stored FtpCacheMeta list into the
                // view.
                if (cacheState == FTP_API.CacheState.CACHE_NONE)
                {
                    _RefreshDirectoryList();
                }
                else if (cacheState == FTP_API.CacheState.CACHE_EXISTS_EMPTY)
                {
                    _ShowLog("캐쉬에서 읽었습니다");
                }
                else if (cacheState == FTP_API.CacheState.CACHE_EXISTS)
                {
                    //캐쉬에서 가져오도록 한다.
                    ArrayList folderList = m_ftpCache.GetSubItemList(m_connectedftp.Server, m_ftpPath);
                    _AddRangeListView(folderList);
                    _ShowLog("캐쉬에서 읽었습니다");
                }
                
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
            finally
            {
                m_ftpServerFolderTree.EndUpdate();
                m_listView.EndUpdate();
                m_ftpServerFolderTree.EventManager.SetEnabled(Infragistics.Win.UltraWinTree.TreeEventIds.AfterExpand, true);
            }
        }

        /// <summary>
        /// Builds the ".." row with the same sub-item layout as _AddRangeListView: name, size,
        /// type, modified, owner, group, other, display name, full path and item type. Callers can
        /// then read any row by column position.
        /// </summary>
        private void _InsertMoveUp()
        {
            ListViewItem applicationItem = new ListViewItem();
            ListViewItem.ListViewSubItem blank = null;

            applicationItem.Text = "..";
            applicationItem.ImageIndex = 0;
            applicationItem.Tag = 0;

            blank = applicationItem.SubItems.Add("");
            // A size tag of -1 sets the ".." row apart from folders, which carry 0, and from
            // files, which carry their byte count.
            blank.Tag = -1;                
            applicationItem.SubItems.Add(""); //Type
            applicationItem.SubItems.Add(""); //수정일
            applicationItem.SubItems.Add(""); //owner
            applicationItem.SubItems.Add(""); //group
            applicationItem.SubItems.Add(""); //other
            applicationItem.SubItems.Add(USER_API.CommonConst.TOP_POSITION_DESC); //display name
            applicationItem.SubItems.Add(""); //fullpath
            
            // The last sub-item holds the row kind both as text and as the enum tag.
            blank = applicationItem.SubItems.Add( ListViewConst.ListViewItemType.UP_ITEM.ToString()  );
            blank.Tag = ListViewConst.ListViewItemType.UP_ITEM; 
            
            m_listView.Items.Add(applicationItem);
        }

        /// <summary>
        /// Ftp 연결 후 ListView 새로 고침 
        /// </summary>
        private void _RefreshDirectoryList()
        {                       
            // Lists m_ftpPath on the server, writes every directory and file to the cache, and
            // adds new subfolders under m_selectedFolderNode. It then shows the entries in the
            // list view. If a non-root path can't be listed, it falls back to the root and
            // rebuilds the tree.
            try
            {
                FTP_API.FTPUserCommand ftpUserCmmand = new FTP_API.FTPUserCommand();
                // Returns quietly when FTPUserCommand reports that no command may run now; the
                // list then keeps only the ".." row, if any.
                if (ftpUserCmmand.CanExecuteCommand() == false)
                    return;

                ArrayList cacheData = new ArrayList();
                String preServerFullPath;
                if (m_ftpPath != "/")
                    preServerFullPath = m_ftpPath + "/*";
                else
                    preServerFullPath = m_ftpPath + "*";  

                Listing serverDirectoryList = null;

                if (m_ftpPath != "/")
                {
                    serverDirectoryList = ftpUserCmmand.GetFtpServerListing(m_ftpPath);
                    if (serverDirectoryList == null)
                    {
                        _ShowLog(ftpUserCmmand.ErrorMsg);
                        // Fallback when a non-root path can't be listed: the error is logged, the
                        // path becomes "/", and the tree shrinks to a single root node that is
                        // selected. The root is then listed instead.
                        m_ftpPath = "/";

                        m_ftpServerFolderTree.Nodes.Clear();
                        Infragistics.Win.UltraWinTree.UltraTreeNode  treeNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/");
                        treeNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
                        treeNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[0];
                        m_selectedFolderNode = treeNode;
                        serverDirectoryList = ftpUserCmmand.GetFtpServerListing("/");
                    }
                }
                else
                {
                    serverDirectoryList = ftpUserCmmand.GetFtpServerListing("/");
                }
                string serverAddr = m_connectedftp.Server;

                // The starting value only matters when no directories are listed; inside the loop,
                // bAdd is recomputed for each directory.
                bool bAdd = true;
                //TreeView에서 해당 폴더가 추가가 확인한다.
                if (m_selectedFolderNode.HasNodes == true)
                {
                    bAdd = false;
                }

                bool useExtension = false;
                // Only non-MS-DOS listings are walked. UNIX format also turns on skipping of "."
                // and ".." and parsing of permission strings.
                if (serverDirectoryList.Format != ListingFormat.MSDOS)
                {
                    if ( serverDirectoryList.Format == ListingFormat.UNIX )
                    {
                        useExtension = true;
                    }


                    foreach (ListEntry item in serverDirectoryList)
                    {                        
                        if (item.Type == EntryType.Directory)
                        {
                            if ( useExtension == true && (item.Name == "." || item.Name == ".." ) )
                                continue;

                            FTP_API.FtpCacheMeta cacheMeta = new FTP_API.FtpCacheMeta();
                            cacheMeta.FtpServer = serverAddr;
                            cacheMeta.FtpFullPath = m_ftpPath;
                            cacheMeta.DisplayName = item.Name;
                            cacheMeta.FtpMetaType = FTP_API.MetaType.FTP_FOLDER;
                            cacheMeta.Size = item.Size;
                            if( useExtension == true )
                            {
                                string permission = item.Permissions;
                                // A UNIX permission string has 10 characters: type flag, then
                                // three triples. For example, "drwxr-xr-x" gives owner "rwx",
                                // group "r-x" and other "r-x". Strings of any other length leave
                                // the permission fields unset.
                                if (permission.Length == 10)
                                {
                                    cacheMeta.OwnerPermission = permission.Substring(1, 3);
                                    cacheMeta.GroupPermission = permission.Substring(4, 3);
                                    cacheMeta.UserPermission = permission.Substring(7, 3);
                                }
                            }
                            cacheMeta.TimeStamp = _ChangeDateTimeFormat(item.TimeStamp); 
                            m_ftpCache.InsertFtpMeta(cacheMeta);  
                          
                            // Matches subfolders by name against the selected node's children, so
                            // listing the same folder again adds no duplicate tree nodes. The
                            // cache and the list view still get every entry.
                            bAdd = true;
                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode preNode in m_selectedFolderNode.Nodes)
                            {                                
                                if (preNode.Text == item.Name)
                                {
                                    bAdd = false;
                                    break;
                                }
                            }                            
                          
                            if (bAdd == true)
                            {
                                // Tree keys are full server paths. A child "pub" of "/" becomes
                                // "/pub", and a child "docs" of "/pub" becomes "/pub/docs".
                                String fullPath = (m_ftpPath == "/") ? m_ftpPath + item.Name : m_ftpPath + "/" + item.Name;
                                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = m_selectedFolderNode.Nodes.Add(fullPath, item.Name) ;
                                treeNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
                                // Image 0 is the closed-folder icon and image 1 the open one, both
                                // loaded by _CheckTreeRootNode.
                                treeNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];
                                
                            }
                            cacheData.Add(cacheMeta);

                        }

                        else if (item.Type == EntryType.File)
                        {
                            FTP_API.FtpCacheMeta cacheMeta = new FTP_API.FtpCacheMeta();
                            cacheMeta.FtpServer = serverAddr;
                            cacheMeta.FtpFullPath = m_ftpPath;
                            cacheMeta.DisplayName = item.Name;
                            cacheMeta.FtpMetaType = FTP_API.MetaType.FTP_FILE;
                            cacheMeta.Size = item.Size;
                            if (useExtension == true)
                            {
                                string permission = item.Permissions;
                                if (permission.Length == 10)
                                {
                                    cacheMeta.OwnerPermission = permission.Substring(1, 3);
                                    cacheMeta.GroupPermission = permission.Substring(4, 3);
                                    cacheMeta.UserPermission = permission.Substring(7, 3);
                                }
                            }
                            cacheMeta.TimeStamp = _ChangeDateTimeFormat(item.TimeStamp); 
                            m_ftpCache.InsertFtpMeta(cacheMeta);
                            cacheData.Add(cacheMeta);
                        }
                    }

                    _AddRangeListView(cacheData);

                    //어느 폴더가 선택되었는지....
                    if (m_selectedFolderNode.Nodes.Count > 0)
                    {
                        m_selectedFolderNode.Expanded = true;
                    }

                    // Sizes columns once, only when there is data to measure. Name, size, type and
                    // modified date fit their content, with the size column kept at least 100
                    // pixels wide. Owner, group and other fit their headers.
                    if (cacheData.Count > 0 && m_tryCount == 0)
                    {
                        m_listView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        m_listView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        if (m_listView.Columns[1].Width < 100)
                        {
                            m_listView.Columns[1].Width = 100;
                        }
                        m_listView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        m_listView.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                        m_listView.Columns[5].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        m_listView.Columns[4].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        m_listView.Columns[6].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                        m_tryCount++;
                    }

                }

            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), "RefreshDirectoryList:" + ex.Message);
            }
        }

        /// <summary>
        /// Loads the children of one tree node from the server. A node that already has children is
        /// left alone, so each node is listed only once. Subfolders become child nodes, and both
        /// folders and files go into the cache, but nothing is added to the list view.
        /// </summary>
        public void PopulateChildFolders(Infragistics.Win.UltraWinTree.UltraTreeNode  node )
        {

            try
            {
                if (node.HasNodes) return;

                // Refreshed here because this method can run before GetFtpServerList has set the
                // image list field.
                m_ImageListforFtpTree = m_ftpServerFolderTree.ImageList;
                string preServerFullPath = node.FullPath;
                // Collapses any doubled slash in the node's full path before the path is used for
                // the server listing and as the cache key.
                preServerFullPath = preServerFullPath.Replace("//", "/");

                FTP_API.FTPUserCommand ftpUserCmmand = new FTP_API.FTPUserCommand();                     
                Listing serverDirectoryList = null;

                serverDirectoryList = ftpUserCmmand.GetFtpServerListing(preServerFullPath);
                // A failed listing leaves the node without children, so a later call will try
                // again.
                if (serverDirectoryList == null)
                {
                    return;
                }
                
                bool useExtension = false;
                if (serverDirectoryList.Format != ListingFormat.MSDOS)
                {
                    if ( serverDirectoryList.Format == ListingFormat.UNIX )
                    {
                        useExtension = true;
                    }

                    foreach (ListEntry item in serverDirectoryList)
                    {
                        if (item.Type == EntryType.Directory)
                        {
                            if ( useExtension == true && (item.Name == "." || item.Name == ".." ) )
                                continue;

                            FTP_API.FtpCacheMeta cacheMeta = new FTP_API.FtpCacheMeta();
                            cacheMeta.FtpServer = m_connectedftp.Server;
                            cacheMeta.FtpFullPath = preServerFullPath;
                            cacheMeta.DisplayName = item.Name;
                            cacheMeta.FtpMetaType = FTP_API.MetaType.FTP_FOLDER;
                            cacheMeta.Size = item.Size;
                            if( useExtension == true )
                            {
                                string permission = item.Permissions;
                                if (permission.Length == 10)
                                {
                                    cacheMeta.OwnerPermission = permission.Substring(1, 3);
                                    cacheMeta.GroupPermission = permission.Substring(4, 3);
                                    cacheMeta.UserPermission = permission.Substring(7, 3);
                                }
                            }
                            // The timestamp is stored as the listing gives it, without the
                            // formatting _RefreshDirectoryList applies.
                            cacheMeta.TimeStamp = item.TimeStamp;
                            m_ftpCache.InsertFtpMeta(cacheMeta); 
                           
                            
                            String fullPath = (preServerFullPath == "/") ? preServerFullPath + item.Name : preServerFullPath + "/" + item.Name;
                            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = node.Nodes.Add(fullPath, item.Name);
                            treeNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
                            treeNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];                            
                        }
                        else if (item.Type == EntryType.File)
                        {                            
                            FTP_API.FtpCacheMeta cacheMeta = new FTP_API.FtpCacheMeta();
                            cacheMeta.FtpServer = m_connectedftp.Server;
                            cacheMeta.FtpFullPath = preServerFullPath;
                            cacheMeta.DisplayName = item.Name;
                            cacheMeta.FtpMetaType = FTP_API.MetaType.FTP_FILE;
                            cacheMeta.Size = item.Size;

                            if (useExtension == true)
                            {
                                string permission = item.Permissions;
                                if (permission.Length == 10)
                                {
                                    cacheMeta.OwnerPermission = permission.Substring(1, 3);
                                    cacheMeta.GroupPermission = permission.Substring(4, 3);
                                    cacheMeta.UserPermission = permission.Substring(7, 3);
                                }
                            }
                            cacheMeta.TimeStamp = item.TimeStamp;
                            m_ftpCache.InsertFtpMeta(cacheMeta);  
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
        }


        /// <summary>
        /// CWD 명령어로 path 가 맞는지 확인하기 위함.
        /// </summary>
        /// <param name="startPath"></param>
        /// <returns></returns>
        private bool _ChekServerPath(string startPath)
        {
            // Sends CWD with the given path and treats only reply code 250, a completed file
            // action, as success. Any other code, or an exception, returns false, and the
            // exception message is kept in m_errorMsg.
            try
            {
                Invoke invoke = m_connectedftp.Invoke(FtpCommand.Cwd, startPath);
                if (invoke.Response.Code == 250)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
                m_errorMsg = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Turns a list of FtpCacheMeta into list view rows, with folders and files laid out in the
        /// same column order as the ".." row. All rows are added in one AddRange call at the end.
        /// An exception on any entry is logged and no rows from this batch are added.
        /// </summary>
        private void _AddRangeListView(ArrayList sender)
        {
            try
            {
                ListViewItem[] ftpDirectoryList = new ListViewItem[sender.Count] ;

                //ListView의 폴더 목록 & 파일목록
                int listviewNum = 0;
                foreach (FTP_API.FtpCacheMeta cacheMeta in sender )
                {
                    ftpDirectoryList[listviewNum] = new ListViewItem();

                    if (cacheMeta.FtpMetaType == FTP_API.MetaType.FTP_FOLDER)
                    {
                        ListViewItem.ListViewSubItem blank = null;
                        //폴더명 
                        ftpDirectoryList[listviewNum].SubItems[0].Text = cacheMeta.DisplayName ;
                        blank = ftpDirectoryList[listviewNum].SubItems.Add("");
                        // Folders carry a size tag of 0 and an empty size text; files carry their
                        // byte count.
                        blank.Tag = 0;                
                        ftpDirectoryList[listviewNum].SubItems.Add("Folder");
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.TimeStamp); //수정일
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.OwnerPermission); //owner
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.GroupPermission); //group
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.UserPermission); //other
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.DisplayName); //display name
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.FtpFullPath);  //전체 path

                        blank = ftpDirectoryList[listviewNum].SubItems.Add(ListViewConst.ListViewItemType.FOLDER_ITEM.ToString()  );
                        blank.Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;

                        ftpDirectoryList[listviewNum].ImageIndex = 0;
                        ftpDirectoryList[listviewNum].Tag = 0;
                    }
                    //폴더가 아닌 경우에는 파일 정보를 추가하도록 한다.
                    else
                    {
                        //extension 이미지 뽑기
                        string extension = System.IO.Path.GetExtension(cacheMeta.DisplayName);
                        // With no extension, "." is passed to the shell so it still returns a
                        // generic type name and icon.
                        if (extension == "")
                        {
                            extension = ".";
                        }

                        // Icons are looked up by extension only through USEFILEATTRIBUTES, so the
                        // file does not need to exist locally. Each file appends one new icon to
                        // each image list.
                        ShellAPI.SHFILEINFO shFileInfo = new ShellAPI.SHFILEINFO();
                        ShellAPI.SHGetFileInfo(extension, 0, ref shFileInfo, ShellAPI.cbFileInfo,
                            ShellAPI.SHGFI.TYPENAME | ShellAPI.SHGFI.LARGEICON | ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.ICON);

                        System.Drawing.Icon lIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shFileInfo.hIcon);

                        // The type name is read before the second SHGetFileInfo call reuses the
                        // same struct.
                        string fileTypeName = shFileInfo.szTypeName;

                        ShellAPI.SHGetFileInfo(extension, 0, ref shFileInfo, ShellAPI.cbFileInfo,
                            ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);

                        System.Drawing.Icon sIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shFileInfo.hIcon);

                        m_imageManager.FtpImageSmall.Images.Add(lIcon);
                        m_imageManager.FtpImageLarge.Images.Add(sIcon);




                        ListViewItem.ListViewSubItem blank; 
                     

                        //폴더명 
                        ftpDirectoryList[listviewNum].SubItems[0].Text = cacheMeta.DisplayName ;
                        //크기
                        string strSize;
                        // Sizes under 1024 bytes are raised to 1024 on the meta object itself, so
                        // every file shows at least "1 KB". For example, 500 bytes shows "1 KB",
                        // and 2,500,000 bytes gives 2,500,000 / 1024 = 2441 by integer division,
                        // shown as "2,441 KB".
                        if (cacheMeta.Size < 1024)
                        {
                            cacheMeta.Size = 1024;
                        }
                        strSize = string.Format("{0:#,###} KB", cacheMeta.Size / 1024);
                        blank = ftpDirectoryList[listviewNum].SubItems.Add(strSize);
                        blank.Tag = cacheMeta.Size;                      
                        //Type
                        ftpDirectoryList[listviewNum].SubItems.Add(fileTypeName);
                        //수정일(Listing Datetime 이 LocalDateTime 일 경우)
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.TimeStamp); //수정일
                        //Permission
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.OwnerPermission); //owner
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.GroupPermission); //group
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.UserPermission); //other
                        //화면에 표출되는 파일 명
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.DisplayName); //display name
                        //해당 file이 있는 경로
                        ftpDirectoryList[listviewNum].SubItems.Add(cacheMeta.FtpFullPath);//전체 path

                        blank = ftpDirectoryList[listviewNum].SubItems.Add( ListViewConst.ListViewItemType.FILE_ITEM.ToString() );
                        blank.Tag = ListViewConst.ListViewItemType.FILE_ITEM;

                        // The file's icon was just appended, so the last index in the small image
                        // list is this row's icon.
                        int imageIndex = m_imageManager.FtpImageSmall.Images.Count - 1;
                        ftpDirectoryList[listviewNum].ImageIndex = imageIndex ;
                        ftpDirectoryList[listviewNum].Tag = imageIndex;  //사용하지 않으므로 임시로 저장한다.
                    }

                    listviewNum++;
                }

                m_listView.Items.AddRange(ftpDirectoryList);
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
        }

        /// <summary>
        /// 트리화면에서 / 루트 아이템이 없는 경우 생성
        /// 폴더명이 입력된 경우 해당 경로를 추가하는지 확인(/aa/bb/cc/ff)
        /// </summary>
        private void _CheckTreeRootNode()
        {
            // Makes sure the tree has an image list holding exactly two entries, a small icon at 0
            // and an open icon at 1. It then creates the "/" root node when the tree is empty. For
            // a non-root path, it also builds a chain of nodes down to that path and selects the
            // deepest one.
            m_ImageListforFtpTree = m_ftpServerFolderTree.ImageList;
            if (m_ImageListforFtpTree == null)
            {
                m_ImageListforFtpTree = new System.Windows.Forms.ImageList();
                m_ImageListforFtpTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

                m_ftpServerFolderTree.ImageList = m_ImageListforFtpTree;
            }
            if (m_ImageListforFtpTree.Images.Count == 0)
            {
                ShellAPI.SHFILEINFO shFileInfo = new ShellAPI.SHFILEINFO();
                ShellAPI.SHGetFileInfo("", 0, ref shFileInfo, ShellAPI.cbFileInfo,
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);

                System.Drawing.Icon icon1 = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();
                ShellAPI.DestroyIcon(shFileInfo.hIcon);
                m_ImageListforFtpTree.Images.Add(icon1);

                ShellAPI.SHGetFileInfo("", 0, ref shFileInfo, ShellAPI.cbFileInfo,
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.OPENICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);

                System.Drawing.Icon icon2 = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shFileInfo.hIcon).Clone();
                ShellAPI.DestroyIcon(shFileInfo.hIcon);
                m_ImageListforFtpTree.Images.Add(icon2);
            }


            //Tree View Control에 "/" 노드가 없는 경우에만 생성한다.
            if ((m_ftpPath == "/") && (m_ftpServerFolderTree.Nodes.Count == 0))
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/"); 
                treeNode.LeftImages.Add(m_ImageListforFtpTree.Images[0]);

                if (m_selectedFolderNode == null)
                {
                    m_selectedFolderNode = treeNode;
                }
            }

            //루트에서 폴더명으로 바로 들어가는 경우 체크인 해본다
            if ((m_ftpPath != "/") && (m_ftpServerFolderTree.Nodes.Count == 0))
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode rootTreeNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/");
                rootTreeNode.LeftImages.Add(m_ImageListforFtpTree.Images[0]);

                Infragistics.Win.UltraWinTree.UltraTreeNode  currTreeNode = null;
                // For "/aa/bb", splitting gives "", "aa" and "bb". The empty part is skipped, and
                // nodes keyed "/aa" and then "/aa/bb" are nested under the root, with "/aa/bb"
                // selected.
                String[] strPaths = m_ftpPath.Split('/');
                String strFullPath = String.Empty;
                for (int index = 0; index < strPaths.Length; index++)
                {
                    if (strPaths[index] == "") continue;

                    if (strFullPath == String.Empty)
                        strFullPath = "/" + strPaths[index];
                    else
                        strFullPath = strFullPath + "/" + strPaths[index]; 

                    if (currTreeNode == null)
                    {
                        currTreeNode = rootTreeNode.Nodes.Add(strFullPath, strPaths[index]);
                    }
                    else
                    {
                        currTreeNode = currTreeNode.Nodes.Add(strFullPath, strPaths[index]);
                    }
                    currTreeNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
                    currTreeNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];
                }
                m_selectedFolderNode = currTreeNode;
            }
        }

        /// <summary>
        /// Local폴더트리를 조회할 때 C:/aa/bb/cc에서 "/\c:\aa\bb\cc" 로 Server 폴더 트리와
        /// 일치시키기 위해 변환해주는 메소드
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string ConvertNaviPath(string fullPath)
        {
            // Splits on "/" and rejoins with backslashes, skipping empty leading parts, then
            // prefixes "/\". For example, "C:/aa/bb" becomes "C:\aa\bb" and then "/\C:\aa\bb". On
            // an exception it logs and returns an empty string.
            try
            {
                String[] arrStr = fullPath.Split(new Char[] { '/' });
                String localDirPath = "";
                for (int index = 0; index < arrStr.Length; index++)
                {
                    if (localDirPath == "")
                    {
                        localDirPath = arrStr[index];
                    }
                    else
                    {
                        localDirPath = localDirPath + "\\" + arrStr[index];
                    }
                }
                localDirPath = "/\\" + localDirPath;
                return localDirPath;
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
                return "";
            }
        }

        private void _GetCacheList()
        {
        }

        private void _ClearExistsCache()
        {
            // Clears the cache for this server and path, and removes the children of the first
            // selected tree node so they can be listed again.
            m_ftpCache.CacheClear(m_connectedftp.Server, m_ftpPath);
            m_ftpServerFolderTree.SelectedNodes[0].Nodes.Clear();
        }

        private void _ShowLog(string msg)
        {
            try
            {
                // Finds the main form by name among open forms and writes the message with a ">> "
                // prefix. Any failure is swallowed so logging can never interrupt a listing.
                frm_FTPMain owner = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];

                if (owner != null)
                {
                    owner.WriteFtpLog(">> " + msg);
                }
            }
            catch
            {
            }
        }

        private string _ChangeDateTimeFormat(string datetime)
        {
            try
            {
                // Parses with the current culture and formats as date, AM/PM designator, then hour
                // and minute, so a time of 14:05 ends in "PM 2:05" under an English culture.
                // Unparsable text is returned as it came.
                DateTime dateTime = DateTime.Parse(datetime);
                return dateTime.ToString("yyyy-MM-dd tt h:mm");
            }
            catch
            {
                return datetime;
            }
        }
    }
}
