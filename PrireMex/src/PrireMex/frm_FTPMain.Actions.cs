/*
 * Carries out the FTP form's user actions: uploads, downloads, server commands, moves,
 * drag-and-drop, connecting and disconnecting, and the image-hosting account panel. A transfer
 * fills the shared queue table m_ftpQueueTable and then calls _CreateFtpSession. The upload and
 * download entry points first refuse to start while a local or server thumbnail job is running.
 * Most actions that change the server reload it with _RefreshServerDirectoryInfo(true) on success,
 * or show the command object's ErrorMsg on failure. Connecting goes through a site dialog, then
 * frm_ConnectionWait, and reaches _ConnectFTPSite only on a successful FtpWorkRet;
 * _CloseFtpConnection clears that state again.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using USER_API;
using FTP_API;
using UI_API;
using SUB_FORM;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinToolbars;



namespace PrireMex
{	
	public partial class frm_FTPMain : System.Windows.Forms.Form
	{


		/// <summary>
		/// After _GetUpLoadItem runs for uploadServerPath, with folderAll choosing the whole
		/// folder, sessions are created only when m_ftpQueueTable holds at least one row. Any
		/// exception here, including the two thumbnail guards, ends in one warning box instead of
		/// propagating.
		/// </summary>
		private void _ExecuteUpload(bool folderAll,string uploadServerPath)
		{
			try
			{
				// Both thumbnail checks throw the same message, so either busy state gives the
				// same warning and nothing is queued.
				if(m_thumNailThread.LocalThumbNailIsAlive())
				{
					throw new Exception(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"));
				}

				if(_IsRunServerThumbNail())
				{
					throw new Exception(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"));
				}

				this.m_ftpSession.ReSetSubSession();
				_GetUpLoadItem(folderAll,uploadServerPath);
				if(this.m_ftpQueueTable.Rows.Count > 0)
				{
					// The transfer list is repainted and the UI thread paused for 200 ms so the
					// queued rows are visible before session creation starts; the form does not
					// respond during that pause.
					lsv_transfer.Update();
					Thread.Sleep(200);
					_CreateFtpSession();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,this.m_Resource.GetString("APP_TITLE"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		
		/// <summary>
		/// Follows the same flow as _ExecuteUpload. It adds a check that the selected local tree
		/// node is a folder m_localTreeBrowser accepts as a download target, and it passes
		/// localPath on to _GetDownLoadItem.
		/// </summary>
		private void _ExecuteDownLoad(bool folderAll,string localPath)
		{
			try
			{
				if(m_thumNailThread.LocalThumbNailIsAlive())
				{
					throw new Exception(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"));
				}

				if(_IsRunServerThumbNail())
				{
					throw new Exception(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"));
				}

				UltraTreeNode currentNode = this.Tree_Local.SelectedNodes[0];
				if(currentNode == null)
				{
					return;
				}

				// A rejected target throws, so the catch shows MSG_NOT_DOWNLOAD_FOLDER and no rows
				// are queued.
				if(!this.m_localTreeBrowser.IsDownloadableDirectory(currentNode))
				{
					throw new Exception(m_Resource.GetString("MSG_NOT_DOWNLOAD_FOLDER"));
				}

				this.m_ftpSession.ReSetSubSession();
				_GetDownLoadItem(folderAll,localPath);
				this.Update();
				if(this.m_ftpQueueTable.Rows.Count > 0)
				{
					lsv_transfer.Update();
					Thread.Sleep(200);
					_CreateFtpSession();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,this.m_Resource.GetString("APP_TITLE"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Runs one server command through a new FTPUserCommand on the current server path.
		/// CREATE_DIR makes displayName inside that path, REMOVE_DIR removes the path itself, and
		/// REMOVE_FILE removes displayName within it. Any other command type leaves bResult false
		/// and so shows the ErrorMsg box.
		/// </summary>
		private void _ExecuteFtpCommand(string displayName, FTPCOMMANDTYPE commandType)
		{
			try
			{
                
				string serverPath = this.GetServerPath();
				FTPUserCommand cmd = new FTPUserCommand();
				bool bResult = false;
				if(commandType == FTPCOMMANDTYPE.CREATE_DIR)
				{
					bResult = cmd.MakeDir(serverPath,displayName);
				}
				else if(commandType == FTPCOMMANDTYPE.REMOVE_DIR)
				{
					bResult = cmd.RemoveDir(serverPath);
				}
				else if(commandType == FTPCOMMANDTYPE.REMOVE_FILE)
				{
					bResult = cmd.RemoveFile(serverPath,displayName);
				}

				// Success reloads the server view; failure shows the command's own ErrorMsg.
				if(bResult)
				{
					_RefreshServerDirectoryInfo(true);
				}
				else
				{
					MessageBox.Show(cmd.ErrorMsg,this.m_Resource.GetString("APP_TITLE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			catch(Exception ex)
			{

				// Exceptions are only written to the event log; the user sees no message on this
				// path.
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}
		}
		
		/// <summary>
		/// After a Yes/No confirmation, deletes either the selected server list items (folderAll
		/// false) or the folder selected in the server tree (folderAll true). It does nothing while
		/// a server thumbnail job runs.
		/// </summary>
		private void _ExecuteFtpRemove(bool folderAll)
		{
			if(this._IsRunServerThumbNail())
			{
				MessageBox.Show(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"),
					m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.YesNo,MessageBoxIcon.Information);
				return;
			}
			
			if(MessageBox.Show(m_Resource.GetString("MSG_CONFIRM_DELETE"),
				m_Resource.GetString("APP_TITLE"),
				MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
           
			FtpCommandList cmdList = new FtpCommandList();
			cmdList.FtpListView = lsv_Server;
			string serverPath = this.GetServerPath();
			if(!folderAll)
			{
				if(cmdList.RemoveSelectedItems(serverPath))
				{
					_RefreshServerDirectoryInfo(true);
				}
				else
				{
					MessageBox.Show(cmdList.ErrorMsg,
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				// The parent is read before the delete so the tree can move up to it once the
				// selected folder is removed; at a top-level node Parent is null and the selection
				// is left alone.
				UltraTreeNode parentNode = this.Tree_Server.SelectedNodes[0].Parent;
				if(cmdList.RemoveSelectedFolder(serverPath))
				{					
					if(parentNode != null)
					{
						parentNode.Selected = true;
					}
					this._RefreshServerDirectoryInfo(true);
				}
				else
				{
					MessageBox.Show(cmdList.ErrorMsg,
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// In thumbnail view a refresh is refused while m_ftpThumbTable still holds rows, and the
		/// user is told to try later. In any other view, or when that table is empty, the server
		/// directory is reloaded.
		/// </summary>
		private void _ExecuteRefreshList()
		{
			ImageListManager imageMan = ImageListManager.Instance;
			if(imageMan.IsServerListViewThumbNail(this.lsv_Server))
			{
				if(this.m_ftpThumbTable.Rows.Count != 0)
				{
					MessageBox.Show(m_Resource.GetString("MSG_AFTER_TRY"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
			}
			_RefreshServerDirectoryInfo(true);
		}


		/// <summary>
		/// Aborts transfers, closes the sessions, and empties both queue tables, the server tree
		/// and list, images, history, messages, cache and status text. It then re-enables the
		/// connect button and sets the toolbar to the disconnected state. The tree's BeforeSelect
		/// and AfterSelect events are switched off while the nodes are cleared, so emptying the
		/// tree fires no selection handlers, and switched on again at the end.
		/// </summary>
		private void _CloseFtpConnection()
		{
			try
			{
				this.Tree_Server.EventManager.SetEnabled(TreeEventIds.BeforeSelect,false);
				this.Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect,false);
				
				
				this.m_ftpSession.AllTransferAbort();
				this.m_ftpSession.CloseAllSession();

				// Clearing under Rows.SyncRoot makes this wait for any code that holds the same
				// lock while it works on the queue.
				lock (this.m_ftpQueueTable.Rows.SyncRoot) 
				{
					this.m_ftpQueueTable.Rows.Clear();
				}
				
				lock (this.m_ftpThumbTable.Rows.SyncRoot) 
				{
					this.m_ftpThumbTable.Rows.Clear();
				}
				
				Tree_Server.SelectedNodes.Clear();
				Tree_Server.Nodes.Clear();
				lsv_Server.Items.Clear();

				// ImageListManager and FTPCacheManager are singletons, so clearing them here
				// empties the shared instances for every user of them.
				ImageListManager imageMan = ImageListManager.Instance;				
				imageMan.ClearFtpImage();

				this.listBox_Msg.Items.Clear();

				cbo_FtpHistory.Items.Clear();
				listBox_Msg.Items.Clear();
				timer_connectionKeep.Enabled = false;

				FTPCacheManager cacheManager =	FTPCacheManager.Instance;
				cacheManager.CacheClearAll();
				
				ButtonTool tool = (ButtonTool)ToolbarsManager_Main.Tools["BUTTONTOOL_FTPCONNECT"];
				if(tool != null)
				{
					tool.SharedProps.Enabled = true;
				}

				// Tab 2 is the image-hosting tab that _LoginImageHost makes visible; it is hidden
				// again on disconnect.
				if(TabControl_Log.Tabs[2].Visible)
				{
					TabControl_Log.Tabs[2].Visible = false;
				}

				this.StatusBar_Main.Panels[0].Text = m_Resource.GetString("UI_COMPANY_NAME")+" "+m_Resource.GetString("APP_TITLE");
				this.StatusBar_Main.Panels[1].Text = "";
				
				_SetConnectionToolbarSet(false);

				Tree_Server.EventManager.SetEnabled(TreeEventIds.BeforeSelect,true);
		       Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect,true);
	
			}
			catch(Exception ex)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}
		}



		/// <summary>
		/// A shell file drop is queued for ftpPath directly by GetFileListExplolrerDragDrop before
		/// sessions start. This path bypasses _ExecuteUpload, so its thumbnail checks and
		/// ReSetSubSession do not apply. Any other drop is accepted only when its string data
		/// equals lsv_Local's name, and then uploads through _ExecuteUpload.
		/// </summary>
		private void FtpTree_DragDrop(string ftpPath,IDataObject sender)
		{
			if(sender.GetDataPresent(DataFormats.FileDrop))
			{
				GetFileListExplolrerDragDrop dropCheck = new GetFileListExplolrerDragDrop();
				dropCheck.DropData = sender;
				dropCheck.GetFileList(this.m_ftpQueueTable,this.m_ftpSession.MainFtpSession.Server,ftpPath);
				this._CreateFtpSession();
			}
			else
			{
			   object data = sender.GetData(typeof(string));
			   if(this.lsv_Local.Name != data.ToString())
			   {
				   return;
			   }		
				this._ExecuteUpload(false,ftpPath);
			}
		}
		
		/// <summary>
		/// Downloads into the current local folder, or into its child when a folder item was hit:
		/// C:\Data with "img" gives C:\Data\img. An empty folderName keeps the current folder.
		/// </summary>
		private void LocalListView_DragDrop(string folderName)
		{
			string fullPath = GetLocalPath();
		
			if(folderName != "")
			{
				fullPath = fullPath +"\\" + folderName;
			}

			_ExecuteDownLoad(false,fullPath);
		}
		
		
		/// <summary>
		/// For a drop on a server folder item, the folder name is appended to the current path. At
		/// the root this gives "/"+name, elsewhere "/a" + "b" gives "/a/b".
		/// </summary>
		private void ServerListView_DragDrop(string folderName,IDataObject sender)
		{ 
			string fullPath = GetServerPath();

			if(folderName != "")
			{
				fullPath =fullPath == "/" ? "/"+folderName  : fullPath + "/" + folderName;
			}

			// Accepts the same two kinds of drop as FtpTree_DragDrop, targeting the combined
			// fullPath.
			if(sender.GetDataPresent(DataFormats.FileDrop))
			{
				GetFileListExplolrerDragDrop dropCheck =new GetFileListExplolrerDragDrop();
				dropCheck.DropData = sender;
				dropCheck.GetFileList(this.m_ftpQueueTable,this.m_ftpSession.MainFtpSession.Server,fullPath);
				this._CreateFtpSession();
			}
			else
			{
				object data = sender.GetData(typeof(string));
				if(this.lsv_Local.Name != data.ToString())
				{
					return;
				}      
					
				this._ExecuteUpload(false,fullPath);
				
			}
		}


		/// <summary>
		/// Downloads into the folder of the dropped-on tree node, resolved to a real path by
		/// m_localTreeBrowser.
		/// </summary>
		public void LocalTree_DragDrop(UltraTreeNode node)
		{
			string fullPath = m_localTreeBrowser.GetRealLocalPath(node);
			this._ExecuteDownLoad(false,fullPath);
		}

        public void ListView_ItemLabelEdited(object sender, bool edited, string errorMsg)
		{
			if(!edited)
			{
				MessageBox.Show(errorMsg,this.m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Leaving edit mode in the server list reloads that list, subject to the thumbnail check
		/// in _ExecuteRefreshList; leaving edit mode in the local list does nothing here.
		/// </summary>
		public void ListView_ItemExitedEditMode(object sender)
		{
			ListView currentList = sender as ListView;
			if(sender == this.lsv_Server)
			{
				this._ExecuteRefreshList();
			}
		}
		
		/// <summary>
		/// In the local tree, a successful rename also renames the navigation bar location found
		/// from oldNodePath, so the path bar shows the new name. For the server tree only failed
		/// renames are reported.
		/// </summary>
		public void Tree_ItemLabelEdited(object sender,bool bEdited,
						                     string oldNodePath,string newFolderName,
					                         string errorMsg)
		{		
			UltraTree currentTree = sender as UltraTree;
			if(this.Tree_Local == currentTree)
			{		
				if(bEdited)
				{			
					UltraNavigationBarLocation location = this.NavigationBar_Local.FromFullPath(oldNodePath);
					if(location != null)
					{
						location.Text = newFolderName;
					}
				}
				else
				{
					MessageBox.Show(errorMsg,this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
				if(!bEdited)
				{
					MessageBox.Show(errorMsg,this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}


		/// <summary>
		/// Fetches the account data into the ImageHostingUserInfo singleton again, then redraws the
		/// panel from it.
		/// </summary>
		private void cmd_RefreshHostInfo_Click(object sender, System.EventArgs e)
        {
			ImageHostingUserInfo imageHostInfo = ImageHostingUserInfo.Instance;
			imageHostInfo.RefreshHostInfo();
			_LoadImageHost();
		}

		/// <summary>
		/// Fills the hosting panel from ImageHostingUserInfo: the disk bar in kilobytes, the
		/// traffic bar in the units of ReceiveTraffic and UsedTraffic, the overage and unpaid-cost
		/// labels, the product name and the end date. Any exception is swallowed, which leaves the
		/// controls set before it changed and the rest as they were.
		/// </summary>
		private void _LoadImageHost()
		{
			try
			{
				ImageHostingUserInfo imageHostInfo = ImageHostingUserInfo.Instance;
				
				this.lbl_RefreshTime.Text = string.Format("『{0}에 수집된 정보 입니다』",imageHostInfo.RefreshTime);
				
				//저장영역 Mbytes에서 Kbyte로 계산
				int maxValue = (int)(imageHostInfo.GetByteFromMByte(imageHostInfo.ReceiveSpace) / 1024);
				
				//하드디스크 사용상태
				this.ProgressBar_Hard.Maximum = maxValue;
				// The bar counts kilobytes, so the int casts hold quotas of up to about 2 TB.
				this.ProgressBar_Hard.Value = (int) (imageHostInfo.UsedSpace / 1024);
				this.lbl_UseHardDisk.Text = string.Format("총 {0}Mbyte 중 {1}byte 사용중",imageHostInfo.ReceiveSpace,
										                  imageHostInfo.UsedSpace);
				
				//FTP 트래픽 사용상태
				this.lbl_OverTraffic.Text = "0";
				// A zero traffic allowance has no total to compare against, so the bar is disabled
				// and only the used amount is shown.
				if(imageHostInfo.ReceiveTraffic == 0)
				{
					this.ProgressBar_Traffic.Enabled = false;
					this.ProgressBar_Traffic.Maximum = 0;
					this.ProgressBar_Traffic.Value = 0;
					lbl_UseTraffic.Text = string.Format("총 {0}G 사용중",imageHostInfo.UsedTraffic);
				}
				else
				{
					this.ProgressBar_Traffic.Enabled = true;
					this.ProgressBar_Traffic.Maximum = imageHostInfo.ReceiveTraffic;
					this.ProgressBar_Traffic.Value = imageHostInfo.UsedTraffic;
					// Usage above the allowance shows the excess: an allowance of 10 with 13 used
					// gives "3G 사용중"; otherwise lbl_OverTraffic keeps the "0" set above.
					if(imageHostInfo.ReceiveTraffic < imageHostInfo.UsedTraffic)
					{
						this.lbl_OverTraffic.Text = string.Format("{0}G 사용중", imageHostInfo.UsedTraffic - imageHostInfo.ReceiveTraffic);
					}
					
					lbl_UseTraffic.Text = string.Format("총 {0}G 중 {1}G 사용중",imageHostInfo.ReceiveTraffic,
						                                 imageHostInfo.UsedTraffic);
				}

				//추가 트래픽 비용 계산
				this.lbl_OverCost.Visible = false;
				// The label is hidden first, so a cost from an earlier load does not stay visible
				// when the cost is now zero or less.
				if(imageHostInfo.OverTrafficCost > 0)
				{					
					lbl_OverCost.Text = "미납 추가 트래픽 비용 : "+imageHostInfo.OverTrafficCost.ToString()+"원";
					this.lbl_OverCost.Visible = true;
				}

		

				//제품명 사용자 계정 만료일
				this.lbl_ServiceName.Text = imageHostInfo.ProductType;
				this.lbl_EndDate.Text = imageHostInfo.EndDate;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Hides the image-hosting tab and returns to the first log tab.
		/// </summary>
		private void cmd_CloseHostInfo_Click(object sender, System.EventArgs e)
		{
			this.TabControl_Log.Tabs[2].Visible = false;
			this.TabControl_Log.Tabs[0].Selected = true;
		}


		/// <summary>
		/// Works on the first selected server list item only and does nothing without a selection.
		/// When the permission dialog returns OK, the list is reloaded through _ExecuteRefreshList.
		/// </summary>
		private void _SetServerPermission()
		{
			if(!CheckSelectedItem.IsSelectedBasicListView(lsv_Server))
			{
				return;
			}
     
			frm_PermissionSet permissionSet = new frm_PermissionSet();
			ListViewItem selectedItem = lsv_Server.SelectedItems[0];
			permissionSet.ServerPath = GetServerPath();
			permissionSet.SelectedItem  = selectedItem;
			permissionSet.ServerAddress = m_ftpSession.MainFtpSession.Server;
			if(permissionSet.ShowDialog() == DialogResult.OK)
			{
				_ExecuteRefreshList();
			}

		}



		/// <summary>
		/// After the site manager returns OK, optionally closes the current connection and then
		/// runs frm_ConnectionWait with the chosen row. _ConnectFTPSite is called only when that
		/// dialog returns OK and its FtpWorkRet reports success. Any other outcome, including a
		/// cancelled wait dialog, cancels the connection attempt and shows the connect error.
		/// </summary>
		private void _OpenSiteManager()
		{
			frm_SiteManager siteMan = new frm_SiteManager();
			if(siteMan.ShowDialog() == DialogResult.OK)
			{
				if(siteMan.OldConnectionClose)
				{
					_CloseFtpConnection();
				}

				DataRow serverInfo = siteMan.SelectedSite;				
				frm_ConnectionWait frmWait = new frm_ConnectionWait();
				frmWait.ConnectionRow = serverInfo;
				DialogResult result = frmWait.ShowDialog();                                		
				// DoEvents lets the form process pending messages, such as repaints, after the
				// wait dialog closes.
				Application.DoEvents();
				bool bOK = false;
				if(result == DialogResult.OK)
				{
					this.Refresh();
					FtpWorkRet worker = frmWait.FtpResult;
					if(worker.WorkResult)
					{
						bOK = true;
						if(bOK)
						{
												
							_ConnectFTPSite(serverInfo,worker);
					    }	
					}
					
				}
			  
				if(!bOK)//연결을 끊는다.
				{
					m_ftpSession.CancelConnection();
					MessageBox.Show(m_Resource.GetString("MSG_FTP_CONNECT_ERROR"),
					this.m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		private void _DirectConnectSite()
		{
			_DirectConnectSiteWaitMode();
		}

		
		/// <summary>
		/// Uses the same connect sequence as _OpenSiteManager, but the site comes from
		/// frm_ConnectSite and no existing connection is closed first. Every exception is
		/// swallowed.
		/// </summary>
		private void _DirectConnectSiteWaitMode()
		{
			try
			{
				frm_ConnectSite connectDialog = new frm_ConnectSite();
				if(connectDialog.ShowDialog() == DialogResult.OK)
				{
					DataRow serverInfo = connectDialog.SelectedSite;                     
					frm_ConnectionWait frmWait = new frm_ConnectionWait();
					frmWait.ConnectionRow = serverInfo;
					DialogResult result = frmWait.ShowDialog();                                		
					Application.DoEvents();
					bool bOK = false;
					if(result == DialogResult.OK)
					{
						FtpWorkRet worker = frmWait.FtpResult;
					    if(worker.WorkResult)
					    {
						    bOK = true;
						    if(bOK)
						    {
												
							    _ConnectFTPSite(serverInfo,worker);
					        }	
					    }
					}
			  
					if(!bOK)//연결을 끊는다.
					{
						m_ftpSession.CancelConnection();
						MessageBox.Show(m_Resource.GetString("MSG_FTP_CONNECT_ERROR"),
							        this.m_Resource.GetString("APP_TITLE"),
							        MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// The error dialog loads its own list through GetErrorList before it is shown.
		/// </summary>
		private void _ShowFtpWorkError()
		{
			frm_FtpWorkError errorInfo = new frm_FtpWorkError();
			errorInfo.GetErrorList();
			errorInfo.ShowDialog();
		}


		/// <summary>
		/// Refuses while the main session cannot take a command or no server tree node is selected.
		/// Otherwise the name dialog gets lsv_Server, and CREATE_DIR runs with the entered name on
		/// the current server path.
		/// </summary>
		private void _MakeNewFolder()
		{
			try
			{
				if(!this.m_ftpSession.MainFtpCanCommand())
				{
					MessageBox.Show(m_Resource.GetString("MSG_FTP_SERVER_BUSY"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(this.Tree_Server.SelectedNodes.Count == 0)
				{
					MessageBox.Show(m_Resource.GetString("MSG_SELECT_FTP_NODE"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				frm_NewFolderName folderName = new frm_NewFolderName();
				folderName.ListView = this.lsv_Server;
				folderName.DialogMode = DIALOG_MODE.NEW_FOLDER;
				
				if(folderName.ShowDialog() == DialogResult.OK)
				{
					_ExecuteFtpCommand(folderName.GetFolderName(),FTPCOMMANDTYPE.CREATE_DIR);
				}
			}
			catch(Exception ex)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}
		}

		/// <summary>
		/// Creates the folder under the current local path and reloads the local view.
		/// Directory.CreateDirectory does not fail when the folder already exists; errors such as
		/// an invalid name are only logged.
		/// </summary>
		private void _MakeNewLocalFolder()
		{
			try
			{
				frm_NewFolderName folderName = new frm_NewFolderName();
				folderName.ListView = this.lsv_Local;
				folderName.DialogMode = DIALOG_MODE.NEW_FOLDER;
				
				if(folderName.ShowDialog() == DialogResult.OK)
				{
					System.Windows.Forms.Application.DoEvents();
					string localPath = GetLocalPath()+"\\"+folderName.GetFolderName();
					DirectoryInfo makeLocalfolder = Directory.CreateDirectory(localPath);		
					_RefreshLocalDirectoryInfo();
				}
			}
			catch(Exception ex)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}
		}

		
		
		/// <summary>
		/// Closes any open connection first, then connects with the one-argument _ConnectFTPSite,
		/// without the wait dialog. On success the hosting tab is filled, shown and selected, and
		/// the session is flagged as an image-host connection; on failure nothing more happens
		/// here.
		/// </summary>
		private void _LoginImageHost()
		{
			frm_ImageHostingLogin hostLogin = new frm_ImageHostingLogin();
			if(hostLogin.ShowDialog() == DialogResult.OK)
			{
				DataRow serverInfo = hostLogin.ImageHostLoginInfo;                     
				
				if(m_ftpSession.MainFtpSession.Connected)
				{
					_CloseFtpConnection();
				}

				FtpWorkRet rtn =_ConnectFTPSite(serverInfo);
				if(rtn.WorkResult)
				{
					_LoadImageHost();
					TabControl_Log.Tabs[2].Visible  = true;  
					TabControl_Log.Tabs[2].Selected = true;
					m_ftpSession.ImageHostFtp = true;
					Application.DoEvents();
				}

			}
		}

		/// <summary>
		/// Moves server items through an FtpItemMove built around sourceCtrl, to a path typed in
		/// the MOVE_FOLDER dialog. The path is normalized with RightPath and checked with
		/// CheckValidPath before anything moves; an invalid path only shows MSG_NOTFOUND_FOLDER.
		/// </summary>
		private void _FtpItemMove(Control sourceCtrl)
		{
			try
			{
				if(!this.m_ftpSession.MainFtpCanCommand())
				{
					MessageBox.Show(m_Resource.GetString("MSG_FTP_SERVER_BUSY"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				if(this._IsRunServerThumbNail())
				{
					MessageBox.Show(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
                    
				}
				frm_NewFolderName folderName = new frm_NewFolderName();
				folderName.DialogMode = DIALOG_MODE.MOVE_FOLDER;
				
				
				if(folderName.ShowDialog() == DialogResult.OK)
				{
					Application.DoEvents();
					string movePath = folderName.GetFolderName();
					
					FtpItemMove ftpMove = new FtpItemMove();

					movePath = ftpMove.RightPath(movePath);

					if(ftpMove.CheckValidPath(movePath))
					{
						ftpMove.MovePath = movePath;
						ftpMove.CurrPath = m_ftpSession.MainFtpSession.GetDirectory();
						ftpMove.ServerPath = this.GetServerPath();
						ftpMove.SourceCtrl = sourceCtrl;

						// After a move, SyncTreeNodeCache updates the server tree's cached nodes
						// for movePath before the view reloads. A move started from the tree also
						// calls TreeEventLock.LockParentSelect first.
						if(ftpMove.MoveItem())
						{
							SyncTreeNodeCache syncNodeCache = new SyncTreeNodeCache();
							syncNodeCache.SyncNodeCache(m_ftpSession.MainFtpSession.Server,
								                        this.Tree_Server, movePath);
						
							if(sourceCtrl.Name == this.Tree_Server.Name)
							{
								TreeEventLock.LockParentSelect(Tree_Server);                 
								this._RefreshServerDirectoryInfo(true);
							}
							else
							{
								this._RefreshServerDirectoryInfo(true);
							}
										                    
						}
					}
					else
					{
						MessageBox.Show(m_Resource.GetString("MSG_NOTFOUND_FOLDER"),
							this.m_Resource.GetString("APP_TITLE"),
							MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
        								
				}

			}
			catch(Exception ex)
			{
				// Exceptions are both shown to the user and logged.
				MessageBox.Show(ex.Message,this.m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}        
		}

		/// <summary>
		/// Differs from _FtpItemMove in three ways: movePath comes from the drop, it is not passed
		/// through RightPath, and the source control is always lsv_Server.
		/// </summary>
		private void _FtpItemMoveByDrag(string movePath)
		{
			try
			{
				if(!this.m_ftpSession.MainFtpCanCommand())
				{
					MessageBox.Show(m_Resource.GetString("MSG_FTP_SERVER_BUSY"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				if(this._IsRunServerThumbNail())
				{
					MessageBox.Show(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}


				FtpItemMove ftpMove = new FtpItemMove();

				if(ftpMove.CheckValidPath(movePath))
				{
					ftpMove.MovePath = movePath;
					ftpMove.CurrPath = m_ftpSession.MainFtpSession.GetDirectory();
					ftpMove.ServerPath = this.GetServerPath();
					ftpMove.SourceCtrl = this.lsv_Server;

					if(ftpMove.MoveItem())
					{
						SyncTreeNodeCache syncNodeCache = new SyncTreeNodeCache();
						syncNodeCache.SyncNodeCache(m_ftpSession.MainFtpSession.Server,
							this.Tree_Server, movePath);
                        
						this._RefreshServerDirectoryInfo(true);
					}
				}
				else
				{
					MessageBox.Show(m_Resource.GetString("MSG_NOTFOUND_FOLDER"),
						this.m_Resource.GetString("APP_TITLE"),
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,this.m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(frm_FTPMain),ex.Message);
			}        
		}

		/// <summary>
		/// The layout is docked again only when m_envConfig.UiLayout differs from the layout stored
		/// in Panel_LocalTree.Tag. A positive KeepConnectionTime is taken as seconds for the
		/// keep-alive timer, so 30 gives 30000 ms. A zero or negative value leaves the timer as it
		/// was, including running.
		/// </summary>
		private void _ShowEnviroment()
		{
			frm_Envirment enviroment = new frm_Envirment();
			if(enviroment.ShowDialog() == DialogResult.OK)
			{
				if(this.m_envConfig.UiLayout != (FTPUILAYOUT)this.Panel_LocalTree.Tag)
				{
					_SetDock(m_envConfig.UiLayout);
				}

				if(this.m_envConfig.KeepConnectionTime > 0)
				{
					timer_connectionKeep.Interval = (1000*m_envConfig.KeepConnectionTime);
					if(!timer_connectionKeep.Enabled)
					{
						timer_connectionKeep.Enabled = true;
					}
				}
			}
		}

		private void _ShowAbout()
		{
             frm_about about = new frm_about();
			 about.ShowDialog();
		}

		/// <summary>
		/// Returns the entered value, or "" when the dialog is not confirmed with OK.
		/// </summary>
		private string _PopupInputPassword()
		{
			frm_CommonInput inputNewPassword = new frm_CommonInput();
			inputNewPassword.SetTitle(this.m_Resource.GetString("MSG_INPUT_USERPASS"),
				EDITBOXTYPE.PASSWORD_EDIT);
			if(inputNewPassword.ShowDialog() == DialogResult.OK)		
			{
				return inputNewPassword.GetInputValue();
			}

			return "";
		}

		/// <summary>
		/// Returns true when no thumbnail work is pending, or after the user agrees to stop it. In
		/// that case the close dialog runs, the server thumbnail thread is terminated, and status
		/// panel 3's progress bar is reset and hidden. Returns false when the user declines or any
		/// step throws.
		/// </summary>
		private bool _AssertThumbNail()
		{
			try
			{
				frm_ConnectionClose thumBClose = new frm_ConnectionClose();
				thumBClose.CloseMode = CLOSEMODE.THUMBNAIL_CLOSE;
				thumBClose.ThumbNailQueue = this.m_ftpThumbTable;
				if(thumBClose.NotExistsThumbNailWork())
				{
					return true;
				}

				DialogResult result = MessageBox.Show(m_Resource.GetString("MSG_WORK_THUMBAIL"),
					this.m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(result == DialogResult.No)
				{
					return false;
				}

				thumBClose.ShowDialog();
				this.Refresh();
				System.Windows.Forms.Application.DoEvents();
				m_thumNailThread.TerminateSeverThumbNailThread();
				if(this.StatusBar_Main.Panels[3].Visible)
				{
					this.StatusBar_Main.Panels[3].ProgressBarInfo.Value = 0;
					this.StatusBar_Main.Panels[3].Visible = false;
				}
				

				Thread.Sleep(100);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// The shared log is reset in finally, so it is emptied on every call, including when it
		/// was already empty or the dialog threw.
		/// </summary>
		private void _ShowTransferError()
		{
			FTPTransferLog transferLog = FTPTransferLog.Instance;
			ArrayList errorList = transferLog.LogList;

			try
			{
				if(errorList.Count == 0)
				{
					return;
				}
				
				frm_FtpWorkError errorInfo = new frm_FtpWorkError();
				errorInfo.ErrorList = errorList;
				errorInfo.ShowDialog();
				
			}
			catch{}
			finally{transferLog.LogReset();}			  
		  
		}

		/// <summary>
		/// Centres pan_Wait on the form, so an 800-wide form and a 200-wide panel give Left = 300.
		/// Update() paints the panel at once, so it shows even if the UI thread stays busy
		/// afterwards.
		/// </summary>
		private void _ShowWait()
		{
			try
			{
				pan_Wait.BringToFront();
				pan_Wait.Left = (this.Width - pan_Wait.Width)/2;
				pan_Wait.Top = (this.Height - pan_Wait.Height)/2;
				pan_Wait.Visible = true;				
				pan_Wait.Update();
			}
			catch{}
		}
     }
}
