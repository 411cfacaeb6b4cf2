/*
 * Keeps one main FTP connection plus a pool of extra connections that copy its server, login, port
 * and passive settings, and records whether each connection is doing file or thumbnail transfers.
 * ConnectFTP must run first: it fills in the main session and stores the server's root path, which
 * ConnectFtpSession later expects an extra session to report before it joins the pool. The main
 * form decides when to create, register, abort or close sessions, and the pool limit comes from
 * the environment config through InitSessionCount. Changes to the pool are made under its SyncRoot
 * lock, but several lookups read it without taking that lock.
 */
using System;
using System.Collections;
using System.Data;
using Dart.PowerTCP.Ftp;
using USER_API;

namespace FTP_API
{
    /// <summary>
    /// Ftp session을 관리하는 Class
    /// </summary>
    class FTPSessionManager
    {
        //FTPSessionManager 인스턴스
        private static FTPSessionManager m_instance;

        //메인 Ftp Session
        private Ftp m_mainFtpSession;
        
        //메인Ftp Session Data Transfer 목적 구분자 
        private FTPTRANSFERDISTINCTION m_mainFtpDistinction;
        
        //기본 Block Size 
        public readonly int DEFAULT_BLOCK_SIZE = 8096;
       
        //최대 생성 제한 Session 수
        private int MAX_CURR_SESSION = 1;

        //보조 Ftp Session List 
        private ArrayList m_subFtpSessionList;

        //보조 Ftp Session ID 일련번호
        private int m_subSessionSeq = -1;

        //ListView의 Mouse Double Clik의 DoEvent 발생 지연 방지용
        private System.Windows.Forms.Form m_synchForm;

        /// <summary>
        /// Root directory the server reported to the main session in ConnectFTP or ReConnectFTP.
        /// ConnectFtpSession treats an extra session as working only when it reports this same
        /// text.
        /// </summary>
        private string m_hostPath = string.Empty;

        //SINGLE MODE 사용 사용 여부
        private bool m_isSingleMode;

        //ImageHost 여부
        private bool m_imageHostFtp;

        //썸네일 다운로드 전용 세션의 ID
        public static readonly string THUMBNAIL_SESSION_ID = "thumbnail_session";

        #region 초기화 & 속성 정의

