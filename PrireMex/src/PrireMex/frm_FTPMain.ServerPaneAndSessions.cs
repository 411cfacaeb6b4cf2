using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;


using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;

using Dart.PowerTCP.Ftp;

using USER_API;
using FTP_API;
using UI_API;


namespace PrireMex
{
    /// <summary>
    /// FTP Main 폼
    /// </summary>
    public partial class frm_FTPMain : Form
    {
        /// <summary>
        /// 로컬 파일시스템 삭제 (폴더 또는 전체)
        /// </summary>
        private void _DeleteLocalFileSyetem(bool folderAll)
        {
            try
            {
                // Deleting while the local thumbnail thread still reads files in the folder is
                // refused; the dialog only informs, so its Yes/No answer is ignored.
                if (m_thumNailThread.LocalThumbNailIsAlive())
                {
                    MessageBox.Show(m_Resource.GetString("MSG_LOCALTHUMBNAIL_THREAD_ALIVE"), m_Resource.GetString("APP_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    return ;
                }
                //삭제 확인
                if (MessageBox.Show(m_Resource.GetString("MSG_CONFIRM_DELETE"), m_Resource.GetString("APP_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                //로컬 파일시스템 객체
                LocalFileSystemManager localFileMgr = new LocalFileSystemManager();


                //폴더만 삭제 요청일 경우
                if (folderAll == false)
                {
                    //폴더 삭제(비었을경우에만)
                    localFileMgr.RemoveFolder(this.lsv_Local, this.GetLocalPath());
                }
                else
                {
                    //선택된 노드를 얻어옴
                    UltraTreeNode selectedNode = Tree_Local.SelectedNodes[0];

                    //부모 노드 참조
                    UltraTreeNode parentNode = selectedNode.Parent;

                    //폴더 또는 파일 삭제(모두)
                    localFileMgr.DeleteLocalFileSystem(this.GetLocalPath());
                    // The navigation location is looked up by the tree node's path before the
                    // node's parent is selected, so it still matches the deleted folder.
                    UltraNavigationBarLocation findLocation = this.NavigationBar_Local.FromFullPath(selectedNode.FullPath);
                    if (findLocation != null)
                    {
                        // Parent is read before the location is disposed.
                        findLocation.Parent.Locations.Remove(findLocation);
                    }
                    if (findLocation != null)
                    {
                        findLocation.Dispose();
                    }
                    if (parentNode != null)
                    {
                        // Selecting the parent moves the view off the deleted folder before the
                        // refresh below reads the current local path.
                        parentNode.Selected = true;
                    }
                }
                this._RefreshLocalDirectoryInfo();
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 썸네일 이미지 데이터 객체 해제
        /// </summary>
        private bool _ThumbNailFreeRelease()
        {
            try
            {
                ImageListManager listImageMgr = ImageListManager.Instance;

                //서버 리스트 뷰가 썸네일 뷰 인지 검사
                if (listImageMgr.IsServerListViewThumbNail(this.lsv_Server))
                {
                    //다운로드 다이얼로그가 출력 Asssert
                    if (this._AssertThumbNail() == false)
                    {
                        return false;
                    }

                    //쓰레드 종료 요청
                    m_thumNailThread.TerminateSeverThumbNailThread();

                    // Busy-waits on the UI thread until the server thumbnail thread stops; the
                    // form does not repaint or handle input meanwhile, and this loop never ends if
                    // the thread never exits.
                    while (m_thumNailThread.ServerThumbNailIsAlive())
                    {
                        ;
                    }   
                }

                //로컬 리스트 뷰가 썸네일 뷰 인지 검사
                if (listImageMgr.IsLocalListViewThumbNail(this.lsv_Local))
                {
                    //쓰레드 종료 요청
                    m_thumNailThread.TerminateLocalThumbNailThread();

                    // Same busy-wait for the local thumbnail thread; returning true is only
                    // reached after both threads have finished.
                    while (m_thumNailThread.LocalThumbNailIsAlive())
                    {
                        ;
                    }   

                }
                return true;
            }
            catch
            {
                // Any exception reports failure, so a caller cannot tell it apart from a refused
                // assertion.
                return false;
            }
        }
 

        /// <summary>
        /// 서버 파일 정보를 얻어와서 출력
        /// </summary>
        private void _ShowServerFileInfo()
        {
            try
            {
                if (this.Tree_Server.SelectedNodes.Count == 0)
                {
                    return ; 
                }

                //폼 이벤트 프로세스
                Application.DoEvents();

                //선택된 노드를 얻어옴
                UltraTreeNode selectedNode = this.Tree_Server.SelectedNodes[0];

                //경로
                string ftpPath = this.GetServerPath();

                //실행된 대상 이미지 리스트뷰가 썸네일 뷰일 경우
                ImageListManager imageMgr = ImageListManager.Instance;
                // In thumbnail view the image cache is loaded and a temporary cache log written
                // before the list is rebuilt.
                if (imageMgr.IsServerListViewThumbNail(this.lsv_Server))
                {
                    //캐쉬 정보
                    ImageCacheData imageDataObj = new ImageCacheData();

                    //캐쉬정보 로딩
                    imageDataObj.LoadCache();

                    //임시 캐쉬 로그 기록
                    imageDataObj.InsertTempCacheLog();
                }
                
                //FTP 서버 파일목록 출력 비동기 모드
                this._DisplayFtpServerDirectoryList(selectedNode, ftpPath, false) ;

                //FTP 네비게이션 갱신
                this._UpdateFtpNavi();

                // Thumbnail view is checked again after the listing, because the view mode is read
                // from the list view as it stands now.
                if (imageMgr.IsServerListViewThumbNail(this.lsv_Server))
                {
                    //서버 위치일 경우 썸네일 뷰 설정
                    this._SetServerThumbNailView();
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// ftp 서버 디렉터리 정보 요청(비동기 모드)
        /// </summary>
        /// <param name="selectedNode">서버 목록에서 선택된 폴더 노드</param>
        /// <param name="ftpPath">서버 목록에서 선택된 폴더 절대경로</param>
        /// <param name="refreshMode">새로고침 여부</param>
        private void _DisplayFtpServerDirectoryList(UltraTreeNode selectedNode, string ftpPath, bool refreshMode)
        {
            try
            {
                //커서변경
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                try
                {
                    // A plain listing requires a live main session and fails otherwise; a refresh
                    // instead reconnects a dropped session before listing.
                    if (refreshMode == false)
                    {
                        //연결된 FTP세션이 없을 경우
                        if (this.m_ftpSession.MainFtpConnected() == false)
                        {
                            // Thrown inside the inner try, so it only reaches the log and the
                            // cursor is still restored by finally.
                            throw new Exception("연결된 FTP가 없습니다");
                        }
                    }
                    else
                    {
                        //서버 새로고침 실행시 세션 사망확인시 서버재연결
                        if (this.m_ftpSession.MainFtpConnected() == false)
                        {
                            this.m_ftpSession.RefreshConnect();
                        }
                    }

                    //비동기 호출 방식으로 호출
                    new GetServerDirectory()
                    {
                        ConnectedFTP = m_ftpSession.MainFtpSession,
                        FtpFolderTree = this.Tree_Server,
                        FtpListView = this.lsv_Server,
                        FtpPath = ftpPath,
                        SelectedNode = selectedNode,
                        RefreshMode = refreshMode
                    }.GetFtpServerList();
                }
                catch (Exception ecx)
                {
		            //로컬 파일 로그에 기록
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), "DisplayFtpServerDirectoryList:" + ecx.Message);
                }
            }
            finally
            {
                //커서복구
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// 서버목적지 네비 콤보 갱신
        /// </summary>
        private void _UpdateFtpNavi()
        {
            try
            {
                // The handler is detached so that setting SelectedIndex while recording history
                // does not fire a navigation back into the history handler; it is reattached
                // after.
                this.cbo_FtpHistory.ValueChanged -= this._ChangeFtpHistory;

                //서버 현재 경로
                string ftpPath = this.GetServerPath();

                this._InsertNaviHistory(ftpPath);
                // If _InsertNaviHistory throws, this line is skipped and the handler stays
                // detached, since the catch is empty.
                this.cbo_FtpHistory.ValueChanged += this._ChangeFtpHistory;
            }
            catch
            {
            }
        }


        /// <summary>
        /// 네비 히스토리 저장
        /// </summary>
        /// <param name="naviPath">경로</param>
        private void _InsertNaviHistory(string naviPath)
        {

            //경로가 공백일 경우 리턴
            if (naviPath == "")
            {
                return;
            }

            // -1 means the path is not yet in the history; matching is on DisplayText and is
            // case-sensitive.
            int findIdx = -1;
            for (int index = 0; index < this.cbo_FtpHistory.Items.Count; index++ )
            {
                if (this.cbo_FtpHistory.Items[index].DisplayText == naviPath)
                {
                    findIdx = index;
                    break;
                }
            }

            //검색된 것이 없다면
            if (findIdx == -1)
            {
                // Logs each newly added history path at error level.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), naviPath);
                // New paths go to the top, so the list runs newest first; a path already present
                // keeps its position and is only reselected.
                this.cbo_FtpHistory.Items.Insert(0, naviPath, naviPath);
                this.cbo_FtpHistory.SelectedIndex = 0;
            }
            else 
            {
                this.cbo_FtpHistory.SelectedIndex = findIdx;
            }
        }


        /// <summary>
        /// Tree Collapsed Node Events 시 처리
        /// </summary>
        private void _DisplayFtpSubNode(object sender, CancelableNodeEventArgs e)
        {
            try
            {
                //노드에 자식 요소가 있는지 검사
                if (e.TreeNode.HasNodes) { return; }

                //FTP 세션 객체를 얻어옴
                if (this.m_ftpSession.MainFtpConnected() == false)
                {
                    throw new Exception("연결된 FTP가 없습니다");
                }

                //하위 폴더 트리 업데이트
                new GetFtpDirectoryList()
                {
                    ConnectedFTP = this.m_ftpSession.MainFtpSession,
                    FtpFolderTree = this.Tree_Server,
                    RefreshMode = false
                }.PopulateChildFolders(e.TreeNode);
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 서버 및 로컬 리스트뷰 데이터 새로 고침
        /// </summary>
        private void _RefreshListView()
        {
            // Fixed half-second pause before refreshing, on the calling thread.
            Thread.Sleep(500);

            // The UPLOAD and DOWNLOAD flags say which side changed: an upload refreshes the server
            // list, a download refreshes the local list.
            FTPTransferLog transferType = FTPTransferLog.Instance;

            //업로드 수행 결과 서버 갱신
            if (transferType.UPLOAD)
            {
                this._RefreshServerDirectoryInfo(true);
            }

            //다운로드 수행 결과 로컬 갱신            
            if (transferType.DOWNLOAD)
            {
                this._RefreshLocalDirectoryInfo();
            }

            //주의 항상 리셋 해야합니다
            transferType.TypeReset();
        }


        /// <summary>
        /// 상위 서버 폴더 이동
        /// </summary>
        private void _MoveFtpParentNode()
        {
            try
            {
                if (this.Tree_Server.SelectedNodes.Count == 0)
                {
                    return;
                }

                //선택된 노드를 얻어옴
                UltraTreeNode selectedNode = this.Tree_Server.SelectedNodes[0];

                //부모 노드 참조
                UltraTreeNode parentNode = selectedNode.Parent;

                //포커스 이동
                this.Tree_Server.Select();

                // A root node has no parent, so moving up from the root does nothing.
                if (parentNode!= null)
                {
                    parentNode.Selected = true;
                }
            }
            catch (Exception ex)
            {
                //로컬 파일 로그에 기록
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 하위 서버 폴더 이동
        /// </summary>
        /// <param name="folderDisplayName">하위 서버 폴더명</param>
        private void _MoveFtpChildNode(string folderDisplayName)
        {
            try
            {
                //선택된 노드를 얻어옴
                UltraTreeNode selectedNode = this.Tree_Server.SelectedNodes[0];

                //하위의 모든 노드 에서 이름 검색
                foreach (UltraTreeNode childNode in selectedNode.Nodes)
                {
                    //노드명이 검색된 경우
                    if (childNode.Text == folderDisplayName)
                    {
                        this.Tree_Server.Select();

                        if (childNode != null)
                        {
                            childNode.Selected = true;
                        }
                        if (childNode.Parent != null)
                        {
                            childNode.Parent.ExpandAll();
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                //로컬 파일 로그에 기록
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 서버 리스트  데이터 새로 고침
        /// </summary>
        private void _RefreshServerDirectoryInfo(bool thumbNailView)
        {
            try
            {
                // Nothing is selected when no site is connected or the tree is empty, so there is
                // nothing to refresh.
                if (this.Tree_Server.SelectedNodes.Count == 0)
                {
                    return;
                }

                //선택된 노드를 얻어옴
                UltraTreeNode selectedNode = this.Tree_Server.SelectedNodes[0];

                //경로
                string ftpPath = this.GetServerPath();

                //서버 목록 갱신
                this._DisplayFtpServerDirectoryList(selectedNode, ftpPath, true);

                //FTP 네비게이션 업데이트
                this._UpdateFtpNavi();

                //일반 새로고침 실행시 썸네일 뷰 갱신 여부
                if (thumbNailView)
                {
                    //요청된게 이미지 서버일 경우
                    ImageListManager imageMgr = ImageListManager.Instance;
                    if (imageMgr.IsServerListViewThumbNail(this.lsv_Server))
                    {
                        // Thumbnails are rebuilt only when no thumbnail work is queued or running,
                        // so a refresh does not start a second thumbnail session on top of a
                        // running one.
                        if (this._IsRunServerThumbNail() == false)
                        {
                            this._SetServerThumbNailView();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //로컬 파일 로그에 기록
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 서버목록 썸네일 뷰 설정
        /// </summary>
        private void _SetServerThumbNailView()
        {
            try
            {
                //썸네일 이미지리스트 얻어옴
                ImageListManager listImageMgr = ImageListManager.Instance;

                //서버용 썸네일 이미지 리스트를 복사함
                listImageMgr.CopyImageServer();

                //서버목록에 이미지 리스트 설정
                this.lsv_Server.LargeImageList = listImageMgr.ThumbNailServer;

                //서버목록 뷰 변경
                this.lsv_Server.View = View.LargeIcon;

                //폼 이벤트 프로세스
                Application.DoEvents();
                
                //서버 다운로드 리스트 얻어옴
                this._GetThumbNailDownLoadItem();

                //추가된 Queue가 없으면 리턴
                if (this.m_ftpThumbTable.Rows.Count == 0)
                {
                    return;
                }

                //FTP 세션아이디 생성
                string ftpId = FTPSessionManager.THUMBNAIL_SESSION_ID;

                FtpTransferModel ftpData = new FtpTransferModel();
                ftpData.SessionId = ftpId;
                ftpData.TransferDistinction = FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER;

                //FTP 세션객체 생성
                this._CreateWorkSession(ftpData);
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 리스트뷰 이미지 인덱스 오류 보정
        /// </summary>
        /// <param name="sender">리스트 뷰</param>
        private void _RepairListItemImageIndex(UltraListView sender)
        {
            try
            {
                // Only tile view needs this: each item's image is put back from the copy held in
                // its appearance Tag.
                if (sender.View == UltraListViewStyle.Tile)
                {
                    //백업된 이미지를 다시 복구
                    foreach (UltraListViewItem item in sender.Items)
                    {
                        item.Appearance.Image = item.Appearance.Tag;
                    }
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }


        /// <summary>
        /// 서버 썸네일 동작 여부 확인
        /// </summary>
        /// <returns>bool</returns>
        private bool _IsRunServerThumbNail()
        {
            try
            {
                //썸네일 워크여부 확인
                bool notExistsQueue = new SUB_FORM.frm_ConnectionClose ()
                {
                     CloseMode = SUB_FORM.CLOSEMODE.THUMBNAIL_CLOSE ,
                     ThumbNailQueue = m_ftpThumbTable
                }.NotExistsThumbNailWork();
                
                //쓰레드 동작여부 확인
                bool threadAlive = m_thumNailThread.ServerThumbNailIsAlive();

                //큐테이블에 아이템이 있고 쓰레드가 종료되지 않았을 경우
                if ((!notExistsQueue) || threadAlive)
                {
                    return true;
                }

                //미동작 중
                return false;
            }
            catch
            {
                // An exception counts as not running, which lets the caller start a new thumbnail
                // view.
                return false;
            }
        }


        /// <summary>
        /// FTP 사이트 접속 요청
        /// </summary>
        private FtpWorkRet _ConnectFTPSite(DataRow connectionMetadata)
        {
            // Everything below runs only if the connection succeeded; on failure only WorkInfo is
            // logged and the result returned.
            FtpWorkRet retData = this.m_ftpSession.ConnectFTP(connectionMetadata);

            //상태가 성공이면 
            if (retData.WorkResult)
            {
                //공유 명령객체 생성
                FTPUserCommand commandObj = new FTPUserCommand();

                //사이트 명령집합 요청
                commandObj.GetSystemFeature();

                //SYSTEM 명령(시스템 정보 얻기)
                commandObj.GetSystemInfo();

                //연결 툴바셋
                this._SetConnectionToolbarSet(true);

                //파일저장 히스토리 콤보 비우기
                this.cbo_FtpHistory.Items.Clear();

                //일반 FTP 사이트
                this.m_ftpSession.ImageHostFtp = false;

                //Tree 포커스 이벤트 해지
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.DoubleClick, false);


                //접속정보
                string localPath = connectionMetadata[SITEACCOUNT.LOCAL_PATH.ToString()].ToString() ;
                string remotePath = connectionMetadata[SITEACCOUNT.REMOTE_PATH.ToString()].ToString() ;

                //로컬 경로 설정
                if (localPath != "" && System.IO.Directory.Exists(localPath))
                {
                    this.m_localTreeBrowser.SelectPath(localPath);
                }

                //원격 경로 검사
                if (remotePath != "")
                {
                    string localPath2 = remotePath; 
                    // A saved remote path without a leading slash is made absolute before it is
                    // checked; an invalid path is dropped and the start folder is used instead.
                    if (localPath2[0] != '/')
                    {
                        localPath2 = "/" + localPath2;
                    }

                    //경고가 검출될 경우
                    if (commandObj.CheckPath(localPath2) == false)
                    {
                        remotePath = "";
                    }
                }
                

                //원격 경로가 없을 경우
                if (remotePath == "")
                {
                    //세션요청결과 저장되어진 Ftp경로
                    string ftpPath = retData.WorkInfo;

                    //홈일경우 공백으로 처리
                    if (ftpPath == "/")
                    {
                        ftpPath = "";
                    }

                    //세션 경로에 따른 서버리스트 정보 표현
                    if (ftpPath != "")
                    {
                        //서버목록 표시
                        this._DisplayFtpServerDirectoryList(null, ftpPath, false);

                        //서버트리 확장
                        this.Tree_Server.ExpandAll();

                        //불러온 폴더 선택
                        UltraTreeNode selectedNode = Tree_Server.GetNodeByKey(ftpPath); ;
                        if (selectedNode != null)
                        {
                            selectedNode.Selected = true;
                        }

                        //FTP 네비게이션 갱신
                        this._UpdateFtpNavi();
                    }
                    else
                    {
                        ftpPath = "/";

                        //서버목록 표시
                        this._DisplayFtpServerDirectoryList(null, ftpPath, false);

                        //루트 항목 선택
                        if (Tree_Server.Nodes.Count > 0)
                        {
                            Tree_Server.Nodes[0].Selected = true;
                        }

                        //FTP 네비게이션 갱신
                        this._UpdateFtpNavi();
                    }
                }
                else
                {
                    //원격 경로 절대 경로 설정
                    if (remotePath[0] != '/')
                    {
                        remotePath = "/" + remotePath;
                    }
                    
                    //서버목록 표시
                    this._DisplayFtpServerDirectoryList(null, remotePath, false);

                    //서버트리 확장
                    this.Tree_Server.ExpandAll();

                    //불러온 폴더 선택
                    UltraTreeNode selectedNode = Tree_Server.GetNodeByKey((remotePath == "/") ? "ROOT" : remotePath); ;
                    if (selectedNode != null)
                    {
                        selectedNode.Selected = true;
                    }

                    //FTP 네비게이션 갱신
                    this._UpdateFtpNavi();
                }
               
                //로그메시지 삭제
                this.listBox_Msg.Items.Clear();

                //다운로드 버튼 사용불능
                this.SetUpDownLoad(UI_API.TRANSFERMODE.FILE_DOWNLOAD, false);

                //업로드 버튼 사용불능
                this.SetUpDownLoad(UI_API.TRANSFERMODE.FILE_UPLOAD, false);
                
                //Tree 포커스 이벤트 처리
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect, true);
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.DoubleClick, true);

                //로컬 클립보드 관리 객체
                LocalClipBoard clipBoardObj = LocalClipBoard.Instance;
                // The local clipboard is cleared so items copied under a previous site are not
                // pasted to this one.
                clipBoardObj.ReSet();

                //마지막 접속 사이트 정보 변경
                this.m_envConfig.LastSite = m_ftpSession.MainFtpSession.Account;

                //환경 설정 파일 저장
                this.m_envConfig.SaveEnvirmentConfig();    

                //접속 버튼 사용불능
                ButtonTool btn = (ButtonTool)this.ToolbarsManager_Main.Tools["BUTTONTOOL_FTPCONNECT"];
                if (btn != null)
                {
                    btn.SharedProps.Enabled = false;
                }
                
                //접속 연장 설정일때
                if (m_envConfig.KeepConnectionTime > 0)
                {
                    // KeepConnectionTime is in seconds and the timer in milliseconds; for example
                    // 60 gives 60000. Zero or less leaves the keep-alive timer as it was.
                    this.timer_connectionKeep.Interval = 1000 *  m_envConfig.KeepConnectionTime;
                    this.timer_connectionKeep.Enabled = true;
                }

                //FTP세션 정보 표시
                this.StatusBar_Main.Panels[0].Text = connectionMetadata[SITEACCOUNT.SITE_NAME.ToString()].ToString();
                this.StatusBar_Main.Panels[1].Text = connectionMetadata[SITEACCOUNT.USER_ID.ToString()].ToString();

                //연결 메시지 표시
                MessageBox.Show(m_Resource.GetString("MSG_FTP_CONNECT_OK"), m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return retData; 
            }
            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), retData.WorkInfo);
            return retData;
        }


        /// <summary>
        /// FTP 사이트 접속 요청
        /// </summary>
        private void _ConnectFTPSite(DataRow connectionMetadata, FtpWorkRet ftpReturn)
        {
            // Same connection setup as the overload above, for a result already obtained; it
            // differs in that the message list is not cleared and nothing is returned.
            if (ftpReturn.WorkResult)
            {
                //공유 명령객체 생성
                FTPUserCommand commandObj = new FTPUserCommand();

                //사이트 명령집합 요청
                commandObj.GetSystemFeature();

                //SYSTEM 명령(시스템 정보 얻기)
                commandObj.GetSystemInfo();

                //연결 툴바셋
                this._SetConnectionToolbarSet(true);

                //파일저장 히스토리 콤보 비우기
                this.cbo_FtpHistory.Items.Clear();

                //일반 FTP 사이트
                this.m_ftpSession.ImageHostFtp = false;

                //Tree 포커스 이벤트 해지
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.DoubleClick, false);


                //접속정보
                string localPath = connectionMetadata[SITEACCOUNT.LOCAL_PATH.ToString()].ToString();
                string remotePath = connectionMetadata[SITEACCOUNT.REMOTE_PATH.ToString()].ToString();

                //로컬 경로 설정
                if (localPath != "" && System.IO.Directory.Exists(localPath))
                {
                    this.m_localTreeBrowser.SelectPath(localPath);
                }

                //원격 경로 검사
                if (remotePath != "")
                {
                    string localPath2 = remotePath;
                    if (localPath2[0] != '/')
                    {
                        localPath2 = "/" + localPath2;
                    }

                    //경고가 검출될 경우
                    if (commandObj.CheckPath(localPath2) == false)
                    {
                        remotePath = "";
                    }
                }


                //원격 경로가 없을 경우
                if (remotePath == "")
                {
                    //세션요청결과 저장되어진 Ftp경로
                    string ftpPath = ftpReturn.WorkInfo;

                    //홈일경우 공백으로 처리
                    if (ftpPath == "/")
                    {
                        ftpPath = "";
                    }

                    //세션 경로에 따른 서버리스트 정보 표현
                    if (ftpPath != "")
                    {
                        //서버목록 표시
                        this._DisplayFtpServerDirectoryList(null, ftpPath, false);

                        //서버트리 확장
                        this.Tree_Server.ExpandAll();

                        //불러온 폴더 선택
                        UltraTreeNode selectedNode = Tree_Server.GetNodeByKey(ftpPath); ;
                        if (selectedNode != null)
                        {
                            selectedNode.Selected = true;
                        }

                        //FTP 네비게이션 갱신
                        this._UpdateFtpNavi();
                    }
                    else
                    {
                        ftpPath = "/";

                        //서버목록 표시
                        this._DisplayFtpServerDirectoryList(null, ftpPath, false);

                        //루트 항목 선택
                        if (Tree_Server.Nodes.Count > 0)
                        {
                            Tree_Server.Nodes[0].Selected = true;
                        }

                        //FTP 네비게이션 갱신
                        this._UpdateFtpNavi();
                    }
                }
                else
                {
                    //원격 경로 절대 경로 설정
                    if (remotePath[0] != '/')
                    {
                        remotePath = "/" + remotePath;
                    }

                    //서버목록 표시
                    this._DisplayFtpServerDirectoryList(null, remotePath, false);

                    //서버트리 확장
                    this.Tree_Server.ExpandAll();

                    //불러온 폴더 선택
                    UltraTreeNode selectedNode = Tree_Server.GetNodeByKey((remotePath == "/") ? "ROOT" : remotePath); ;
                    if (selectedNode != null)
                    {
                        selectedNode.Selected = true;
                    }

                    //FTP 네비게이션 갱신
                    this._UpdateFtpNavi();
                }

                //다운로드 버튼 사용불능
                this.SetUpDownLoad(UI_API.TRANSFERMODE.FILE_DOWNLOAD, false);

                //업로드 버튼 사용불능
                this.SetUpDownLoad(UI_API.TRANSFERMODE.FILE_UPLOAD, false);

                //Tree 포커스 이벤트 처리
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.AfterSelect, true);
                this.Tree_Server.EventManager.SetEnabled(TreeEventIds.DoubleClick, true);

                //로컬 클립보드 관리 객체
                LocalClipBoard clipBoardObj = LocalClipBoard.Instance;
                clipBoardObj.ReSet();

                //마지막 접속 사이트 정보 변경
                this.m_envConfig.LastSite = m_ftpSession.MainFtpSession.Account;

                //환경 설정 파일 저장
                this.m_envConfig.SaveEnvirmentConfig();

                //접속 버튼 사용불능
                ButtonTool btn = (ButtonTool)this.ToolbarsManager_Main.Tools["BUTTONTOOL_FTPCONNECT"];
                if (btn != null)
                {
                    btn.SharedProps.Enabled = false;
                }

                //접속 연장 설정일때
                if (m_envConfig.KeepConnectionTime > 0)
                {
                    this.timer_connectionKeep.Interval = 1000 * m_envConfig.KeepConnectionTime;
                    this.timer_connectionKeep.Enabled = true;
                }

                //FTP세션 정보 표시
                this.StatusBar_Main.Panels[0].Text = connectionMetadata[SITEACCOUNT.SITE_NAME.ToString()].ToString();
                this.StatusBar_Main.Panels[1].Text = connectionMetadata[SITEACCOUNT.USER_ID.ToString()].ToString();


                //연결 메시지 표시
                MessageBox.Show(m_Resource.GetString("MSG_FTP_CONNECT_OK"), m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                return ;
            }
            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ftpReturn.WorkInfo);
        }

        /// <summary>
        /// 파일 다운로드 목록을 얻어옴
        /// </summary>
        /// <param name="folderAll">true :  선택된 서버 폴더 다운로드 false :  선택목록 다운로드</param>
        /// <param name="localFolderPath">다운로드될 로컬 폴더</param>
        private void _GetDownLoadItem(bool folderAll, string localFolderPath)
        {
            try
            {
                //대기 화면 보여주기
                this._ShowWait();

                //Queue정보를 갱신
                CollectionTransferList transferListObj = new CollectionTransferList();
                transferListObj.QueueTable = this.m_ftpQueueTable;

                //서버목록 폴더 경로
                string ftpPath = this.GetServerPath();

                //신규 추가 여부
                bool addQueue = false;
                //폴더 전체 다운로드 요청일 경우
                if (folderAll)
                {
                    // Folder download needs a selected server node; the early return still reaches
                    // the finally block, which hides the wait panel.
                    if (this.Tree_Server.SelectedNodes.Count == 0)
                    {
                        return;
                    }

                    //선택된 노드를 얻어옴
                    UltraTreeNode selectedNode = this.Tree_Server.SelectedNodes[0];

                    //다운로드 시점의 서버 경로를 얻어옴
                    string ftpPath2 = string.Empty;

                    // The queue gets the parent's path plus the folder name; a root node uses "/"
                    // as its parent.
                    if (selectedNode.Parent == null)
                    {
                        ftpPath2 = "/";
                    }
                    else
                    {
                        ftpPath2 = selectedNode.Parent.FullPath;
                    }
                    // Joining tree paths can give a doubled slash, for example "//pub", which is
                    // collapsed to "/pub".
                    ftpPath2 = ftpPath2.Replace("//", "/");

                    //폴더 전체 DownLoad
                    transferListObj.InsertQueueDownLoadItems(selectedNode.Text, ftpPath2,
                        localFolderPath, this.imageList_QueueWork, ref addQueue);

                    if (addQueue)
                    {
                        // When items were added but the queue table is empty again right away, the
                        // transfer is taken as done and the local view is refreshed here.
                        if (this.m_ftpQueueTable.Rows.Count == 0)
                        {
                            this._RefreshLocalDirectoryInfo();
                        }
                    }
                }
                else
                {
                    //다운로드 목록 추가
                    transferListObj.InsertQueueDownLoadItems(this.lsv_Server, ftpPath,
                            localFolderPath, this.imageList_QueueWork, ref addQueue);

                    if (addQueue)
                    {
                        if (this.m_ftpQueueTable.Rows.Count == 0)
                        {
                            this._RefreshLocalDirectoryInfo();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                //대기 화면 감추기
                this.pan_Wait.Visible = false;
            }
        }

        /// <summary>
        /// Runs one queued row on the given session. The main session is matched by its account
        /// string, other sessions by id; the row's FILE_WORK value chooses download or upload.
        /// </summary>
        private void _StartMultiTransfer(string ftpSessionId, DataRow transferRow)
        {
            //세션 객체  참조
            Ftp ftpSession = null;

            //최초 세션 객체 여부
            bool firstTransferSession = false;

            //최초 세션 검사
            if (ftpSessionId == this.m_ftpSession.MainFtpSession.Account)
            {
                ftpSession = m_ftpSession.MainFtpSession;
                firstTransferSession = true;
            }
            else
            {
                //FTP세션 객체 얻어옴
                ftpSession = m_ftpSession.GetFtpSession(ftpSessionId);
            }

            //FTP세션 객체 검사
            if (ftpSession == null)
            {
                // An unknown session id stops here, so the row stays in the queue without being
                // transferred.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
                    "FTP 세션아이디[" + ftpSessionId + "]에 해당하는 FTP 세션객체가 존재하지 않아 파일전송을 중단 합니다");
                return;
            }

            FtpWorkQueueState workQueueState = FtpWorkQueueState.Instance;
            

            //파일 업/다운로드 작업 suspending
            FTPTRANSFERDISTINCTION transferDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;
            if (transferRow[QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString() == TRANSFERMODE.FILE_DOWNLOAD.ToString())
            {
                if (firstTransferSession)
                {
                    // A download row can be a file or a thumbnail; which one follows the session's
                    // kind, not the row.
                    transferDistinction = m_ftpSession.MainFtpDistinction;
                }
                else
                {
                    transferDistinction = m_ftpSession.GetFtpDistinction(ftpSessionId);
                }
                
                //넘겨받을 작업 파일키(파일전체경로 + 타임스태프)
                string transferFileKey = transferRow[QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();

                if (transferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
                        "FTP 세션아이디[" + ftpSessionId + "]가 파일 전송(다운로드)을 시작 합니다 ↓" + transferFileKey);
                }
                else
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
                        "FTP 세션아이디[" + ftpSessionId + "]가 썸네일 전송(다운로드)을 시작 합니다 ↓" + transferFileKey);
                }

                //다운로드 작업을 수행
                FtpDownLoadWork downLoadObj = new FtpDownLoadWork();
                downLoadObj.ConnectedFtp = ftpSession;
                downLoadObj.DownLoadRow = transferRow;
                downLoadObj.FtpDownloadQueue = workQueueState;
                if (transferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    downLoadObj.StartDownLoad();
                }
                else
                {
                    downLoadObj.ThumbNailStartDownLoad();
                }
                

                //건너뛰기 일 경우 다른 세션을 재요청 함
                if (downLoadObj.IsSkipDownLoad)
                {
                    FtpTransferModel ftpData = new FtpTransferModel();
                    ftpData.SessionId = ftpSessionId;
                    ftpData.TransferDistinction = transferDistinction;

                    this._CreateWorkSession(ftpData);
                }
            }
            else if (transferRow[QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString() == TRANSFERMODE.FILE_UPLOAD.ToString())
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
                    "FTP 세션아이디[" + ftpSessionId + "]가 파일 전송(업로드)을 시작 합니다");

                //업로드 수행
                FtpUploadWork upLoadObj = new FtpUploadWork();
                upLoadObj.ConnectedFtp = ftpSession;
                upLoadObj.UpLoadRow = transferRow;
                upLoadObj.FtpUploadQueue = workQueueState;

                upLoadObj.StartUpLoad();

                //건너뛰기 일 경우 다른 세션을 재요청 함
                if (upLoadObj.IsSkipUpload)
                {
                    FtpTransferModel ftpData = new FtpTransferModel();
                    ftpData.SessionId = ftpSessionId;
                    // Upload retries always use a file transfer session, since thumbnails are only
                    // downloaded.
                    ftpData.TransferDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;

                    this._CreateWorkSession(ftpData);
                }
            }
        }

        /// <summary>
        /// 파일 업로드 목록을 얻어옴
        /// </summary>
        /// <param name="folderAll">true :  선택된 로컬 폴더 업로드 false :  선택목록 업로드</param>
        /// <param name="uploadServerPath">업로드된 서버 폴더</param>
        private void _GetUpLoadItem(bool folderAll, string uploadServerPath)
        {
            //Queue정보를 갱신
            CollectionTransferList transferListObj = new CollectionTransferList();
            transferListObj.QueueTable = this.m_ftpQueueTable;

            //서버목록 폴더 경로
            string ftpPath = this.GetServerPath();

            //로컬 폴더 경로
            string localPath = this.GetLocalPath();

            //신규 추가 여부
            bool addQueue = false;

            if (folderAll)
            {
                //선택된 노드를 얻어옴
                UltraTreeNode selectedNode = this.Tree_Local.SelectedNodes[0];

                //폴더 전체 upload
                transferListObj.InsertQueueUploadItems(selectedNode.Text, uploadServerPath,
                    localPath, this.imageList_QueueWork, ref addQueue);

                // Items added while the queue table is already empty are treated as finished, so
                // the server view is refreshed right away.
                if (addQueue && this.m_ftpQueueTable.Rows.Count == 0)
                {
                    this._RefreshServerDirectoryInfo(true);
                }
            }
            else
            {
                //업로드 목록 추가
                transferListObj.InsertQueueUploadItems(this.lsv_Local, uploadServerPath,
                        localPath, this.imageList_QueueWork, ref addQueue);

                if (addQueue && this.m_ftpQueueTable.Rows.Count == 0)
                {
                    this._RefreshServerDirectoryInfo(true);
                }
            }
        }


        /// <summary>
        ///  썸네일 이미지 다운로드 목록을 얻어옴
        /// </summary> 
        private void _GetThumbNailDownLoadItem()
        {
            //썸네일 목록 사전 테이블 초기화
            this.m_ftpThumbTable.Rows.Clear();

            //ftp 세션 얻기
            Ftp ftpSession = this.m_ftpSession.MainFtpSession;

            ServerThumbnailManager snailObj = new ServerThumbnailManager();
            snailObj.ServerListView = this.lsv_Server;
            snailObj.ServerPath = this.GetServerPath();
            snailObj.HostName = ftpSession.Account;
            snailObj.ThumbNailTable = m_ftpThumbTable;

            //얻어옴
            snailObj.GetThumbNailDownLoadList();
            
            //캐쉬에 있는 목록 표현할 썸네일쓰레드
            if (snailObj.ExistsThumbnailList.Count > 0)
            {
                //로컬동작 쓰레드
                m_thumNailThread.ServerThumbnailThread = new Thread(new ParameterizedThreadStart(this.WorkerThread_ServerThumbnailUpdate));
                m_thumNailThread.ServerThumbnailThread.Name = "ThumbNail Thread Server";
                m_thumNailThread.ServerThumbnailThread.Start(snailObj.ExistsThumbnailList);
            }

            //서버 이미지 리스트 진행바 설정
            this.StatusBar_Main.Panels[3].ProgressBarInfo.Maximum = snailObj.ExistsThumbnailList.Count + this.m_ftpThumbTable.Rows.Count;
            this.StatusBar_Main.Panels[3].ProgressBarInfo.Value = 0;

            if (StatusBar_Main.Panels[3].ProgressBarInfo.Maximum > 0)
            {
                //진행바 보이기
                this.StatusBar_Main.Panels[3].Visible = true;
                this.StatusBar_Main.Refresh();
            }


            //FTP 작업 공유 인스턴스
            FtpWorkQueueState workQueueState = FtpWorkQueueState.Instance;
            workQueueState.ThumbNailTable = m_ftpThumbTable;
            // The shared queue state is pointed at this thumbnail table in download mode, and
            // tagged with a time-based work id.
            workQueueState.FtpWorkMode = WORKMODE.DOWNLODE_MODE;
            workQueueState.WorkId = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }


        /// <summary>
        /// FTP  세션 생성 요청
        /// </summary>
        private void _CreateFtpSession()
        {
           //작업요청 큐관리 객체
            FtpWorkQueueState workQueueState = FtpWorkQueueState.Instance;

            //시스템 세팅 성능치 기준 쓰레드 생성 횟수
            int useAbleSessionCount = this.m_ftpSession.UseableSession();

            // The session count comes from the configured performance setting; single mode ignores
            // it and opens exactly one session.
            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
            "CreateFtpSession 연결가능 FTP 세션 수 :" + useAbleSessionCount.ToString() + "개");


            //단일모드 일경우
            if (m_ftpSession.IsSingleMode)
            {
                //세션 아이디 생성
                string sessionId = "session_" + m_ftpSession.GenerateId();

                FtpTransferModel ftpData = new FtpTransferModel();
                ftpData.SessionId = sessionId;
                ftpData.TransferDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;

                //FTP 세션객체 생성
                this._CreateWorkSession(ftpData);
                return;
            }

            //세션 생성 루프
            for (int index = 0; index < useAbleSessionCount; index++)
            {
                //세션 아이디 생성
                string sessionId = "session_" + m_ftpSession.GenerateId();

                FtpTransferModel ftpData = new FtpTransferModel();
                ftpData.SessionId = sessionId;
                ftpData.TransferDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;

                //FTP 세션객체 생성
                this._CreateWorkSession(ftpData);
            }
        }

        #region ######## FTP 명령로그 수집 핸들러 #######
        /// <summary>
        /// FTP 전송로그 내용 추출 (실시간 FTP 전송 이벤트 발생시  자동 호출되어 지는 이벤트 입니다)
        /// </summary>
        /// <param name="sender">FTP 세션객체</param>
        /// <param name="e">발생된 이벤트 정보</param>
        public void FTP_Trace_Event(System.Object sender, SegmentEventArgs e)
        {
            try
            {
                //FTP Site account
                string siteAccount = (sender as Ftp).Account;

                //Receive or Send구분
                string protocolType = e.Segment.Sent ? ">> " : "<< ";

                //FTP명령을 추출한다
                string strFTPData = e.Segment.ToString();
                // Substring(0,4) throws on a segment shorter than four characters; the surrounding
                // catch then drops that segment from the log entirely.
                string strCheckPass = strFTPData.Substring(0,4).ToString ();

                // Only the password command is masked: its argument is replaced by a fixed run of
                // '#' so the log never shows the real password. The check is case-sensitive and
                // matches only the first four characters.
                if (strCheckPass == "PASS")
                {
                    strFTPData = strCheckPass + " ########" ;
                }

                //여러줄일 경우 한줄씩 짤으변 처리
                string str_FTPData2 = strFTPData.Replace("\r\n", "「");
                string[] str_FTPData3 = str_FTPData2.Split('「');

                for (int index = 0; index < str_FTPData3.Length; index++)
                {

                    //로그에 내용 추가
                    this.WriteFtpLog(protocolType + str_FTPData3[index]);
                }
            }
            #region ###### 예외처리 ######
            catch
            {
            }
            #endregion
        }
        #endregion
        
    }
}
