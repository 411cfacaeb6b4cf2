/*
 * Runs the main form's background work and its pane, tree, list-view and toolbar events for a
 * window with a local pane and a server pane. Thumbnail workers start on their own threads but do
 * their list-view work inside Invoke, so it runs on the UI thread. Session creation, queue
 * cancelling and progress updates run on worker threads against the shared queue table
 * m_ftpQueueTable and the session holder m_ftpSession. The ThreadMessage_ and ThreadFinished_
 * methods react when queued work ends: they clean up once the queue table is empty, or give a
 * session its work row or close it. The remaining handlers move the selection between folders,
 * refuse server-tree moves while the main session can't take a command, and keep menu check states
 * and sort order in step with clicks.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Resources;


using Dart.PowerTCP.Ftp;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using FTP_API;
using UI_API;
using USER_API;


namespace PrireMex
{
	/// <summary>
	/// Main Form for PrireMex
	/// </summary>
	public partial class frm_FTPMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Enables the close-connection toolbar button exactly when ftpConnection is true; the null
		/// check skips the update when the tool lookup yields nothing.
		/// </summary>
		private void _SetConnectionToolbarSet( bool ftpConnection )
		{
			ButtonTool StatusButton = (ButtonTool)ToolbarsManager_Main.Tools["BUTTONTOOL_FTPCLOSE"];
			if( StatusButton != null )
			{
				StatusButton.SharedProps.Enabled = ftpConnection;
			}
		}
		/// <summary>
		/// OLD FTP LOG 파일을 삭제 합니다.
		/// </summary>
		private void _SetClearOldLog()
		{
			// Deletion runs on a new thread held only in a local variable, so nothing later waits
			// for it or stops it.
			Thread notifyThread = new Thread( new ThreadStart( this.WorkerThread_OldLogFileDelete ));
			notifyThread.Start();
		}


		/// <summary>
		/// Reads StartPath from the saved app config, falls back to the documents path when it is
		/// an empty string, and selects it in the local tree only if the directory exists; any
		/// exception is swallowed and the tree selection is left as it was.
		/// </summary>
		private void _SetStartDir()
		{
			try
			{
				
				AppConfig appConfig = new AppConfig();
				appConfig.LoadAppConfig();
				string StartPath = appConfig.StartPath;
				if( StartPath == "" ) StartPath = m_localTreeBrowser.MyDocumentPath();

				if( Directory.Exists( StartPath ) == true )
				{
					m_localTreeBrowser.SelectPath( StartPath );

				}
			}
			catch
			{

			}
		}
	
		/// <summary>
		/// Invoke blocks this worker until the UI thread has run the delegate, so lsv_Server is
		/// only touched on the UI thread; data must be a FileEventArgs, or the cast throws inside
		/// the delegate and Invoke rethrows it on this worker.
		/// </summary>
		private void WorkerThread_ThumbnailUpdate( object data )
		{
			this.Invoke( (MethodInvoker) delegate{

				FileEventArgs e = (FileEventArgs) data;
				ThumbNaileCompletedManager thumNailComplete = new ThumbNaileCompletedManager();

				
				thumNailComplete.LocalFile = e.File.LocalFileName;
				thumNailComplete.ServerFile = e.File.RemoteFileName;
				thumNailComplete.MainForm = this;
				thumNailComplete.ThumbNailImageCompletedDownLoad( this.lsv_Server );	
			});
	
		}


		/// <summary>
		/// The whole load for lsv_Local runs inside Invoke on the UI thread; this thread only
		/// waits, and Tree_Local_BeforeSelect polls its liveness through m_thumNailThread.
		/// </summary>
		private void WorkerThread_LocalThumbnailUpdate()
		{
		
			this.Invoke( (MethodInvoker) delegate{

				LocalThumbNailImageList localThumbNail = new LocalThumbNailImageList();
				localThumbNail.LoadThumbNailImage( this.lsv_Local, this.GetLocalPath() );
			});
		}

		/// <summary>
		/// data must be the ArrayList of server view entries; the loader gets the form through
		/// MainForm before LoadThumbNailImage fills lsv_Server.
		/// </summary>
		private void WorkerThread_ServerThumbnailUpdate( object data )
		{

			this.Invoke( (MethodInvoker) delegate{

				ArrayList serverViewArrayList = (ArrayList)data;
				ServerThumbNailImageList serverThumbNail = new ServerThumbNailImageList();
				serverThumbNail.MainForm = this;
				serverThumbNail.LoadThumbNailImage(this.lsv_Server,  serverViewArrayList );
			});
		}


		/// <summary>
		/// 개별 FTP 세션을 맺기 위해서 별도로 쓰레드(WorkerThread_CreateWorkSession)에위임 합니다
		/// </summary>
		/// <param name="ftpModel"></param>
		private void _CreateWorkSession( FtpTransferModel ftpModel  )
		{
			// The thread is kept in m_CreateWorkSessionThread, so each call replaces the reference
			// to the previous one, which may still be running.
			m_CreateWorkSessionThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.WorkerThread_CreateWorkSession));
			m_CreateWorkSessionThread.Start( ftpModel );
			
		}


		private void WorkerThread_CreateWorkSession( object data )
		{
			// Each worker waits on the shared static event and then resets it, so a following
			// worker blocks here until the event is set again; this is the gate that lets session
			// workers enter the queue in turn.
			FTPSessionWorkQueue.m_threadEvent.WaitOne();
			FTPSessionWorkQueue.m_threadEvent.Reset();

			FtpTransferModel ftpModel = (FtpTransferModel)data;
			string logMsg = "FTP 세션아이디[" + ftpModel.SessionId + "]가 FTPSessionWorkQueue 쓰레드 진입을 시도 합니다";
			AppEventLog.WriteLog( LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), logMsg );
	
			// The queue gets the form, the transfer model and the status image list before
			// Execute, and Execute runs on this worker thread.
			FTPSessionWorkQueue wrokQueue = new FTPSessionWorkQueue( this );
			wrokQueue.FtpModel = ftpModel;
			wrokQueue.StatusImage = this.imageList_QueueWork;
			wrokQueue.Execute();
		}

		/// <summary>
		///  작업 큐가 모두 끝나면 전송 목록과 재전송 기록을 정리하고 리스트뷰를 새로 고칩니다.
		/// </summary>
		private void ThreadMessage_WorkSessionComplete( )
		{
			// Does nothing while any row remains in m_ftpQueueTable; once the table is empty it
			// clears the transfer list, retransfer log and completed list, refreshes the list
			// view, and only then shows transfer errors. The lock on Rows.SyncRoot keeps the
			// emptiness check and the cleanup together against any other code locking that object.
			// Exceptions are logged, not shown.
			try
			{
				lock(m_ftpQueueTable.Rows.SyncRoot)
				{

					if( m_ftpQueueTable.Rows.Count == 0 )
					{

						// Items left in the transfer list (cancelled ones) are cleared.
						if( lsv_transfer.Items.Count != 0 )
						{
							lsv_transfer.Items.Clear();
						}


						// Both singletons are emptied so the next batch of transfers starts with
						// no retransfer entries and no completed entries.
						FTPRetransferManager manager = FTPRetransferManager.Instance;
						manager.RemoveAllTransferLog();


						FTPCompletedList ftpCompletedList = FTPCompletedList.Instance;
						ftpCompletedList.Reset();


						_RefreshListView();


						// Errors are shown last, after the list view already reflects the finished
						// queue.
						_ShowTransferError();
					}

				}
	
			}
			catch( Exception  ex)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message );
			}
		}


		private void ThreadMessage_ThumbNailSessionComplete(  )
		{
			try
			{
				// The thumbnail table is cleared under its row lock; progress panel 3 is reset and
				// hidden only when the server thumbnail thread has also ended, so a still-running
				// thread keeps its progress bar.
				lock(m_ftpThumbTable.Rows.SyncRoot)
				{
					 AppEventLog.WriteLog( LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), "THUMBNAIL DOWNLOAD COMPLETE" );
					m_ftpThumbTable.Rows.Clear();
				}

				if( m_thumNailThread.ServerThumbNailIsAlive() == false )
				{
					this.StatusBar_Main.Panels[3].ProgressBarInfo.Value = 0;
					this.StatusBar_Main.Panels[3].Visible = false;
				}
	
			}
			catch( Exception  ex)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message );
			}
		}

		

		/// <summary>
		/// With isProgress true, panel 3 advances by one, but when the new value would equal
		/// Maximum the bar is reset to 0 and hidden instead. For example, with Maximum 5, a value
		/// of 3 becomes 4, while a value of 4 gives cur 5, which resets and hides the bar. With
		/// isProgress false the bar is reset and hidden at once.
		/// </summary>
		private void ThreadMessage_ThumbNailProgressUpdate( bool isProgress )
		{
			try
			{

	
				if( isProgress == true )
				{
					int cur = this.StatusBar_Main.Panels[3].ProgressBarInfo.Value;
					cur = cur + 1;


					if( cur ==  this.StatusBar_Main.Panels[3].ProgressBarInfo.Maximum )
					{
						this.StatusBar_Main.Panels[3].ProgressBarInfo.Value =0;
						this.StatusBar_Main.Panels[3].Visible = false;
						StatusBar_Main.Refresh();

					}
					else
					{
			
						this.StatusBar_Main.Panels[3].ProgressBarInfo.Value = cur;
					}
	
				}
				else
				{
					this.StatusBar_Main.Panels[3].ProgressBarInfo.Value =0;
					this.StatusBar_Main.Panels[3].Visible = false;

				}
			}
			catch( Exception  ex)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message );
			}
		}
		/// <summary>
		/// data is a boxed int: 0 cancels the selected queue entries and any other value cancels
		/// the whole queue; a non-int throws at the cast and is logged like any cancel failure.
		/// </summary>
		private void WorkerThread_TransferQueueAborting( object data )
		{
			try
			{
				FtpQueueCancel queueCancel = new FtpQueueCancel();
				queueCancel.QueueTable = this.m_ftpQueueTable;


				int id = (int)data;
				if( id == 0 )
				{
					queueCancel.CancelSelectedQueue();
				}
				else
				{
					
					queueCancel.CancelAllQueue();
				}
			}
			catch( Exception err )
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), "WorkerThread_TransferQueueAborting:" +  err.Message);
			}
		}

		/// <summary>
		/// 파일 이동시에 통신되는 이벤트를 수신 합니다.
		/// </summary>
		/// <param name="data"></param>
		private void WorkerThread_FileTransferUpdate( object data)
		{

           // data must be an FtpProgressEventParameter; the updater is given the shared queue
           // table and session holder and applies the progress state on whatever thread calls this
           // method.
           FtpProgressEventParameter eventParameter  = (FtpProgressEventParameter)data;

		   FileTransferUpdate transfer = new FileTransferUpdate();
		   transfer.EventParameter = eventParameter;
		   transfer.QueueTable = m_ftpQueueTable;
		   transfer.FtpSession = m_ftpSession;
		   transfer.UpdateProgressState();
		}


	
		/// <summary>
		///  오래된 로그 파일 삭제
		/// </summary>
		private void WorkerThread_OldLogFileDelete()
		{
			
			DeleteLogFile deleteOldLog = new DeleteLogFile();
			deleteOldLog.RemoveEventLogFile();
		}


		
		/// <summary>
		/// A null workRow means the session got no queued work. For the main session (ftpSessionId
		/// equal to MainFtpSession.Account) this only logs and keeps the connection; any other
		/// session is closed. A non-null row starts that session's transfer.
		/// </summary>
		private void ThreadFinished_CreateWorkSession( string ftpSessionId, DataRow workRow )
		{
			if( workRow == null )
			{

				if( ftpSessionId == m_ftpSession.MainFtpSession.Account )
				{

					AppEventLog.WriteLog( LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), "SINGLEMODE - FTP 메인세션에 배정받은 작업큐가 없습니다");
					return;
				}

				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), "FTP 세션아이디[" + ( ftpSessionId ) + "]가 배정받은 작업큐가 없어 연결을 중단 합니다" );
				this.m_ftpSession.CloseSession( ftpSessionId );
			}
			else
			{
				this._StartMultiTransfer( ftpSessionId, workRow);
			}
		}


		/// <summary>
		/// A missing server-list selection is raised as an exception carrying the resource message,
		/// so it and any download failure reach the user through the same warning box; the download
		/// goes to the current local path.
		/// </summary>
		private void _DownLoadFromListView()
		{
			try
			{
				
				if( CheckSelectedItem.IsSelectedBasicListView( this.lsv_Server) == false )
				{
                    throw new Exception( m_Resource.GetString( "MSG_NO_SELECT" ) );
				}

				this._ExecuteDownLoad(false, this.GetLocalPath());
			}
			catch( Exception eX)
			{
				MessageBox.Show( eX.Message, m_Resource.GetString( "APP_TITLE" ),  MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}



		private void Tree_Local_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			this._ShowFileInfo();
		}

		private void Tree_Local_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
		

			// If a local thumbnail thread is running, it is told to stop and this handler spins
			// until it is no longer alive, so the old loader is gone before the new folder fills
			// lsv_Local.
			if( this.m_thumNailThread.LocalThumbNailIsAlive() == true )
			{
				this.m_thumNailThread.TerminateLocalThumbNailThread();
				do{
					}while( this.m_thumNailThread.LocalThumbNailIsAlive() == true );
			}
		}

		/// <summary>
		/// Checks that the main session can take a command before checking the selection, so the
		/// no-connection message takes precedence; the upload target is the current server path.
		/// </summary>
		private void _UploadFromListView()
		{
			try
			{

				if( this.m_ftpSession.MainFtpCanCommand() == false )
				{
					throw new Exception( m_Resource.GetString( "MSG_NO_FTP" ) ); 
				}

				if( CheckSelectedItem.IsSelectedBasicListView( this.lsv_Local) == false )
				{
					throw new Exception( m_Resource.GetString( "MSG_NO_SELECT" ) );
				}

				this._ExecuteUpload( false, this.GetServerPath());

			}
			catch( Exception eX)
			{
				MessageBox.Show( eX.Message, m_Resource.GetString( "APP_TITLE" ),  MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}



		#region ======== ListView Control Event Handler ========

		private void BasicListViewLocal_ItemDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{           
			// Hit-tests the double-click point and returns on empty space; the item type stored in
			// the COL_TYPE subitem's Tag picks the action. UP_ITEM goes to the parent node,
			// FOLDER_ITEM selects the child tree node with the same text, and FILE_ITEM opens the
			// local path joined with a backslash, e.g. C:\Img and a.jpg give C:\Img\a.jpg.
			ListViewHitTestInfo InfoItemHit = this.lsv_Local.HitTest(e.X, e.Y);
			if ( InfoItemHit.Item == null) return;

			ListViewConst.ListViewItemType itemType = (ListViewConst.ListViewItemType)InfoItemHit.Item.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag;

			if( itemType ==  ListViewConst.ListViewItemType.UP_ITEM )
			{
				this._MoveParentNode();
			}
			else if( itemType ==  ListViewConst.ListViewItemType.FOLDER_ITEM )
			{

				string folderDisplayName = InfoItemHit.Item.Text;
				this._MoveChildNode( folderDisplayName );
			}
			else if( itemType ==  ListViewConst.ListViewItemType.FILE_ITEM )
			{
		    
				string fileName = InfoItemHit.Item.Text ;
				RunApplication runCommand = new RunApplication();
				runCommand.LocalImageView( GetLocalPath()+ "\\" + fileName );

			}
		}


		/// <summary>
		/// Same dispatch as the local list, using the server header's COL_TYPE index; a file passes
		/// the server path and name separately to ServerImageView.
		/// </summary>
		private void BasicListViewServer_ItemDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{           
			ListViewHitTestInfo InfoItemHit = this.lsv_Server.HitTest(e.X, e.Y);
			if ( InfoItemHit.Item == null) return;

			ListViewConst.ListViewItemType itemType = (ListViewConst.ListViewItemType)InfoItemHit.Item.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Tag;
			if( itemType ==  ListViewConst.ListViewItemType.UP_ITEM )
			{
				this._MoveFtpParentNode();
			}
			else if( itemType ==  ListViewConst.ListViewItemType.FOLDER_ITEM )
			{

				string folderDisplayName = InfoItemHit.Item.Text;
				this._MoveFtpChildNode(folderDisplayName );
			}
			else if( itemType ==  ListViewConst.ListViewItemType.FILE_ITEM )
			{
				RunApplication runCommand = new RunApplication();
				runCommand.ServerImageView( this.GetServerPath(), InfoItemHit.Item.Text );
			}
		}

		

		#endregion ======== ListView Control Event Handler ========

		#region ======== Delegate Function for Tree Control ========

		private void Tree_Server_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			this._ShowServerFileInfo();
		}

		/// <summary>
		/// Cancels the selection change when there is no new node, when the main session is busy,
		/// or when CheckPath rejects the path, in which case the move error goes to the FTP log.
		/// Double slashes are collapsed first, e.g. "//pub" becomes "/pub".
		/// </summary>
		private void Tree_Server_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{

			if( e.NewSelections.Count == 0 )
			{
				e.Cancel = true;
				return;
			}

			if( this.m_ftpSession.MainFtpCanCommand() ==  false )
			{
				MessageBox.Show( this.m_Resource.GetString( "MSG_MAIN_SESSION_BUSY" ),
								this.m_Resource.GetString( "APP_TITLE" ),  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
				e.Cancel = true;
				return;
			}
             

			FTPUserCommand ftpCommand = new FTPUserCommand();
			string ftpServerPath = e.NewSelections[0].FullPath.Replace( "//", "/" );
			if( ftpCommand.CheckPath( ftpServerPath  ) == false )
			{

				this.WriteFtpLog( m_Resource.GetString( "MSG_MOVE_ERROR" ) );
				e.Cancel = true;
				return;
			}

            //현재 리스트뷰가 썸네일일경우 썸네일 쓰레드가 종료되고 메인세션의 커맨드가 종료될때 까지 기다림

            UI_API.ImageListManager imageManager = UI_API.ImageListManager.Instance;
            // In thumbnail view the thumbnail thread must end first (_AssertThumbNail returning
            // false cancels); busy status is then checked again in both views, because the main
            // session's state may have changed since the first check.
            if (imageManager.IsServerListViewThumbNail(this.lsv_Server))
            {
                bool isThumThreadEnd = this._AssertThumbNail();
                if (isThumThreadEnd == false)
                {
                    e.Cancel = true;
                    return;
                }

                if (this.m_ftpSession.MainFtpCanCommand() == false)
                {
                    MessageBox.Show(this.m_Resource.GetString("MSG_MAIN_SESSION_BUSY"),
                                    this.m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                //일반보기 일떈
                if (this.m_ftpSession.MainFtpCanCommand() == false)
                {
                    MessageBox.Show(this.m_Resource.GetString("MSG_MAIN_SESSION_BUSY"),
                                    this.m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    e.Cancel = true;
                    return;
                }
            }

		}

		#endregion ======== Delegate Function Tree Control ========

		private void Grid_FtpQue_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

		}

		#region ======== Toolbar Item Menu Event of Delegate ========

		/// <summary>
		/// Cycles the server view-style popup: it finds the first checked state button and checks
		/// the one after it, wrapping from the last to the first. With 4 tools, item 3 checked
		/// gives nextItem 0 and item 1 gives 2; when none is checked nothing changes. Cast failures
		/// are logged.
		/// </summary>
		private void DropDownButton_ServerView_Click(object sender, EventArgs e)
		{
			try
			{
				PopupMenuTool popUpItem = (PopupMenuTool)this.ToolbarsManager_Main.Tools["PopupServerViewStyle"];

				int nextItem = -1;
				for( int i = 0; i < popUpItem.Tools.Count ; i++ )
				{
					StateButtonTool menuItem = (StateButtonTool)popUpItem.Tools[i];
					if(  menuItem.Checked == true )
					{
						nextItem = (i==(popUpItem.Tools.Count-1)) ? 0 : i+1;
						menuItem = (StateButtonTool)popUpItem.Tools[nextItem];
						menuItem.Checked = true;
						break;
					}
				}
			}
			catch( Exception eX)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}
		}

		/// <summary>
		/// Same wrap-around cycling as the server button, over the local popup's tools.
		/// </summary>
		private void DropDownButton_LocalView_Click(object sender, EventArgs e)
		{
			try
			{
				// This reads the local view-style popup, so clicking this button cycles the
				// local menu.
				PopupMenuTool popUpItem = (PopupMenuTool)this.ToolbarsManager_Main.Tools["PopupLocalViewStyle"];

				int nextItem = -1;
				for( int i = 0; i < popUpItem.Tools.Count ; i++ )
				{
					StateButtonTool menuItem = (StateButtonTool)popUpItem.Tools[i];
					if(  menuItem.Checked == true )
					{
						nextItem = (i==(popUpItem.Tools.Count-1)) ? 0 : i+1;
						menuItem = (StateButtonTool)popUpItem.Tools[nextItem];
						menuItem.Checked = true;
						break;
					}
				}
			}
			catch( Exception eX)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}

		}

		/// <summary>
		/// Each tick sends an FTP NOOP command through a fresh FTPUserCommand.
		/// </summary>
		private void timer_connectionKeep_Tick(object sender, System.EventArgs e)
		{
			FTPUserCommand ftpCmd = new FTPUserCommand();
			ftpCmd.SendMessageNOOP();
		}


		/// <summary>
		/// Disposes the frm_about form if it is still open and runs DoEvents so pending messages
		/// are handled before the site manager opens, which happens only when FirstShowSiteMap is
		/// set; any exception is ignored.
		/// </summary>
		private void _MainFormShown(object sender, System.EventArgs e)
		{

			try
			{
				SUB_FORM.frm_about openForm = (SUB_FORM.frm_about)Application.OpenForms["frm_about"];
				if( openForm != null ) openForm.Dispose();
				
				Application.DoEvents();
				if( m_envConfig.FirstShowSiteMap == true )
				{
					this._OpenSiteManager();
				}
				
			}
			catch{}
				
		}


		/// <summary>
		/// Maps the configured transfer mode to its state-button key and checks that button; if the
		/// mode matches none of the three, itemName stays empty and the null check guards the
		/// lookup result.
		/// </summary>
		private void _FileTransferMenuDropDown( object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e )
		{
			EnvironmentConfig environmentConfig = this.m_envConfig;

			string itemName = string.Empty;
			if( environmentConfig.FtpTransMode == FTPTRANSFERMODE.FTP_ASCII_MODE )
			{
				itemName = "TOOLBUTTON_ASCII_MODE";
			}
			else if( environmentConfig.FtpTransMode == FTPTRANSFERMODE.FTP_BINARY_MODE )
			{
				itemName = "TOOLBUTTON_BINARY_MODE";
			}
			else if( environmentConfig.FtpTransMode == FTPTRANSFERMODE.FTP_AUTO_MODE )
			{
				itemName = "TOOLBUTTON_AUTO_MODE";
			}
			
			StateButtonTool stateItem = (StateButtonTool)this.ToolbarsManager_Main.Tools[itemName];
			if( stateItem != null )
			{
				stateItem.Checked = true;
			}
			
		}

		/// <summary>
		/// The popup's Tag holds the name of the control it belongs to; a match against the four
		/// panes sets SourceControl, while ControlName and the local path are always passed before
		/// SetMenuItems builds the items.
		/// </summary>
		private void _BeforeCommonPopupMenuDropDown( object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			PopupMenuTool popUpItem = (PopupMenuTool)sender;
			PopupSetManager popupManager = new PopupSetManager();
			popupManager.MainToolBar = this.ToolbarsManager_Main;


			string controlName = popUpItem.Tag.ToString();

			if( controlName == this.Tree_Local.Name )
			{
				popupManager.SourceControl = this.Tree_Local;
			}
			else if( controlName == this.Tree_Server.Name )
			{
				popupManager.SourceControl = this.Tree_Server;
			}
			else if( controlName == this.lsv_Local.Name )
			{
				popupManager.SourceControl = this.lsv_Local;
			}
			else if( controlName == this.lsv_Server.Name )
			{
				popupManager.SourceControl = this.lsv_Server;
			}


			popupManager.ControlName = controlName;
			popupManager.LocalPath = this.GetLocalPath();
			popupManager.SetMenuItems();
		}

		/// <summary>
		/// With an empty queue table every cancel item is disabled; otherwise all are enabled and
		/// then the cancel-selected item is disabled again if no transfer-list item is selected.
		/// </summary>
		private void _BeforeTransferCancelPopupMenuDropDown( object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			PopupSetManager popupManager = new PopupSetManager();
			FtpQueueCancel queueCancel = new FtpQueueCancel();
			queueCancel.QueueTable = m_ftpQueueTable;
			PopupMenuTool menuTool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_TRANSFER_CANCEL"];
			if( m_ftpQueueTable.Rows.Count == 0 )
			{
				popupManager.AllEnalbeMenuItem( menuTool, false );
				return;
			}
			else
			{
				popupManager.AllEnalbeMenuItem( menuTool, true );

				if( lsv_transfer.SelectedItems.Count == 0 )
				{

					ButtonTool selectCancel = (ButtonTool)menuTool.Tools[POPUPFTPQUEUE.TOOLBUTTON_TRANSFER_CANCEL.ToString()];
					selectCancel.SharedProps.Enabled =false;
				}
			}
		}

		private void Grid_FtpQue_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{

		}


		/// <summary>
		/// A right-click anywhere on the grid opens the transfer-cancel popup.
		/// </summary>
		public void _GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button  == MouseButtons.Right )
			{
				this.ToolbarsManager_Main.ShowPopup("POPUPTOOL_TRANSFER_CANCEL");
			}

		}


		/// <summary>
		/// The right-click is passed to m_dragDropEvent for lsv_transfer before the cancel popup
		/// opens, so that handler sees the mouse-down first.
		/// </summary>
		private void _listViewMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button  == MouseButtons.Right )
			{
				this.m_dragDropEvent.UltraListView_MouseDown( this.lsv_transfer, e );
				this.ToolbarsManager_Main.ShowPopup("POPUPTOOL_TRANSFER_CANCEL");
			}

		}

		#endregion ======== Toolbar Item Menu Event of Delegate ========


		/// <summary>
		/// Cancels every dock-state toggle, so panes keep their docked state.
		/// </summary>
		private void DockManager_Main_BeforeToggleDockState(object sender, Infragistics.Win.UltraWinDock.CancelablePaneEventArgs e)
		{
			e.Cancel = true;
		}
		

		/// <summary>
		/// Clicking the sorted column flips between ascending and descending, and a new column
		/// starts ascending; the new settings take effect when lsv_Local.Sort() runs.
		/// </summary>
		private void lsv_Local_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == this.m_lsvSortforLocal.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (this.m_lsvSortforLocal.Order == SortOrder.Ascending)
				{
					this.m_lsvSortforLocal.Order = SortOrder.Descending;
				}
				else
				{
					this.m_lsvSortforLocal.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				this.m_lsvSortforLocal.SortColumn = e.Column;
				this.m_lsvSortforLocal.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lsv_Local.Sort();
		}

		private void lsv_Server_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{


			// Only columns 0 to 3 sort; a click on column 4 or later returns without changing the
			// sort state.
			if( e.Column >3 ) return;

			if ( e.Column == this.m_lsvSortforServer.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (this.m_lsvSortforServer.Order == SortOrder.Ascending)
				{
					this.m_lsvSortforServer.Order = SortOrder.Descending;
				}
				else
				{
					this.m_lsvSortforServer.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				this.m_lsvSortforServer.SortColumn = e.Column;
				this.m_lsvSortforServer.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lsv_Server.Sort();
		}

		/// <summary>
		/// The parent-folder row is deselected as soon as it is selected, so selection-based
		/// actions don't pick it up; errors such as an unexpected Tag are swallowed.
		/// </summary>
		private void lsv_Local_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			try
			{
				int subIndex = (int)ListViewConst.LocalListViewHeader.COL_TYPE;
				if( (ListViewConst.ListViewItemType)e.Item.SubItems[subIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM )
				{
					e.Item.Selected = false;
				}
			}
			catch{}
		}

		/// <summary>
		/// Same parent-row deselection as the local list, using the server header's COL_TYPE index.
		/// </summary>
		private void lsv_Server_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			try
			{
				int subIndex = (int)ListViewConst.FtpListViewHeader.COL_TYPE;
				if( (ListViewConst.ListViewItemType)e.Item.SubItems[subIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM )
				{
					e.Item.Selected = false;
				}
			}
			catch{}
		}

		/// <summary>
		/// Shrinks the client height by one pixel and restores it, so the form is resized twice
		/// after a pane button click; e.g. 800x600 goes to 800x599 and back to 800x600, with the
		/// width kept.
		/// </summary>
		private void DockManager_Main_AfterPaneButtonClick(object sender, Infragistics.Win.UltraWinDock.PaneButtonEventArgs e)
		{
			try
			{

				System.Drawing.Size clientSize;
				clientSize = this.ClientSize;

				clientSize = new Size( clientSize.Width, this.ClientSize.Height );
				clientSize.Height = clientSize.Height -1;

				this.ClientSize = clientSize;
				clientSize.Height = clientSize.Height +1;
				this.ClientSize = clientSize;
				
			}
			catch{}
		}

		/// <summary>
		/// An empty local path or a missing directory clears the list and the cached local images.
		/// An existing directory fills the tree, navigation bar and list, moves the navigation bar
		/// to the first selected tree node, and restarts thumbnails when the list is in thumbnail
		/// view. The finally block restores the cursor even after an exception.
		/// </summary>
		private void _ShowFileInfo()
		{

			try
			{
				
				ImageListManager imageManager = ImageListManager.Instance;
				string currentPath = GetLocalPath();
				if( currentPath == "" )
				{
                    this.lsv_Local.Items.Clear();
					imageManager.ClearLocalImage();
					return;
				}

				if( Directory.Exists( currentPath ) == true )
				{
					Cursor.Current = Cursors.WaitCursor;
        
					GetLocalDirectory localDirectory = new GetLocalDirectory();
					localDirectory.SelectedLocalPath = this.GetLocalPath();
					localDirectory.GetLocalFileSystem( this.Tree_Local, this.NavigationBar_Local, this.lsv_Local );

                     
					Cursor.Current = Cursors.Default;
					this.NavigationBar_Local.NavigateTo( this.Tree_Local.SelectedNodes[0].FullPath, true );

					if( imageManager.IsLocalListViewThumbNail( this.lsv_Local ) == true )
					{
						this._SetLocalThumbNailView();
					}
                    
				}
				else
				{
					this.lsv_Local.Items.Clear();
					imageManager.ClearLocalImage();
				}
			}
			catch( Exception ex )
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message );
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns when nothing is selected or the node isn't an explorer directory; a My Computer
		/// node (read from Override.Tag) refreshes its drive list, and any other node is refreshed
		/// and then its contents are reloaded into the list.
		/// </summary>
		private void _RefreshLocalDirectoryInfo()
		{


			try
			{
				if( this.Tree_Local.SelectedNodes.Count == 0 ) return;
				Infragistics.Win.UltraWinTree.UltraTreeNode itemNode =  this.Tree_Local.SelectedNodes[0];

				if( m_localTreeBrowser.IsExplolerDirectory( itemNode ) == false )
				{
					return;
				}


				if( (UI_API.DriveType)itemNode.Override.Tag == UI_API.DriveType.MyComputer )
				{
					this._RefreshMyComputerItem();
				}
				else
				{
					m_localTreeBrowser.RefreshTreeNode( itemNode );
					this._ShowFileInfo();
				}

			}
			catch( Exception eX )
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}
		}

		private void _RefreshMyComputerItem()
		{
			m_localTreeBrowser.RefreshMyComputerNode();
		}

		/// <summary>
		/// Selects the parent of the current tree node; at a root node, which has no parent,
		/// nothing changes.
		/// </summary>
		private void _MoveParentNode()
		{
			try
			{
				if( this.Tree_Local.SelectedNodes.Count == 0 ) return;
				Infragistics.Win.UltraWinTree.UltraTreeNode currNode = this.Tree_Local.SelectedNodes[0];
				Infragistics.Win.UltraWinTree.UltraTreeNode parentItem = currNode.Parent;
				if( parentItem != null )
				{
					parentItem.Selected = true;
				}
			}
			catch( Exception eX)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}
		}


		/// <summary>
		/// The current node is expanded before the search so its child nodes are present; the first
		/// child whose text equals folderDisplayName is selected, and with no match the selection
		/// stays.
		/// </summary>
		private void _MoveChildNode( string folderDisplayName )
		{
			try
			{
				if( this.Tree_Local.SelectedNodes.Count == 0 ) return;
				Infragistics.Win.UltraWinTree.UltraTreeNode currNode = this.Tree_Local.SelectedNodes[0];
				currNode.Expanded = true;
				foreach ( Infragistics.Win.UltraWinTree.UltraTreeNode item in currNode.Nodes )
				{
					if( item.Text == folderDisplayName )
					{
						item.Selected = true;
						break;
					}
				}
			}
			catch( Exception eX)
			{
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}
		}


		/// <summary>
		/// Wraps thread start-up so a failure is logged instead of escaping to the caller.
		/// </summary>
		private void _SetLocalThumbNailView()
		{

			try
			{
		
				this._SetLocalThumbNailViewThread();


			}
			catch( Exception eX)
			{
		
				AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), eX.Message );
			}
		}


		private void _SetLocalThumbNailViewThread()
		{
			// The thread is stored on m_thumNailThread so LocalThumbNailIsAlive and
			// TerminateLocalThumbNailThread can reach it later.
			this.m_thumNailThread.LocalThumbnailThread = new System.Threading.Thread( new System.Threading.ThreadStart( this.WorkerThread_LocalThumbnailUpdate ));
			this.m_thumNailThread.LocalThumbnailThread.Name = "ThumbNail Thread Local";
			this.m_thumNailThread.LocalThumbnailThread.Start();			
		}


		private void _ChangeNaviBar(object sender,Infragistics.Win.Misc. UltraWinNavigationBar.SelectedLocationChangedEventArgs e)
		{
			
			// Each navigation location carries its tree node in Tag; selecting that node keeps the
			// tree in step with the bar, and a Tag of another type is ignored.
			Infragistics.Win.UltraWinTree.UltraTreeNode navItemTree =  e.SelectedLocation.Tag as Infragistics.Win.UltraWinTree.UltraTreeNode;
			if( navItemTree != null ) navItemTree.Selected = true;
		}

		/// <summary>
		/// "/" maps to the first server root node and any other history entry is looked up by node
		/// key; the node is selected only if it is found and not already selected, so the current
		/// folder isn't selected again.
		/// </summary>
		private void _ChangeFtpHistory( object sender, EventArgs e )
		{
			string serverPath = this.cbo_FtpHistory.Text;
			this.Tree_Server.Focus();
			
			Infragistics.Win.UltraWinTree.UltraTreeNode ftpNode = (serverPath == "/") ? this.Tree_Server.Nodes[0]  : this.Tree_Server.GetNodeByKey( serverPath );

			if( ftpNode != null && ftpNode.Selected == false )
			{
				ftpNode.Selected = true;
			}

	
		}
	}
}
