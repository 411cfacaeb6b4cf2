/*
 * Keeps one active Dart PowerTCP Ftp session plus a list of sessions keyed by account and server.
 * ConnectFTP copies the settings from an FtpConnectInfo into a caller-supplied Ftp object and
 * attaches the synchronizing form. It then checks the session by asking for the current remote
 * directory. Only if that call succeeds does it record the account, the host and the object as the
 * connected session. CloseAll and the parameterless CloseFtp end that session, while GetFTP and
 * CloseFtp(hostName, hostIP) work on the list.
 */
using System;

using FTP_API;
using System.Collections;
using Dart.PowerTCP.Ftp;
using System.Windows.Forms;

namespace FTP_API    {
    class FTPManager	{
        #region PRIVATE MEMBER
        /// <summary>
        /// Sessions that GetFTP and CloseFtp(hostName, hostIP) search by Account and Server, taking
        /// the first match in list order.
        /// </summary>
        private ArrayList                 m_USER_FTP        = new ArrayList();
        /// <summary>
        /// Becomes each Ftp's SynchronizingObject in ConnectFTP, so it must be assigned before
        /// ConnectFTP for the session to use it.
        /// </summary>
        private System.Windows.Forms.Form m_SynchForm;
        /// <summary>
        /// Null until a ConnectFTP succeeds. The close methods leave the reference in place after
        /// closing, so it can point at a closed session.
        /// </summary>
        private Dart.PowerTCP.Ftp.Ftp     m_connectedFtp    = null;
        /// <summary>
        /// Set together with m_ftpHost only on a successful ConnectFTP. Both keep the previous
        /// values when a later attempt fails.
        /// </summary>
        private string m_ftpAccount;
        private string m_ftpHost;
        #endregion

        #region PUBLIC PROPERTY
        public System.Windows.Forms.Form SynchForm                 {set{ m_SynchForm = value;}}
        /// <summary>
        /// The setter replaces the session directly, without touching FtpAccount or FtpHost, so
        /// those may then describe another connection.
        /// </summary>
        public Dart.PowerTCP.Ftp.Ftp     ConnectedFtp              {get {return m_connectedFtp;}   set {m_connectedFtp = value;}}
        public string FtpAccount
        {
            get { return m_ftpAccount; }
        }
        public string FtpHost
        {
            get { return m_ftpHost; }
        }

        #endregion

        #region PUBLIC EVENT
        public event SegmentEventHandler   traceEvent;
        public event FtpProgressEventHandler progressEvent;
        public event FileEventHandler      fileEvent;
        #endregion

        /// <summary>
        /// The == string comparison is ordinal and case-sensitive. Returns null when the list is
        /// empty or nothing matches.
        /// </summary>
        public Ftp GetFTP(string hostName, string hostIP)
        {
            Ftp ftp = null;
			
            foreach (Ftp userFTP in m_USER_FTP)	{
				if(userFTP.Account == hostName && userFTP.Server == hostIP)	{					
					ftp = userFTP;				
					break;
				}
			}
			return ftp;
		}

        public void CloseAll()
        {
            if (m_connectedFtp == null) return;

            // Close is tried first, and any exception from it falls back to Abort. Nothing is
            // thrown to the caller.
            if (m_connectedFtp.Connected)
            {
                try
                {
                    m_connectedFtp.Close();
                }
                catch
                {
                    m_connectedFtp.Abort();
                }
            }
        }

        /// <summary>
        /// foreach gives no index, so i counts the entries skipped before the match; with a match
        /// at the third entry, i is 2 at RemoveAt. The break must follow RemoveAt, because changing
        /// an ArrayList during foreach makes the next MoveNext throw.
        /// </summary>
        public void CloseFtp(string hostName, string hostIP)
        {
			int i=0;
            foreach (Ftp userFTP in m_USER_FTP) {
                if (userFTP.Account == hostName && userFTP.Server == hostIP) {
                    if (userFTP.Connected) {
                        try
                        {
                            userFTP.Close();
                        }
                        catch
                        {
                            userFTP.Abort();
                        }
                    }
                    // The entry is removed even if it was not connected. m_connectedFtp is not
                    // cleared, even when it is this same object.
                    m_USER_FTP.RemoveAt(i);
                    break;
                }
				i++;
            }
		}
        /// <summary>
        /// Does the same work as CloseAll.
        /// </summary>
        public void CloseFtp()
        {
            if (m_connectedFtp == null) return;

            if (m_connectedFtp.Connected) {
                try
                {
                    m_connectedFtp.Close();
                }
                catch
                {
                    m_connectedFtp.Abort();
                }
            }
        }

        /// <summary>
        /// Returns WorkResult true and the remote directory in WorkInfo on success, or false and
        /// the exception message on any failure. WorkCode stays 0 in both cases.
        /// </summary>
        public FtpWorkRet ConnectFTP(FtpConnectInfo ftpConnection, Ftp userFTP)
        {
            FtpWorkRet workRet = new FtpWorkRet();

            try
            {
                // HostName goes into Account, and that is the value GetFTP and CloseFtp later
                // compare against hostName.
                userFTP.Account = ftpConnection.HostName;
                userFTP.Server = ftpConnection.HostIP;
                userFTP.Username = ftpConnection.UserName;
                userFTP.Password = ftpConnection.UserPass;
                userFTP.ServerPort = ftpConnection.HostPort;
                userFTP.Passive = ftpConnection.PassiveMode;

                userFTP.SynchronizingObject = m_SynchForm;

                // This is the first request sent to the server. If it throws, the catch reports
                // failure before the manager's fields are assigned, but the settings already
                // copied into userFTP remain.
                string ret = userFTP.GetDirectory();
                workRet.WorkResult = true;
                workRet.WorkInfo = ret;

                m_ftpAccount = ftpConnection.HostName;
                m_ftpHost = ftpConnection.HostIP;

                m_connectedFtp = userFTP;

                return workRet;
            }
            catch (Exception e)
            {
                workRet.WorkResult = false;
                workRet.WorkInfo = e.Message;
                return workRet;
                
            }
        }
    }
}