        /// <summary>
        /// FtpSessionManager의 인스턴스
        /// </summary>
        public static FTPSessionManager Instance
        {
            get
            {
                // The shared instance is created the first time this property is read. The
                // constructor is public, so code that calls it directly gets a separate manager
                // with its own pool.
                if (m_instance == null)
                {
                    m_instance = new FTPSessionManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Set to true by InitSessionCount when the configured count is zero, and by
        /// ConnectFtpSession when the server rejects an extra login while the pool is empty.
        /// </summary>
        public bool IsSingleMode
        {
            get { return m_isSingleMode; }
        }

        /// <summary>
        /// Copied into the main session's SynchronizingObject only inside ConnectFTP, so it must be
        /// set before that call to take effect.
        /// </summary>
        public System.Windows.Forms.Form SynchForm
        {
            set { m_synchForm = value; }
        }


        /// <summary>
        /// Main FTP Session
        /// </summary>
        public Ftp MainFtpSession
        {
            get { return m_mainFtpSession; }
        }

        /// <summary>
        /// Main FTP Session TransferDistinction
        /// </summary>
        public FTPTRANSFERDISTINCTION MainFtpDistinction
        {
            // The main session is not part of the pool, so its file or thumbnail role is kept
            // here. StopThumbNailTransfer, AllTransferAbort and IsRunThumbNailSession use it to
            // decide what happens to the main session.
            get { return m_mainFtpDistinction; }
            set { m_mainFtpDistinction = value; }
        }

        public int MaxSession
        {
            get { return MAX_CURR_SESSION; }
            // Changes the pool limit without touching m_isSingleMode, and overrides whatever
            // InitSessionCount last set.
            set { MAX_CURR_SESSION = value; }
        }

        public bool ImageHostFtp
        {
            get { return m_imageHostFtp; }
            // Only stored and returned here; nothing in this class reads it.
            set { m_imageHostFtp = value; }
        }
        /// <summary>
        /// FTPSessionManager 생성자
        /// </summary>
        public FTPSessionManager()
        {
            //기본세션 인스턴스
            m_mainFtpSession = new Ftp();

            //보조세션 리스트 테이블
            m_subFtpSessionList = new ArrayList();
        }

        /// <summary>
        /// Reads SessionCount from the environment config. A count of zero means single mode with a
        /// limit of 0, so CreateFtpSession always returns null and IsFullSession always returns
        /// true. Any other count becomes the pool limit. For example, a count of 3 allows three
        /// registered extra sessions.
        /// </summary>
        public void InitSessionCount()
        {
            EnvironmentConfig config = EnvironmentConfig.Instance;
            if(config.SessionCount == 0 )
            {
                m_isSingleMode = true;
                MAX_CURR_SESSION = 0;
                return;
            }
            m_isSingleMode = false;
            MAX_CURR_SESSION = config.SessionCount;
        }

        /// <summary>
        /// FTP 접속
        /// </summary>
        /// <param name="connectionInfo">FTP 접속 정보</param>
        /// <returns>True - 접속 성공 False - 접속 실패</returns>
        public FtpWorkRet ConnectFTP(DataRow connectionInfo)
        {
            FtpWorkRet ret = new FtpWorkRet();

            try
            {
                // The site name becomes the main session's Account. TransferAbort compares session
                // ids against this value to recognise the main session, and the thumbnail cleanup
                // uses it as the host key.
                m_mainFtpSession.Account = connectionInfo[UI_API.SITEACCOUNT.SITE_NAME.ToString()].ToString();

                string hostName = connectionInfo[UI_API.SITEACCOUNT.SITE_IP.ToString()].ToString();
                hostName =  hostName.Replace("http://", "");
                hostName = hostName.Replace("https://", "");

                m_mainFtpSession.Server = hostName;

                m_mainFtpSession.Username = connectionInfo[UI_API.SITEACCOUNT.USER_ID.ToString()].ToString();
                m_mainFtpSession.Password = connectionInfo[UI_API.SITEACCOUNT.USER_PASS.ToString()].ToString();
                // int.Parse and bool.Parse throw on a malformed port or passive value. The catch
                // below then reports the message with WorkResult false.
                m_mainFtpSession.ServerPort = int.Parse(connectionInfo[UI_API.SITEACCOUNT.PORT_NUM.ToString()].ToString());
                m_mainFtpSession.Passive = bool.Parse(connectionInfo[UI_API.SITEACCOUNT.PASSIVE_MODE.ToString()].ToString());
                m_mainFtpSession.SynchronizingObject = m_synchForm;

                //사용자 설정 사이즈 Block Size Setting(8096 * User Block Count)
                EnvironmentConfig sysConfig = EnvironmentConfig.Instance; 
                // The block size scales with the user's setting. For example, FtpBlockSize 4 gives
                // 8096 * 4 = 32384 bytes. The same formula is used for every extra session.
                m_mainFtpSession.BlockSize = DEFAULT_BLOCK_SIZE * sysConfig.FtpBlockSize;

                //RootPath Setting
                m_hostPath = m_mainFtpSession.GetDirectory();

                ret.WorkResult = true;
                ret.WorkInfo = m_hostPath;

                //Temp폴더 내 호스트명으로 ThumbNail File Remove
                _ClearOldThumbNailFile(m_mainFtpSession.Account);

                return ret;
            }
            catch (Exception ex)
            {
                // Any step can fail, including a parse error before any server contact. The
                // session is closed only if it reached the connected state.
                if (m_mainFtpSession.Connected)
                {
                    m_mainFtpSession.Close();
                }
                ret.WorkResult = false;
                ret.WorkInfo = ex.Message;
                return ret;
            }
        }

        /// <summary>
        /// Auth해지 후 다시 연결 
        /// </summary>
        public FtpWorkRet ReConnectFTP(string password)
        {
            // Only the password changes. Server, user, port and other settings stay as ConnectFTP
            // left them, so this depends on ConnectFTP having run before.
            FtpWorkRet ret = new FtpWorkRet();

            try
            { 
                m_mainFtpSession.Password = password;
                m_hostPath = m_mainFtpSession.GetDirectory();
                ret.WorkResult = true;
                ret.WorkInfo = m_hostPath;
                
                //Temp폴더 내 호스트명으로 ThumbNail File Remove
                _ClearOldThumbNailFile(m_mainFtpSession.Account);

                return ret;
            }
            catch (Exception ex)
            {
                m_mainFtpSession.Close();
                ret.WorkResult = false;
                ret.WorkInfo = ex.Message;
                return ret;
            }
        }
        
        public Ftp CreateFtpSession()
        {
            // The limit counts only sessions already registered by ConnectFtpSession. A session
            // returned here does not take a slot until that call succeeds, so the caller must
            // register it (or drop it) itself. Returns null when the pool is full, which always
            // happens in single mode.
            if (m_subFtpSessionList.Count < MAX_CURR_SESSION)
            {
                Ftp subSession = new Ftp();
                subSession.Server = m_mainFtpSession.Server;
                subSession.Username = m_mainFtpSession.Username;
                subSession.Password = m_mainFtpSession.Password;
                subSession.ServerPort = m_mainFtpSession.ServerPort;
                subSession.Passive = m_mainFtpSession.Passive;

                //Session 일련번호를 ID로 활용 
                string sessionId = "세션_" + System.Threading.Interlocked.Increment(ref m_subSessionSeq).ToString();
                subSession.Account = sessionId;

                EnvironmentConfig sysConfig = EnvironmentConfig.Instance;
                subSession.BlockSize = DEFAULT_BLOCK_SIZE * sysConfig.FtpBlockSize;

                return subSession;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the Account id, such as
        /// THUMBNAIL_SESSION_ID. No check is made here for an id already used in the pool.
        /// </summary>
        public Ftp CreateFtpSession(string sessionId)
        {
            if (m_subFtpSessionList.Count < MAX_CURR_SESSION)
            {
                Ftp subSession = new Ftp();
                subSession.Server = m_mainFtpSession.Server;
                subSession.Username = m_mainFtpSession.Username;
                subSession.Password = m_mainFtpSession.Password;
                subSession.ServerPort = m_mainFtpSession.ServerPort;
                subSession.Passive = m_mainFtpSession.Passive;

                subSession.Account = sessionId;

                EnvironmentConfig sysConfig = EnvironmentConfig.Instance; 
                subSession.BlockSize = DEFAULT_BLOCK_SIZE * sysConfig.FtpBlockSize;

                return subSession;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region 보조 Ftp Session 생성/삭제

        /// <summary>
        /// FTP Session Connection : Multi session지시를 위한 별도의 FTP SessionConnect
        /// </summary>
        public bool ConnectFtpSession(Ftp ftpSession, FTPTRANSFERDISTINCTION ftpDistriction)
        {
            // Registers an extra session only after it has proved it can talk to the server. It
            // succeeds when GetDirectory returns the same root path as the main session. Otherwise
            // the text is the error message from _CheckConnectFtpSession.
            try
            {
                string connectUrl = _CheckConnectFtpSession(ftpSession);
                if (m_hostPath == connectUrl)
                {
                    FtpSet set = new FtpSet();
                    set.FtpSession = ftpSession;
                    set.TrasferDistinction = ftpDistriction;
                    lock (m_subFtpSessionList.SyncRoot)
                    {
                        m_subFtpSessionList.Add(set);
                    }

                    return true;
                }
                else
                {
                    // Reply code 530 means the login was refused. If no extra session has been
                    // registered yet, the manager falls back to single mode. If some already work,
                    // it just reports failure for this one.
                    if (connectUrl.Contains("Response: 530"))
                    {
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, this.GetType(), "SINGLE SESSION MODE으로 설정 됩니다");
                        if (m_subFtpSessionList.Count == 0)
                        {
                            m_isSingleMode = true;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ID생성 : FTP서버 명령 구분
        /// </summary>
        /// <returns></returns>
        public string GenerateId()
        {
            // Builds an id by multiplying (byte + 1) over the 16 GUID bytes. Each factor is
            // between 1 and 256, and the long product wraps in C#'s default unchecked arithmetic.
            // The current tick count is then subtracted, and the result is formatted as lowercase
            // hex.
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= ((int)b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// FTp SubSession의 연결 확인
        /// </summary>
        /// <param name="subSession"></param>
        /// <returns></returns>
        private string _ConnectSubSession(Ftp subSession)
        {
            // Returns the server's current directory on success, or the exception message on
            // failure. The caller tells these apart only by comparing the string with the expected
            // path.
            try
            {
                return subSession.GetDirectory();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// FTp SubSession의 연결 확인
        /// </summary>
        /// <param name="ftpSession"></param>
        /// <returns></returns>
        private string _CheckConnectFtpSession(Ftp ftpSession)
        {
            // Probe used by ConnectFtpSession. Failure is reported as the exception text instead
            // of by throwing, which is why ConnectFtpSession can search the message for the 530
            // reply.
            try
            {
                return ftpSession.GetDirectory();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public Ftp GetFtpSession(string sessionId)
        {
            // Linear search by Account that returns the first match, or null if the id is not in
            // the pool. The main session is never found here, because it is not in the pool.
            foreach (FtpSet set in m_subFtpSessionList)
            {
                if (set.FtpSession.Account == sessionId)
                {
                    return set.FtpSession;
                }
            }
            return null;
        }

        public bool IsFullSession()
        {
            // Full when the registered count has reached the limit. With a limit of 0 (single
            // mode), this always returns true.
            if (m_subFtpSessionList.Count < MAX_CURR_SESSION)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// FTP Session Close
        /// </summary>
        public void CloseSession(string sessionId)
        {
            try
            {
                lock (m_subFtpSessionList.SyncRoot)
                {
                    // Walks the list backwards and stops at the first matching id, so only one
                    // entry is removed even if ids repeat. The whole removal happens under the
                    // pool lock.
                    for (int i = m_subFtpSessionList.Count - 1; i >= 0; i--)
                    {
                        FtpSet set = (FtpSet)m_subFtpSessionList[i];
                        if ((set != null) && (set.FtpSession.Account == sessionId))
                        {
                            if (set.FtpSession.Connected)
                            {
                                try
                                {
                                    // If a polite Close throws, Abort is used instead so the entry
                                    // can still be dropped from the pool.
                                    set.FtpSession.Close();
                                }
                                catch
                                {
                                    set.FtpSession.Abort();
                                }
                            }
                            m_subFtpSessionList.Remove(set);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), ex.Message);
            }
        }
        #endregion

        #region Connection 해제 메소드

        /// <summary>
        /// DB연결 Cancel시 호출
        /// </summary>
        public void CancelConnection()
        {
            try
            {
                // Any error from closing is ignored, so a cancel never throws to the caller.
                m_mainFtpSession.Close();
            }
            catch { }
        }

        /// <summary>
        /// FTP Session Close
        /// </summary>
        public void CloseAllSession()
        {
            try
            {
                #region Main Ftp Session
                // A running transfer is aborted before Close, and Abort is used if Close throws.
                // The main session object stays in place to be reused by a later ConnectFTP.
                if (m_mainFtpSession.Connected)
                {
                    if (m_mainFtpSession.Busy)
                    {
                        m_mainFtpSession.AbortTransfer();
                    }
                    try
                    {
                        m_mainFtpSession.Close();
                    }
                    catch
                    {
                        m_mainFtpSession.Abort();
                    }
                }
                #endregion

                #region Sub Ftp Session

                // The sessions are closed while iterating without the lock. The lock is taken only
                // for the Clear that follows.
                foreach (FtpSet set in m_subFtpSessionList)
                {
                    if (set.FtpSession.Connected)
                    {
                        if (set.FtpSession.Busy)
                        {
                            set.FtpSession.AbortTransfer();
                        }
                        try
                        {
                            set.FtpSession.Close();
                        }
                        catch
                        {
                            set.FtpSession.Abort();
                        }
                    }
                }
                lock (m_subFtpSessionList.SyncRoot)
                {
                    m_subFtpSessionList.Clear();
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged under the FTPCacheManager type rather than this class.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FTPCacheManager), ex.Message);
            }
        }


        public int UseableSession()
        {
            // Number of free pool slots. For example, a limit of 3 with 1 registered session gives
            // 2. It can go below zero if MaxSession is lowered under the current count.
            return MAX_CURR_SESSION - m_subFtpSessionList.Count;
        }


        public bool ExistsThumbNailSession()
        {
            // Looks at pool sessions only. IsRunThumbNailSession also considers the main session.
            foreach (FtpSet set in m_subFtpSessionList)
            {
                if (set.TrasferDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// FTP Session Districiton Return
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public FTPTRANSFERDISTINCTION GetFtpDistinction(string sessionId)
        {
            foreach (FtpSet set in m_subFtpSessionList)
            {
                if (set.FtpSession.Account == sessionId)
                {
                    return set.TrasferDistinction;
                }
            }
            // An id not found in the pool, including the main session's id, is reported as a file
            // transfer.
            return FTPTRANSFERDISTINCTION.FILE_TRANSFER;
        }

        public void ChangeFtpDistiction(string sessionId, FTPTRANSFERDISTINCTION newDistiction)
        {
            foreach (FtpSet set in m_subFtpSessionList)
            {
                if (set.FtpSession.Account == sessionId)
                {
                    // Only the first session with this id is relabelled. An unknown id changes
                    // nothing.
                    set.TrasferDistinction = newDistiction;
                    break;
                }
            }
        }

        public void StopThumbNailTransfer()
        {
            try
            {
                //Main Session이 Thumbnail 이라면.
                if (m_mainFtpDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
                {
                    // When the main session holds the thumbnail role, only its transfer is aborted
                    // and its role reset to file transfer. It stays open, and pool sessions are
                    // left untouched in this branch.
                    if (m_mainFtpSession.Busy)
                    {
                        m_mainFtpSession.AbortTransfer();
                    }

                    m_mainFtpDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, this.GetType(), "Thumnail DownLoad Main Session AbortedTransfer");
                }
                else 
                {
                    string sessionId = "";
                    string msg = "";
                    // Iterates over a copy of the list because matching entries are removed inside
                    // the loop, which would otherwise break enumeration of the ArrayList. Every
                    // thumbnail session is closed and removed, not just the first one.
                    foreach (FtpSet set in m_subFtpSessionList.ToArray())
                    {
                        if (set.TrasferDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
                        {
                            if (set.FtpSession.Busy)
                            {
                                set.FtpSession.AbortTransfer();
                            }

                            try
                            {
                                set.FtpSession.Close();
                            }
                            catch
                            {
                                set.FtpSession.Abort();
                            }

                            lock (m_subFtpSessionList.SyncRoot)
                            {
                                m_subFtpSessionList.Remove(set);
                            }

                            // The Account is read after the session has been closed and removed,
                            // and is used only for the log message.
                            sessionId = set.FtpSession.Account;
                            msg = "Thumnail DownLoad [" + sessionId + "] AbortedTransfer";
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, this.GetType(),msg);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), "StopThumbNailTransfer ERROR :" + ex.Message);
            }
        }

        public bool IsRunThumbNailSession()
        {
            // True if either the main session or any pool session is marked for thumbnail
            // transfer.
            if (m_mainFtpDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
            {
                return true;
            }
            foreach (FtpSet set in m_subFtpSessionList)
            {
                if (set.TrasferDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
                {
                    return true;
                }
            }

            return false;
        }

        public bool TransferAbort(string ftpSessionId)
        {
            try
            {
                // A main-session match is recognised by its Account, which is the site name set in
                // ConnectFTP. If the id matches neither the main session nor the pool, nothing
                // happens and the method still returns true.
                if (ftpSessionId == m_mainFtpSession.Account)
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, this.GetType(), "[ MAIN SESSION ] AbortingTransfer....");
                    m_mainFtpSession.AbortTransfer();
                }
                else
                {
                    Ftp ftpSession = GetFtpSession(ftpSessionId);
                    if (ftpSession != null)
                    {
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, this.GetType(), "[" + ftpSessionId + "] AbortingTransfer....");
                        ftpSession.AbortTransfer();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 작업취소 요청시 Main, Sub, 모든 Ftp를 전부 Close
        /// </summary>
        public void AllTransferAbort()
        {
            try
            {
                //Main에서 File 전송시
                if (m_mainFtpDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    // The main session's transfer is aborted only when it is doing file transfer,
                    // so a thumbnail download on it keeps running. Pool sessions are closed
                    // whatever their role, and the pool is emptied.
                    if (m_mainFtpSession.Busy)
                    {
                        m_mainFtpSession.AbortTransfer();
                    }
                }
                foreach (FtpSet set in m_subFtpSessionList)
                {
                    if (set.FtpSession.Connected)
                    {
                        if (set.FtpSession.Busy)
                        {
                            set.FtpSession.AbortTransfer();
                        }
                        try
                        {
                            set.FtpSession.Close();
                        }
                        catch
                        {
                            set.FtpSession.Abort();
                        }
                    }
                }
                lock (m_subFtpSessionList.SyncRoot)
                {
                    m_subFtpSessionList.Clear();
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), ex.Message);
            }
        }
        
        /// <summary>
        /// Main Ftp Connected 
        /// </summary>
        /// <returns>True : 연결 상태, False : Close 상태</returns>
        public bool MainFtpConnected()
        {
            if (m_mainFtpSession == null)
            {
                return false;
            }

            return m_mainFtpSession.Connected;
        }

        /// <summary>
        /// Main Ftp Connected 
        /// </summary>
        /// <returns>True : 연결 상태, False : Close 상태 또는 다른 작업 중</returns>
        public bool MainFtpCanCommand()
        {
            if (m_mainFtpSession == null)
            {
                return false;
            }
            
            // Ready means connected and idle. A busy main session reports false, so callers do not
            // send a second command during a transfer.
            if(m_mainFtpSession.Connected == false)
            {
                return false;
            }
            
            if(m_mainFtpSession.Busy)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void RefreshConnect()
        {
            try
            {
                // Sends a directory query to the server and discards both the result and any
                // exception.
                m_mainFtpSession.GetDirectory();
            }
            catch
            {
            }
        }

        //도메인을 ip로 변환
        private string _DomainChangeIpAddress(string domainName)
        {
            try
            {
                // If DNS returns several addresses, each one overwrites the last, so the final
                // entry is returned. An empty result or a lookup error gives an empty string.
                string ip = "";
                System.Net.IPAddress[] addr = System.Net.Dns.GetHostAddresses(domainName);
                foreach (System.Net.IPAddress ipaddr in addr)
                {
                    ip = ipaddr.ToString();
                }

                return ip;
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), e.Message);
                return "";
            }

        }

        //Temp폴더 내 호스트명으로 존재하는 잔여 ThumbNail File Remove
        private void _ClearOldThumbNailFile(string hostName)
        {
            System.Threading.Thread oldThumbFileClearThread;
            // The thread is left with default settings, so it is a foreground thread. The process
            // will not exit until the cleanup finishes.
            oldThumbFileClearThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Thread_OldThumbNailFileClear));
            oldThumbFileClearThread.Start(hostName);
        }

        private void Thread_OldThumbNailFileClear(object data)
        {
            string hostName = (string)data;
            ThumbNailFileDelete thumbnailFileDel = new ThumbNailFileDelete();
            thumbnailFileDel.RemoveOldThumbNailFile(hostName);
            
        }

        public void ReSetSubSession()
        {
            // Used only in multi-session mode. Once both the upload queue and the thumbnail queue
            // are empty, every pool session is closed so that later transfers start from fresh
            // connections.
            if (m_isSingleMode == false)
            {
                //멀티세션으로 이용하는 경우 Main Upload목록과 Thumnail 목록이 존재하지 않을 때 상속된 Sub세션을 삭제하여 새로 다시 할당 될 수 있도록...
                PrireMex.frm_FTPMain MainForm = (PrireMex.frm_FTPMain)System.Windows.Forms.Application.OpenForms["frm_FTPMain"];

                if(MainForm == null)
                {
                    //프로그램 초기설치 후 Main에서 DB부풀리기(최초 Ftp접속이 실행되는 시기가 Setup)하면서 새로운 계정을 생성할때 Account는 Null오류를 발생시킴 
                    return;
                }

                //Session 사용 예외처리
                lock (MainForm.FtpTransferQueueTable.Rows.SyncRoot)
                {
                    if (MainForm.FtpTransferQueueTable.Rows.Count != 0)
                    {
                        return;
                    }
                    if(MainForm.FtpThumbNailQueueTable.Rows.Count != 0)
                    {
                        return;
                    }
                    // Nothing to close, so the pool lock is not taken.
                    if (m_subFtpSessionList.Count == 0)
                    {
                        return;
                    }

                    lock (m_subFtpSessionList.SyncRoot)
                    {
                        // Busy sessions have their transfer aborted first. If Close throws, Abort
                        // is used so that the loop always reaches the clear.
                        foreach (FtpSet set in m_subFtpSessionList)
                        {
                            if (set.FtpSession.Connected)
                            {
                                if (set.FtpSession.Busy)
                                {
                                    set.FtpSession.AbortTransfer();
                                }
                                try
                                {
                                    set.FtpSession.Close();
                                }
                                catch
                                {
                                    set.FtpSession.Abort();
                                }
                            }
                        }

                        // Clearing the pool frees its slots for later CreateFtpSession calls.
                        m_subFtpSessionList.Clear();
                    }
                }

            }
        }
        #endregion

    }
}
