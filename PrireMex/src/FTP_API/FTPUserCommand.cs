/*
 * Runs single FTP commands through one main session taken from FTPSessionManager: make, remove and
 * rename folders and files, chmod, move items, check paths, send keep-alives and probe server
 * features. Most methods send a command and compare the reply code with the one success code they
 * accept. On any other code or an exception they return false and usually leave the reply text in
 * ErrorMsg. GetFtpServerListing and CheckPath send CWD, so the session's working directory moves.
 * Methods that later remove, rename or move a folder therefore first step out of it. Folder
 * deletion collects nested paths, deletes files, then folders deepest first, then the folder
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Resources;

using Dart.PowerTCP.Ftp;
using Infragistics.Win.UltraWinListView;

using UI_API;

using USER_API;

namespace FTP_API
{
    /// <summary>
    /// 명령어  필드 값 클래스
    /// </summary>
    class FTPUserCommand
    {
        /// <summary>
        /// The shared session that every method below uses, so a working-directory change made by
        /// one method is where the next one starts.
        /// </summary>
        private Ftp m_mainFtpSession;

        /// <summary>
        /// Localized message source; only the busy-server and CWD-failure texts are read from it.
        /// </summary>
        private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource"
            , Assembly.GetExecutingAssembly());

        /// <summary>
        /// Last failure text; it is overwritten on each failure and never cleared on success, so it
        /// is only meaningful right after a method returns false or null.
        /// </summary>
        private string m_errorMsg = string.Empty;

        /// <summary>
        /// FTP 이벤트 발생시 UI Update필요시, 접근포인터
        /// </summary>
        private UltraListView m_serverListView = null;
        public UltraListView ListView
        {
            set { m_serverListView = value; }
        }

        /// <summary>
        /// 에러메시지
        /// </summary>
        public string ErrorMsg
        {
            get { return m_errorMsg; }
        }

        /// <summary>
        /// FTP WorkFolder
        /// </summary>
        private string m_workFolderName = string.Empty;


        /// <summary>
        /// FTPUserCommand 클래스
        /// </summary>
        public FTPUserCommand()
        {
            // Keeps the reference the manager holds at construction time; this object goes on
            // using that session object.
            FTPSessionManager ftpManager = FTPSessionManager.Instance;
            m_mainFtpSession = ftpManager.MainFtpSession;
        }


        #region 일반 파일 조작 명령어
        /// <summary>
        /// 폴더를 생성하는 명령어
        /// </summary>
        /// <param name="fullPath">폴더 절대 경로</param>
        /// <param name="displayName">생성할 Display 이름</param>
        /// <returns>성공여부</returns>
        public bool MakeDir(string fullPath, string displayName)
        {
            try
            {
                // Joins folder and name without doubling the root slash: "/" and "docs" give
                // "/docs", "/pub" and "docs" give "/pub/docs".
                string serverWorkPath = (fullPath == "/") ? fullPath + displayName : fullPath + "/" + displayName;
                Invoke pInvoke = m_mainFtpSession.Invoke(FtpCommand.MKD, serverWorkPath);
                int returnCode = pInvoke.Response.Code;
                // 257 is the FTP "path created" reply; any other code, even another 2xx, counts as
                // failure and its text becomes ErrorMsg.
                if (returnCode != 257)
                {
                    throw new Exception(pInvoke.Response.Text); //< 디렉토리 생성 실패
                }
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 폴더를 생성하는 명령어(full 절대경로)
        /// </summary>
        /// <param name="fullPathName">생성할 폴더 절대 경로</param>
        /// <returns>성공여부</returns>
        public bool MakeDir(string fullPathName)
        {
            try
            {
                // The path is sent unchanged, so a relative path resolves against the session's
                // current working directory.
                Invoke pInvoke = m_mainFtpSession.Invoke(FtpCommand.MKD, fullPathName);
                int returnCode = pInvoke.Response.Code;
                if (returnCode != 257)
                {
                    throw new Exception(pInvoke.Response.Text); //< 디렉토리 생성 실패
                }
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// 특정 dir을 지우는 명령어
        /// </summary>
        /// <param name="fullPath">삭제할 Dir의 절대경로</param>
        public bool RemoveDir(string fullPath)
        {
            try
            {
                ArrayList deleteDir = new ArrayList();
                ArrayList deleteFile = new ArrayList();

                // The root becomes "" so child paths built as curPath + "/" + name come out as
                // "/name" rather than "//name"; GetFtpServerListing maps "" back to "/".
                if (fullPath == "/")
                {
                    fullPath = "";
                }
                // A null result (CWD refused) makes the foreach in _GetDeletSubList throw, so
                // RemoveDir returns false with that exception's message.
                Listing delList = GetFtpServerListing(fullPath);

                // Fills deleteDir with every nested folder, each before its contents, and
                // deleteFile with every nested file, all as absolute paths.
                _GetDeletSubList(delList, fullPath, deleteDir, deleteFile);

                m_mainFtpSession.List("/*", false);
                if (deleteFile.Count > 0)
                {
                    // File failures are logged and skipped inside _DeleteFile, so they do not stop
                    // the folder steps that follow.
                    _DeleteFile(deleteFile);
                }

                if (deleteDir.Count > 0)
                {
                    // Runs after file deletion because a folder has to be empty for RMD; the
                    // backward loop removes children before their parents.
                    _DeleteDir(deleteDir);
                }

                // The listing walk leaves the session inside some folder; if that is the target
                // itself, step to its parent so RMD is not issued from inside the folder being
                // removed.
                if (fullPath == m_mainFtpSession.GetDirectory())
                {
                    m_mainFtpSession.Invoke(FtpCommand.CDUP);
                }

                Invoke pInvoke = m_mainFtpSession.Invoke(FtpCommand.RMD, fullPath);
                int returnCode = pInvoke.Response.Code;
                // Only this final RMD decides the result: 250 is success, anything else fails with
                // the server's text, even when nested deletes above were skipped.
                if (returnCode != 250)
                {
                    throw new Exception(pInvoke.Response.Text);
                }
                
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// 파일 지우는 명령어
        /// </summary>
        /// <param name="fullPath">삭제할 파일의 폴더 경로</param>
        /// <param name="fileName">삭제할 파일 이름</param>
        public bool RemoveFile(string fullPath, string fileName)
        {
            try
            {
                // Same root-aware join as MakeDir; DELE has to answer 250.
                string serverWorkPath = (fullPath == "/") ? fullPath + fileName : fullPath + "/" + fileName;
                Invoke pInvoke = m_mainFtpSession.Invoke(FtpCommand.DELE, serverWorkPath);
                int returnCode = pInvoke.Response.Code;
                if (returnCode != 250)
                {
                    throw new Exception(pInvoke.Response.Text);
                }
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
                return false;
            }
            return true;
        }
        #endregion


        #region 이름변경 관련함수(폴더 , 파일)
        /// <summary>
        /// 이름 변경 함수
        /// </summary>
        /// <param name="fullPath">이름변경할 폴더의 절대경로</param>
        /// <param name="newName">변경될 이름</param>
        /// <returns>성공여부</returns>
        public bool ChangeName(string fullPath, string newName)
        {
            try
            {
                string changeName = string.Empty;//변경할 서버  절대경로
                // Rebuilds the parent from all tokens but the last: "/pub/old" splits into "",
                // "pub", "old", giving "/pub/" and then "/pub/new". A path with no slash yields
                // just newName.
                string[] tokens = fullPath.Split('/');

                for (int i = 0; i < tokens.Length - 1; i++)
                {
                    changeName += tokens[i] + "/";
                }
                changeName += newName;

                // Refuses to rename while another command is running on the shared session, with
                // the localized busy text as ErrorMsg.
                if (m_mainFtpSession.Busy)
                {
                    throw new Exception(m_Resource.GetString("MSG_FTP_SERVER_BUSY"));
                }

                // Steps out of the folder first if the session currently sits in it.
                if (fullPath == m_mainFtpSession.GetDirectory())
                {
                    m_mainFtpSession.Invoke(FtpCommand.CDUP);
                }

                // Rename's reply has to be 250 for success.
                Invoke pInvoke = m_mainFtpSession.Rename(fullPath, changeName);
                int returnCode = pInvoke.Response.Code;
                if (returnCode != 250)
                {
                    throw new Exception(pInvoke.Response.Text);
                }
            }
            catch (Exception e)
            {
                // Unlike MakeDir and RemoveFile, failures here also go to the event log.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                m_errorMsg = e.Message;
                return false;
            }
            return true;
        }
        #endregion


        #region 폴더 지우기관련 함수


        /// <summary>
        /// DirDelete를 위한 하위리스트를 얻어오는 함수
        /// </summary>
        /// <param name="subList">지우기전 리스트</param>
        /// <param name="curPath">현재 경로</param>
        /// <param name="dirList">폴더만 저장하는 리스트</param>
        /// <param name="fileList">파일만 저장하는 리스트</param>
        private void _GetDeletSubList(Listing subList, string curPath, ArrayList dirList, ArrayList fileList)
        {
            // Depth-first walk: each folder is added before recursing into it, so a parent always
            // precedes its descendants in dirList, and _DeleteDir's backward loop relies on that.
            // Example: collected /a, /a/b, /a/b/c, /a/d are removed as /a/d, /a/b/c, /a/b, /a.
            String cPath;
            foreach (ListEntry subEntry in subList)
            {
                if (subEntry.Type == EntryType.File)
                {
                    // Entries of any other type are neither collected nor deleted.
                    fileList.Add(curPath + "/" + subEntry.Name);
                }
                // A UNIX listing's "." and ".." are no subfolders to delete.
                else if (subEntry.Type == EntryType.Directory && subEntry.Name != "." && subEntry.Name != "..")
                {
                    cPath = curPath + "/" + subEntry.Name;
                    dirList.Add(curPath + "/" + subEntry.Name);
                    // Each step sends CWD through GetFtpServerListing, so the session's working
                    // directory moves along with the walk.
                    Listing fileListing = GetFtpServerListing(cPath);
                    // A folder whose listing fails or has no recognised format is still queued for
                    // RMD, but its contents are not walked.
                    if (fileListing != null)
                    {
                        if (fileListing.Format != ListingFormat.None)
                        {
                            _GetDeletSubList(fileListing, cPath, dirList, fileList);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 파일삭제 함수
        /// </summary>
        /// <param name="deleteFile">지워지는 리스트</param>
        private void _DeleteFile(ArrayList deleteFile)
        {
            //정방향으로 지우면 접속 문제.
            for (int i = deleteFile.Count - 1; i >= 0; i--)
            {
                // Each DELE stands alone: its reply code is not checked, and an exception is
                // logged before the loop moves on to the next path.
                string fileName = (string)deleteFile[i];
                try
                {
                    m_mainFtpSession.Invoke(FtpCommand.DELE, fileName);
                }
                catch (Exception e)
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                }
            }
        }


        /// <summary>
        /// 폴더 지우기
        /// </summary>
        /// <param name="deleteDir">지워지는 디렉토리</param>
        private void _DeleteDir(ArrayList deleteDir)
        {
            for (int i = deleteDir.Count - 1; i >= 0; i--)
            {
                string directoryName = (string)deleteDir[i];
                try
                {
                    // The CWD walk in _GetDeletSubList can leave the session inside this folder,
                    // so step out before removing it.
                    _MoveUp(directoryName);
                    // Sent as a raw command string with no reply check; a folder left behind only
                    // shows up when its parent's RMD fails.
                    m_mainFtpSession.SendCommand("RMD " + directoryName);
                }
                catch (Exception e)
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                }
            }
        }


        /// <summary>
        /// Issues CDUP only when the working directory equals the given path exactly; every
        /// failure, including from GetDirectory, is ignored so that deletion continues.
        /// </summary>
        private void _MoveUp(string deleteDirName)
        {
            try
            {
                if (deleteDirName == m_mainFtpSession.GetDirectory())
                {
                    m_mainFtpSession.Invoke(FtpCommand.CDUP);
                }
            }
            catch
            {
            }
        }
        #endregion
        
        #region FTP 서버와의 연결을 위한 함수
        /// <summary>
        /// FTP Path를 통해, Ftp Listing을 얻어온다.
        /// </summary>
        /// <param name="ftpPath">주어진 ftp 경로</param>
        /// <returns>성공: Listing  데이터</returns>
        public Listing GetFtpServerListing(string ftpPath)
        {
            try
            {
                string lsPath = (ftpPath == "/") ? ftpPath + "*": ftpPath + "/*";
                if (ftpPath == "")
                {
                    ftpPath = "/";
                    lsPath = "/*";
                }

                Listing myListing = null;

                // CWD has to answer 250 before listing. Otherwise null is returned and ErrorMsg is
                // left alone. On success the session stays in that folder.
                Invoke pInvoke = m_mainFtpSession.Invoke(FtpCommand.CWD, ftpPath);
                if (pInvoke.Response.Code == 250) //< successful
                {
                    myListing = m_mainFtpSession.List(lsPath, true);
                }
                return myListing;
            }
            catch (Exception e)
            {
                // On an exception ErrorMsg gets the localized CWD text, and the exception text
                // goes only to the event log.
                m_errorMsg = m_Resource.GetString("MSG_FTP_CWD_ERROR");
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                return null;
            }
        }

        /// <summary>
        /// FTP Path를 통해, Ftp Listing을 얻어온다.
        /// </summary>
        /// <param name="ftpPath">주어진 ftp 경로</param>
        /// <returns>성공: Listing  데이터</returns>
        public Listing CheckListing(string ftpPath)
        {
            try
            {
                // Lists the given pattern as it stands without CWD, so the working directory does
                // not move; any failure becomes null, and ErrorMsg is untouched.
                return m_mainFtpSession.List(ftpPath, true);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 끊어진 FTP 서버와 접속 시도하는 함수
        /// </summary>
        private void _ReConnection()
        {
            try
            {
                try
                {
                    // Abort failures are swallowed so the directory query below still runs.
                    m_mainFtpSession.Abort();
                }
                catch
                {
                }
                // Every exception here lands in the outer catch, so callers never see a failure
                // from this method.
                string curPath = m_mainFtpSession.GetDirectory();
            }
            catch //< 재 접속시도 한 후, 전송 불가 처리
            {
            }
        }
        #endregion


        #region 기타처리 함수
        /// <summary>
        /// 파일퍼미션 변경
        /// </summary>
        /// <param name="permissionValue">파일퍼미션(서버:CHMOD, 윈도우즈: ATTRIB)</param>
        /// <param name="serverPath">파일권한을 바꾸려는 서버파일 절대경로키</param>
        /// <returns>성공여부</returns>
        public bool ChangePermission(string permissionValue, string serverPath)
        {
            try
            {
                // Sends "SITE chmod <value> <path>", for example "chmod 755 /pub/a.txt"; the
                // server has to reply 200.
                Invoke invoke = m_mainFtpSession.Invoke(FtpCommand.SITE, "chmod " + permissionValue + " " + serverPath);
                if (invoke.Response.Code != 200) //< 명령어 실패
                {
                    throw new Exception(invoke.Response.Text);
                }
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                // Failure is only logged; ErrorMsg keeps whatever text it held before.
                return false;
            }
            return true;
        }


        /// <summary>
        /// 파일경로 이동
        /// </summary>
        /// <param name="oldItem">원래 파일 경로</param>
        /// <param name="newItem">이동될 파일 경로</param>
        /// <param name="cmdType">파일 이동모드</param>
        /// <returns>성공여부</returns>
        public bool ItemMove(string oldItem, string newItem, FTPCOMMANDTYPE cmdType)
        {
            try
            {
                // A folder being moved must not be the session's current directory, so the session
                // first changes to the root.
                if (cmdType == FTPCOMMANDTYPE.MOVE_DIR)
                {
                    string workDir = m_mainFtpSession.GetDirectory();
                    if (workDir == oldItem)
                    {
                        m_mainFtpSession.Invoke(FtpCommand.CWD, "/");
                    }
                    workDir = m_mainFtpSession.GetDirectory();
                }
                // Files and folders both move through Rename, and the reply has to be 250.
                Invoke invoke = m_mainFtpSession.Rename(oldItem, newItem);
                if (invoke.Response.Code != 250) //< 명령어 실패
                {
                    throw new Exception(invoke.Response.Text);
                }
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Path가 유효한 지 체크
        /// </summary>
        /// <param name="serverPath">Server Path</param>
        /// <returns>성공여부</returns>
        public bool CheckPath(string serverPath)
        {
            Invoke invoke;
            try
            {
                // A 250 reply means the path exists and also leaves the session in that folder;
                // any other reply returns false without recovery.
                invoke = m_mainFtpSession.Invoke(FtpCommand.CWD, serverPath);
                if (invoke.Response.Code == 250)
                {
                    return true;
                }
                return false;
            }
            catch (System.Net.Sockets.SocketException socketError)
            {
                // 10060 is the Winsock connection-timeout code; only that socket error triggers
                // _ReConnection, and any other socket error just returns false.
                if (socketError.ErrorCode == 10060)
                {
                    _ReConnection();
                }
                return false;
            }
            catch (Exception e)
            {
                string errorMsg = e.Message;                
                // A "550 Failed to change directory" message is an ordinary missing path, so the
                // connection is left alone; any other exception text triggers _ReConnection.
                if (!errorMsg.Contains("Response: 550 Failed to change directory"))
                {
                    _ReConnection();
                }
                return false;
            }
        }

        /// <summary>
        /// Control Session 유지를 위해, NoOp 전송
        /// </summary>
        public void SendMessageNOOP()
        {
            try
            {
                // Skips the keep-alive when disconnected or busy, so NOOP is not pushed onto a
                // command already in progress.
                if (!m_mainFtpSession.Connected)
                {
                    return;
                }
                if (m_mainFtpSession.Busy)
                {
                    return;
                }
                m_mainFtpSession.Invoke(FtpCommand.NOOP);
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
            }
        }


        /// <summary>
        /// Transfer 진행여부를 판단
        /// </summary>
        /// <returns>성공여부</returns>
        public bool CanExecuteCommand()
        {
            // Same two checks as SendMessageNOOP: true only when the session is connected and
            // idle.
            if (!m_mainFtpSession.Connected)
            {
                return false;
            }
            if (m_mainFtpSession.Busy)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Server system type을 얻어옴
        /// </summary>
        public void GetSystemInfo()
        {
            try
            {
                // The SYST reply is not read; failures are only logged.
                Invoke invoke = m_mainFtpSession.Invoke(FtpCommand.SYST);
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
            }
        }


        /// <summary>
        /// FEAT명령시 지원하는 기능 체크 처리
        /// </summary>
        public void GetSystemFeature()
        {
            try
            {
                // Enables passive mode when the FEAT reply contains "PASV" anywhere in its text;
                // passive mode is never switched off here, so an earlier setting stays when PASV
                // is absent.
                string invokeValue = m_mainFtpSession.SendCommand("FEAT");
                if (invokeValue.Contains("PASV"))
                {
                    if (!m_mainFtpSession.Passive)
                    {
                        m_mainFtpSession.Passive = true;
                    }
                }
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
            }
        }
        #endregion
    }
}
