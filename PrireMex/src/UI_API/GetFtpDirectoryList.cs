/*
 * Fills a folder tree and a file list with the contents of one path on a connected FTP server,
 * reading from a shared cache when it has the path and from the server otherwise. A caller sets
 * the tree, list, connection, path and selected node through the write-only properties, then calls
 * GetFtpServerList. That call builds the root chain of tree nodes and loads folder icons into the
 * shared image lists. It may also drop the cached entries for the path, and then fills the list
 * from either the server listing or the cache. Server listings are parsed into cache records,
 * folders also become child tree nodes, and the records become list items with a shell icon per
 * file extension. PopulateChildFolders serves a single tree node: it lists that node's folder,
 * stores folder and file entries in the cache and adds child folder nodes without touching the
 * file list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using ShellDll;
using FTP_API;
using USER_API;
using PrireMex;

namespace UI_API
{
	/// <summary>	
	/// <br>Description: FTP 폴더 인터페이스 인터페이스 Class</br> 	
	/// </summary>
	internal class GetFtpDirectoryList
	{
		private UltraTree m_ftpServerFolderTree;
		private UltraListView m_ftpServerFileList;
		private Ftp m_connectedftp;
		/// <summary>
		/// Tree node that new folder nodes are added under during a server refresh; set by the
		/// caller, by _CheckTreeRootNode when it builds the path chain, or reset to the root node
		/// when listing the path fails.
		/// </summary>
		private UltraTreeNode m_selectedFolderNode;
		/// <summary>
		/// Server path being shown; the root is "/" and deeper paths are joined as parent + "/" +
		/// name, so "/pub" plus "data" gives "/pub/data".
		/// </summary>
		private string m_ftpPath;//FTP Path
		/// <summary>
		/// Tree icons: index 0 is the closed folder icon and index 1 the open one, as filled by
		/// _CheckTreeRootNode; it must be set before any folder node is given an image.
		/// </summary>
		private ImageList m_ImageListforFtpTree;
		/// <summary>
		/// Shared cache of listing records, looked up by server name and path, and read or written
		/// by each listing path here.
		/// </summary>
		private FTPCacheManager m_ftpCache = FTPCacheManager.Instance;
		/// <summary>
		/// Shared small and large image lists for the file list; file icons are appended to both in
		/// the same order, so one index fits both lists.
		/// </summary>
		private ImageListManager m_imageManager = ImageListManager.Instance;
		/// <summary>
		/// Holds the message of the last exception raised by _ChekServerPath.
		/// </summary>
		private string m_errorMsg = string.Empty;
        /// <summary>
        /// When true, GetFtpServerList clears the cached records for the path and the selected
        /// node's children before it checks the cache.
        /// </summary>
        private bool m_refreshMode;
		#region Properties

        /// <summary>
        /// The properties are write-only inputs; the tree, list, connection and path must be set
        /// before GetFtpServerList, which dereferences each of them without a null check.
        /// </summary>
        public UltraTree FtpFolderTree 
        {
            set { this.m_ftpServerFolderTree = value; }
        }

        public UltraListView FtpFileList
        {
            set { this.m_ftpServerFileList = value; }
        }

        public Ftp ConnectedFTP
        {
            set { this.m_connectedftp = value; }
        }

        public string FtpPath
        {
            set { this.m_ftpPath = value; }
        }

        public UltraTreeNode SelectedNode
        {
            set { this.m_selectedFolderNode = value; }
        }

        public bool RefreshMode
        {
            set { this.m_refreshMode = value; }
        }
		#endregion

		#region Constructor
		public GetFtpDirectoryList()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Adds the folder icon in small size to FtpImageSmall and in large size to FtpImageLarge;
		/// GetFtpServerList calls it right after ClearFtpImage, and folder and '..' items refer to
		/// image index 0. Each native icon is cloned before DestroyIcon so the managed copy stays
		/// usable after the handle is freed; failures are only logged.
		/// </summary>
		private void _GetFolderIcon()
		{
			try
			{
				ShellAPI.SHFILEINFO shellfileInfo = new ShellAPI.SHFILEINFO();

				// Get Icon of folder				
				ShellAPI.SHGetFileInfo("", 0, ref shellfileInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON);
				Icon ico = (Icon)Icon.FromHandle(shellfileInfo.hIcon).Clone();
				ShellAPI.DestroyIcon(shellfileInfo.hIcon);
				m_imageManager.FtpImageSmall.Images.Add(ico);

				// Get Icon of folder				
				ShellAPI.SHGetFileInfo("", 0, ref shellfileInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
				Icon icoLarge = (Icon)Icon.FromHandle(shellfileInfo.hIcon).Clone();
				ShellAPI.DestroyIcon(shellfileInfo.hIcon);
				m_imageManager.FtpImageLarge.Images.Add(icoLarge);

			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
			}
		}

		/// <summary>
		/// Refreshes the tree and list for m_ftpPath. AfterExpand events are switched off for the
		/// whole call and BeginUpdate/EndUpdate bracket the changes; the finally block restores
		/// both even when a step throws, and any exception is only logged.
		/// </summary>
		public void GetFtpServerList()
		{
			m_ftpServerFolderTree.EventManager.SetEnabled(TreeEventIds.AfterExpand, false);
			try
			{
				// Must run first: it sets m_ImageListforFtpTree and may build the node chain and
				// the selected node that the server refresh adds folders under.
				_CheckTreeRootNode();
				m_ftpServerFolderTree.BeginUpdate();
				m_ftpServerFileList.BeginUpdate();
				// Small lists serve the details and list views, large ones the icon and thumbnail
				// views; since both share indexes, one Appearance.Image value works in every view.
				m_ftpServerFileList.ViewSettingsDetails.ImageList = m_imageManager.FtpImageSmall;
				m_ftpServerFileList.ViewSettingsIcons.ImageList = m_imageManager.FtpImageLarge;
				m_ftpServerFileList.ViewSettingsList.ImageList = m_imageManager.FtpImageSmall;
				m_ftpServerFileList.ViewSettingsThumbnails.ImageList = m_imageManager.FtpImageLarge;

				// Old items and old icons are dropped together, because each item's image index
				// points into the icon lists that are rebuilt below.
				m_ftpServerFileList.Items.Clear();
				m_imageManager.ClearFtpImage();
				if (m_refreshMode)
				{
					_ClearExistsCache();//캐쉬를 갱신인경우 하위 데이터를 제거하고 새로 가져온다				
				}
				_GetFolderIcon();

				//캐쉬 존재여부 체크
				CacheState cacheState = m_ftpCache.ExsitsCache(m_connectedftp.Server, m_ftpPath);

				// The '..' item is added before any listing item, so it comes first for every path
				// below the root.
				if (m_ftpPath != "/") //루트가 아닌경우만 Move Up Item 삽입
				{
					_InsertMoveUp();
				}

				// Three outcomes: no cache entry reads from the server, an empty cache entry
				// leaves only the '..' item, and a filled entry rebuilds the list from cached
				// records without contacting the server.
				if (cacheState == CacheState.CACHE_NONE)
				{
					_RefreshDirectoryList(); //캐쉬에 정보가없으면 서버정보를 가져온다.
				}
				else if (cacheState == CacheState.CACHE_EXISTS_EMPTY)
				{
					_ShowLog("캐쉬에서 읽었습니다");
				}
				else if(cacheState == CacheState.CACHE_EXISTS)
				{//캐쉬에 정보가 있는경우
					ArrayList arrayList = m_ftpCache.GetSubItemList(m_connectedftp.Server, m_ftpPath);
					//Directory Listing Update
					_AddRangeListView(arrayList);
					_ShowLog("캐쉬에서 읽었습니다");
				}
			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
			}
			finally
			{
				m_ftpServerFolderTree.EndUpdate();
				m_ftpServerFileList.EndUpdate();
				m_ftpServerFolderTree.EventManager.SetEnabled(TreeEventIds.AfterExpand, true);
			}
		}

		/// <summary>
		/// ".." 폴더 추가
		/// </summary>
		private void _InsertMoveUp()
		{
			// Builds the entry for going up one level: image 0 is the folder icon, the sort column
			// holds "1", the type column holds UP_ITEM in both Value and Tag, and the size Tag is
			// -1, where folders use 0 and files their byte count.
			UltraListViewItem moveUpItem = m_ftpServerFileList.Items.Add(String.Empty);
			moveUpItem.Value = "..";
			moveUpItem.Appearance.Image = 0; //폴더 이미지
			moveUpItem.Appearance.Tag = 0; //폴더 이미지
			moveUpItem.SubItems[0].Value = "";
			moveUpItem.SubItems[1].Value = "";
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_SORT.ToString()].Value = "1";
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.UP_ITEM;
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.UP_ITEM;
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Tag = -1;
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Value = "";
			moveUpItem.SubItems[ListViewConst.FtpListViewHeader.COL_TIMESTAMP.ToString()].Value = "";
		}

		/// <summary>
		/// Refresh Ftp Server Folder List
		/// </summary>
		private void _RefreshDirectoryList()
		{
			// Lists m_ftpPath on the server, writes a cache record for each folder and file entry,
			// adds folders not yet shown as child nodes of m_selectedFolderNode and fills the list
			// from the collected records. Nothing happens when CanExecuteCommand refuses, and
			// exceptions are logged with a "RefreshDirectoryList:" prefix.
			try
			{
				FTPUserCommand ftpUserCmd = new FTPUserCommand();

				if (!ftpUserCmd.CanExecuteCommand())
				{
					return;
				}

				ArrayList cacheMetaList = new ArrayList();
				string ftpServer = m_connectedftp.Server;
				string fullPath = string.Empty;
				if (m_ftpPath != "/")
				{
					fullPath = m_ftpPath + "/*";
				}
				else
				{
					fullPath = m_ftpPath + "*";
				}

                Listing ftpServerList = null;
				// If a subfolder cannot be listed, the error is shown, the tree is rebuilt as a
				// bare root node that becomes the selection, m_ftpPath becomes "/", and the root
				// is listed instead, so the view falls back to the server root.
				if (m_ftpPath != "/")
				{
					ftpServerList = ftpUserCmd.GetFtpServerListing(m_ftpPath);
					if (ftpServerList == null)
					{
						_ShowLog(ftpUserCmd.ErrorMsg);
						m_ftpPath = "/";
						m_ftpServerFolderTree.Nodes.Clear();
						UltraTreeNode rootNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/");
						rootNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
						rootNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[0];
						m_selectedFolderNode = rootNode;
						ftpServerList = ftpUserCmd.GetFtpServerListing("/");
					}
				}
				else
				{
					ftpServerList = ftpUserCmd.GetFtpServerListing("/");
				}

				bool putDatabaseUpdate = true;//해당위치 데이터 추가					

				if (m_selectedFolderNode.HasNodes)//트리뷰 폴더가 이미 존재하면
				{
					putDatabaseUpdate = false;
				}					

				bool isUnixFormat = false;
				// Entries are processed only when the listing format is not Win32; POSIX listings
				// additionally get the dot-entry skip and the permission split below.
				if (ftpServerList.Format != ListingFormat.Win32)
				{
					if (ftpServerList.Format == ListingFormat.POSIX)
					{
						isUnixFormat = true;//UX 형태
					}

                    foreach (ListEntry entry in ftpServerList)
					{
						if (entry.Type == EntryType.Directory)
						{
                            // '.' and '..' are dropped only for POSIX listings, so they never
                            // become tree nodes or cache records there.
                            if (isUnixFormat && 
                                (entry.Name == "." || entry.Name == ".."))//Unix의 경우 디렉토리의 .와 ..은 무시한다
							{
								continue;
							}
							FtpCacheMeta folderInfo = new FtpCacheMeta();
							folderInfo.FtpServer = ftpServer;
							folderInfo.FtpFullPath = m_ftpPath;
							folderInfo.DisplayName = entry.Name;
							folderInfo.FtpMetaType = MetaType.FTP_FOLDER;
							folderInfo.Size = entry.Size;

							if (isUnixFormat)
							{
								// A 10-character mode string such as "drwxr-xr-x" splits into
								// "rwx" (chars 1-3), "r-x" (4-6) and "r-x" (7-9); the leading type
								// character is skipped, and any other length leaves the permission
								// fields unset.
								string strPermission = entry.Permissions;
                                if (strPermission.Length == 10)
								{
									folderInfo.OwnerPermission = strPermission.Substring(1, 3);
									folderInfo.GroupPermission = strPermission.Substring(4, 3);
									folderInfo.UserPermission = strPermission.Substring(7, 3);
								}
							}
							folderInfo.TimeStamp = entry.TimeStamp;

							m_ftpCache.InsertFtpMeta(folderInfo);

							// A folder gets a tree node only when no existing child of the
							// selected node has the same text, so listing the same path again
							// keeps one node per folder name.
							putDatabaseUpdate = true;
							foreach (UltraTreeNode childNode in m_selectedFolderNode.Nodes)
							{
								if (childNode.Text == entry.Name)
								{
									putDatabaseUpdate = false;
									break;
								}
							}

							if (putDatabaseUpdate)
							{
								// The node key is the folder's full path: under root "/" the name
								// "pub" gives "/pub", and under "/pub" the name "data" gives
								// "/pub/data".
								string strRelativePath = (m_ftpPath == "/") ? m_ftpPath + entry.Name
									: m_ftpPath + "/" + entry.Name;

								UltraTreeNode newNode = m_selectedFolderNode.Nodes.Add(strRelativePath, entry.Name);
								newNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
								newNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];

							}
							// Folders go into the list records whether or not a new tree node was
							// added.
							cacheMetaList.Add(folderInfo);
						}
						else if (entry.Type == EntryType.File)
						{
							FtpCacheMeta fileInfo = new FtpCacheMeta();
							fileInfo.FtpServer = ftpServer;
							fileInfo.FtpFullPath = m_ftpPath;
							fileInfo.DisplayName = entry.Name;
							fileInfo.FtpMetaType = MetaType.FTP_FILE;
							fileInfo.Size = entry.Size;

							if (isUnixFormat)
							{
								string strPermission = entry.Permissions;
                                if (strPermission.Length == 10) // rwx 을 각각 3글자씩 3개와 \ 로 10글자를 맞춰준다.
								{
									fileInfo.OwnerPermission = strPermission.Substring(1, 3);
									fileInfo.GroupPermission = strPermission.Substring(4, 3);
									fileInfo.UserPermission = strPermission.Substring(7, 3);
								}
							}
							fileInfo.TimeStamp = entry.TimeStamp;

							m_ftpCache.InsertFtpMeta(fileInfo); //파일정보도 입력한다.
							cacheMetaList.Add(fileInfo);
						}
					}

					//Directory Listing Update
					_AddRangeListView(cacheMetaList);
					// Expands the selected node once it has children; GetFtpServerList has
					// AfterExpand disabled while this runs.
					if (m_selectedFolderNode.Nodes.Count > 0)
					{
						m_selectedFolderNode.Expanded = true;
					}
				}
			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), "RefreshDirectoryList:" + ex.Message);
			}
		}

		/// <summary>
		/// Loads the direct subfolders of one tree node from the server: a node that already has
		/// children is left alone, and a failed listing returns quietly. Each folder and file entry
		/// is cached under the node's path, and each folder becomes a child node; the file list is
		/// not changed. The image list is read from the tree here because this path does not go
		/// through _CheckTreeRootNode.
		/// </summary>
		public void PopulateChildFolders(UltraTreeNode node)
		{
			try
			{
				if (node.HasNodes)
				{
					return;
				}
				m_ImageListforFtpTree = m_ftpServerFolderTree.ImageList;
				string fullPath = node.FullPath;
				// Collapses a doubled slash, for example "//pub" to "/pub", as a full path built
				// from the root text "/" plus a slash separator would produce.
				fullPath = fullPath.Replace("//", "/");

                FTPUserCommand ftpUserCmd = new FTPUserCommand();

                Listing ftpServerList = ftpUserCmd.GetFtpServerListing(fullPath);
				if (ftpServerList == null)
				{
					return;
				}

				
				bool isUnixFormat = false;
				if (ftpServerList.Format != ListingFormat.Win32)
				{
					if (ftpServerList.Format == ListingFormat.POSIX)
					{
						isUnixFormat = true;//UX 형태
					}

                    foreach (ListEntry entry in ftpServerList)
					{
						if (entry.Type == EntryType.Directory)
						{
                            if (isUnixFormat &&
                                (entry.Name == "." || entry.Name == ".."))//Unix의 경우 디렉토리의 .와 ..은 무시한다
							{
								continue;
							}

							FtpCacheMeta folderInfo = new FtpCacheMeta();
							folderInfo.FtpServer = m_connectedftp.Server;
							folderInfo.FtpFullPath = fullPath;
							folderInfo.DisplayName = entry.Name;
							folderInfo.FtpMetaType = MetaType.FTP_FOLDER;
							folderInfo.Size = entry.Size;

							if (isUnixFormat)
							{
								string strPermission = entry.Permissions;
                                if (strPermission.Length == 10)
								{
									folderInfo.OwnerPermission = strPermission.Substring(1, 3);
									folderInfo.GroupPermission = strPermission.Substring(4, 3);
									folderInfo.UserPermission = strPermission.Substring(7, 3);
								}
							}
							folderInfo.TimeStamp = entry.TimeStamp;

							m_ftpCache.InsertFtpMeta(folderInfo);

							string strRelativePath = (fullPath == "/") ? fullPath + entry.Name
								: fullPath + "/" + entry.Name;

							// Unlike the refresh path, no name check is made here; duplicates are
							// avoided by the early return for nodes that already have children.
							UltraTreeNode newNode = node.Nodes.Add(strRelativePath, entry.Name);
							newNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
							newNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];
						}
						else if (entry.Type == EntryType.File)
						{
							FtpCacheMeta fileInfo = new FtpCacheMeta();
							fileInfo.FtpServer = m_connectedftp.Server;
							fileInfo.FtpFullPath = fullPath;
							fileInfo.DisplayName = entry.Name;
							fileInfo.FtpMetaType = MetaType.FTP_FILE;
							fileInfo.Size = entry.Size;

							if (isUnixFormat)
							{
								string strPermission = entry.Permissions;
                                if (strPermission.Length == 10)
								{
									fileInfo.OwnerPermission = strPermission.Substring(1, 3);
									fileInfo.GroupPermission = strPermission.Substring(4, 3);
									fileInfo.UserPermission = strPermission.Substring(7, 3);
								}
							}
							fileInfo.TimeStamp = entry.TimeStamp;
							m_ftpCache.InsertFtpMeta(fileInfo); //파일정보도 입력한다.
						}
					}
				}				
			}
			catch (Exception ex)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
			}
		}

		/// <summary>
		/// BAUD를 수행하기위해 Directory를 찾아간다.
		/// </summary>
		private bool _ChekServerPath(string startPath)
		{
			// Sends CWD to change the server's working directory and returns true only for reply
			// code 250, the FTP code for a completed file action; any other code gives false, and
			// an exception is logged, stored in m_errorMsg and also gives false.
			try
			{
				Invoke CWD = m_connectedftp.Invoke(FtpCommand.CWD, startPath);
				if (CWD.Response.Code == 250)
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
				m_errorMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Turns cache records into list items and adds them in one AddRange call. Sub-items are
		/// written by position: 0 size text, 1 type name, 2 timestamp, 3 to 5 the three permission
		/// triplets, 6 display name, 7 record path and 8 item type, so the list needs at least nine
		/// sub-item columns; otherwise the exception is logged and no item of the batch is added.
		/// </summary>
		private void _AddRangeListView(ArrayList sender)
		{
			try
			{
				UltraListViewItem[] fileItemList = new UltraListViewItem[sender.Count];
				int listCount = 0;
                foreach (FtpCacheMeta cacheMeta in sender)
				{
					int imageIndex = 0;
					// A fresh set of sub-items is created for each record, one per column.
					UltraListViewSubItem[] subItem = new UltraListViewSubItem[m_ftpServerFileList.SubItemColumns.Count];
					for (int i = 0; i < m_ftpServerFileList.SubItemColumns.Count; i++)
					{
						string strTemp = Enum.GetName(typeof(ListViewConst.FtpListViewHeader), i + 1);
						subItem[i] = new UltraListViewSubItem();
					}
					if (cacheMeta.FtpMetaType == MetaType.FTP_FOLDER)
					{ 
						subItem[1].Value = "Folder"; //Type
						subItem[6].Value = cacheMeta.DisplayName;
						subItem[8].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;
						subItem[0].Tag = 0;
						imageIndex = 0; //폴더 이미지
					}
					else
					{
						// A name without an extension is looked up as "."; USEFILEATTRIBUTES makes
						// the shell answer from the extension alone, so the file need not exist
						// locally to get its icon and type name.
						string strExt = System.IO.Path.GetExtension(cacheMeta.DisplayName);
						if (strExt == "")
						{
							strExt = ".";
						}
						ShellAPI.SHFILEINFO shellfileInfo2 = new ShellAPI.SHFILEINFO();
						ShellAPI.SHGetFileInfo(strExt, 0, ref shellfileInfo2, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);
						Icon ico = (Icon)Icon.FromHandle(shellfileInfo2.hIcon).Clone();
						ShellAPI.DestroyIcon(shellfileInfo2.hIcon);
						string strTypeName = shellfileInfo2.szTypeName;

						ShellAPI.SHGetFileInfo(strExt, 0, ref shellfileInfo2, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);
						Icon ico2 = (Icon)Icon.FromHandle(shellfileInfo2.hIcon).Clone();
						ShellAPI.DestroyIcon(shellfileInfo2.hIcon);
						m_imageManager.FtpImageSmall.Images.Add(ico);
						m_imageManager.FtpImageLarge.Images.Add(ico2);
						subItem[1].Value = strTypeName; //Type
						// The size Tag keeps the raw byte count; below 1024 the record's Size is
						// raised to 1024, so 300 bytes shows "1 KB" rather than the empty text
						// "#,###" gives for zero, while 2,097,152 bytes shows "2,048 KB".
						subItem[0].Tag = cacheMeta.Size;
						if (cacheMeta.Size < 1024)
						{
							cacheMeta.Size = 1024;
						}
						subItem[0].Value = String.Format("{0:#,###} KB", (cacheMeta.Size / 1024));
						subItem[0].Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
						subItem[6].Value = cacheMeta.DisplayName;
						subItem[8].Value = ListViewConst.ListViewItemType.FILE_ITEM;
						subItem[8].Tag = ListViewConst.ListViewItemType.FILE_ITEM;
						// The file's icon pair was just appended, so its index is the last one in
						// the small list and matches the large list, which got one icon too.
						imageIndex = m_imageManager.FtpImageSmall.Images.Count - 1;
					}
					
					subItem[2].Value = cacheMeta.TimeStamp; //TimeStamp
					subItem[7].Value = cacheMeta.FtpFullPath;//FullPath
					subItem[3].Value = cacheMeta.OwnerPermission; //Owner Permission
					subItem[4].Value = cacheMeta.GroupPermission; ; //Group Permission
					subItem[5].Value = cacheMeta.UserPermission; ; //User Permission

					UltraListViewItem listItem =
						new UltraListViewItem(cacheMeta.DisplayName, subItem);
					listItem.Value = cacheMeta.DisplayName;
					listItem.Appearance.Image = imageIndex;
					listItem.Appearance.Tag = imageIndex;
					fileItemList[listCount] = listItem;
					listCount++;
				}
				m_ftpServerFileList.Items.AddRange(fileItemList);				
			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
			}
		}

		/// <summary>
		/// Adds one record as a list item, addressing columns by their FtpListViewHeader names
		/// rather than by position. Folders get image 0, empty size text and size Tag 0; files get
		/// a new icon pair and the same 1024-byte floor for the size text as _AddRangeListView.
		/// </summary>
		private void _AddListView(FtpCacheMeta ftpData)
		{
			try
			{
				UltraListViewItem listItem = m_ftpServerFileList.Items.Add(string.Empty);

				listItem.Value = ftpData.DisplayName; //displayName;		

				if (ftpData.FtpMetaType == MetaType.FTP_FOLDER)
				{
					listItem.Appearance.Image = 0; //폴더 이미지
					listItem.Appearance.Tag = 0; //폴더 이미지
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_DISPLAYTYPE.ToString()].Value = "Folder";
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SORT.ToString()].Value = ftpData.DisplayName;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.FOLDER_ITEM;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;						
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Tag = 0;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Value = "";
				}
				else
				{
					string strExt = System.IO.Path.GetExtension(ftpData.DisplayName);
					if (strExt == "")
					{
						strExt = ".";
					}
					ShellAPI.SHFILEINFO shellfileInfo2 = new ShellAPI.SHFILEINFO();
					ShellAPI.SHGetFileInfo(strExt, 0, ref shellfileInfo2, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);
					Icon ico = (Icon)Icon.FromHandle(shellfileInfo2.hIcon).Clone();
					ShellAPI.DestroyIcon(shellfileInfo2.hIcon);

					ShellAPI.SHGetFileInfo(strExt, 0, ref shellfileInfo2, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON | ShellAPI.SHGFI.USEFILEATTRIBUTES);
					Icon ico2 = (Icon)Icon.FromHandle(shellfileInfo2.hIcon).Clone();
					ShellAPI.DestroyIcon(shellfileInfo2.hIcon);
					m_imageManager.FtpImageSmall.Images.Add(ico);
					m_imageManager.FtpImageLarge.Images.Add(ico2);
					listItem.Appearance.Image = m_imageManager.FtpImageSmall.Images.Count - 1;
					listItem.Appearance.Tag = m_imageManager.FtpImageSmall.Images.Count - 1;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_DISPLAYTYPE.ToString()].Value = shellfileInfo2.szTypeName;					
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Tag = ftpData.Size;
					if (ftpData.Size < 1024)
					{
						ftpData.Size = 1024;
					}
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Value = String.Format("{0:#,###} KB", (ftpData.Size / 1024));
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_SORT.ToString()].Value = ftpData.DisplayName;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.FILE_ITEM;
					listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.FILE_ITEM;
				}
				listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TIMESTAMP.ToString()].Value = ftpData.TimeStamp;
				listItem.SubItems[ListViewConst.FtpListViewHeader.COL_PATH.ToString()].Value = ftpData.FtpFullPath;
			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
			}
		}

		/// <summary>
		/// 트리뷰의 최상위 루트 생성
		/// </summary>
		private void _CheckTreeRootNode()
		{
			//ImageList 설정
			m_ImageListforFtpTree = m_ftpServerFolderTree.ImageList;
			// Makes sure the tree has an image list; a missing one is created with 32-bit colour
			// depth so shell icons keep their alpha channel.
			if (m_ImageListforFtpTree == null)
			{
				m_ImageListforFtpTree = new ImageList();
				m_ImageListforFtpTree.ColorDepth = ColorDepth.Depth32Bit;
				m_ftpServerFolderTree.ImageList = m_ImageListforFtpTree;
			}

			// An empty list is filled with two icons: index 0 is the closed folder and index 1 the
			// OPENICON variant, the pair every folder node uses.
			if (m_ImageListforFtpTree.Images.Count == 0)
			{
				ShellAPI.SHFILEINFO shellfileInfo = new ShellAPI.SHFILEINFO();
				ShellAPI.SHGetFileInfo("", 0, ref shellfileInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON);
				Icon ico = (Icon)Icon.FromHandle(shellfileInfo.hIcon).Clone();
				ShellAPI.DestroyIcon(shellfileInfo.hIcon);
				m_ImageListforFtpTree.Images.Add(ico);

				ShellAPI.SHGetFileInfo("", 0, ref shellfileInfo, ShellAPI.cbFileInfo,
					ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.OPENICON);
				Icon ico1 = (Icon)Icon.FromHandle(shellfileInfo.hIcon).Clone();
				ShellAPI.DestroyIcon(shellfileInfo.hIcon);
				m_ImageListforFtpTree.Images.Add(ico1);
			}

			// At the root path with an empty tree, only the root node is made, and an existing
			// selection is kept.
			if ((m_ftpPath == "/") && (m_ftpServerFolderTree.Nodes.Count == 0))
			{
				UltraTreeNode rootNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/");
				rootNode.LeftImages.Add(m_ImageListforFtpTree.Images[0]);
				if (m_selectedFolderNode == null)
				{
					m_selectedFolderNode = rootNode;
				}

			}
                // 최상위 폴더가 아닐경우
			if ((m_ftpPath != "/") && (m_ftpServerFolderTree.Nodes.Count == 0))
			{
				// For a deeper path with an empty tree, one node per path segment is chained under
				// the root. "/pub/data" splits into "", "pub", "data"; the empty piece is skipped
				// and nodes keyed "/pub" and "/pub/data" are added, the last becoming the
				// selection.
				UltraTreeNode rootNode = m_ftpServerFolderTree.Nodes.Add("ROOT", "/");
				rootNode.LeftImages.Add(m_ImageListforFtpTree.Images[0]);

				//Create Folder Tree
				UltraTreeNode oldNode = null;
				string[] splitFolder = m_ftpPath.Split(new char[] { '/' });
				string fullPath = string.Empty;
				for (int i = 0; i < splitFolder.Length; i++)
				{
					if (splitFolder[i] == "")
					{
						continue;
					}
					if (fullPath == string.Empty) //최상위인경우
					{
						fullPath = "/" + splitFolder[i];
					}
					else
					{
						fullPath = fullPath + "/" + splitFolder[i];
					}
                    if(null == oldNode)
					{
						oldNode = rootNode.Nodes.Add(fullPath, splitFolder[i]);
					}
					else
					{
						oldNode = oldNode.Nodes.Add(fullPath, splitFolder[i]);
					}

					oldNode.Override.NodeAppearance.Image = m_ImageListforFtpTree.Images[0];
					oldNode.Override.ExpandedNodeAppearance.Image = m_ImageListforFtpTree.Images[1];
				}
				// A path made only of slashes, such as "//", yields no segments, so oldNode stays
				// null and the selection becomes null.
				m_selectedFolderNode = oldNode;
			}
		}

		/// <summary>
		/// //ProgramRoot변수를 FTP 서버 Path 변수로 변경한다.
		/// </summary>
		/// <param name="fullPath">_ftpGetPath or FTP FullPath</param>
		public static string ConvertNaviPath(string fullPath)
		{
			try
			{
				// Rewrites slash separators as backslashes behind a "/\" prefix. For "/pub/data"
				// the pieces are "", "pub", "data"; the empty first piece leaves convPath empty so
				// "pub" starts it, giving "pub\data" and then "/\pub\data". "pub/data" gives the
				// same result, "/" alone gives "/\", and a null path is logged and returns "".
				string[] sp = fullPath.Split("/".ToCharArray());
				string convPath = "";
				for (int i = 0; i < sp.Length; i++)
				{
					if (convPath == "")
					{
						convPath = sp[i];
					}
					else
					{
						convPath = convPath + @"\" + sp[i];
					}
				}
				convPath = @"/\" + convPath;
				return convPath;

			}
			catch (Exception ex)
			{
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
				return "";
			}
		}

		/// <summary>
		/// 서버명과 선택된 경로로 캐쉬를 조회한다.
		/// </summary>
		private void _GetCacheList()
		{

		}

		private void _ClearExistsCache()
		{
			// Clears the cached data for this server and path, then removes the children of the
			// first selected tree node so the refresh rebuilds them; at least one tree node must
			// be selected.
			m_ftpCache.CacheClear(m_connectedftp.Server, m_ftpPath);
			m_ftpServerFolderTree.SelectedNodes[0].Nodes.Clear();
		}

		private void _ShowLog(string msg)
		{
			try
			{
				// Finds the main form among the open forms by name and writes the message with a
				// ">> " prefix; if the form is not open or anything throws, the message is
				// dropped.
				frm_FTPMain mainForm = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
				if (mainForm != null)
				{
					mainForm.WriteFtpLog(">> " + msg);
				}
			}
			catch
			{
				return;
			}
		}
		#endregion
	}

}
