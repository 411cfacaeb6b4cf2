/*
 * Handles the events raised by PowerTCP Ftp sessions, plus a few helpers that read the form's
 * trees and switch its toolbar buttons. The end-of-get and end-of-put handlers find the session by
 * the sender's Account and look up whether it does file or thumbnail transfer. On success they
 * mark the work done in the shared FtpWorkQueueState singleton and in lsv_transfer. On failure
 * they retry through FTPRetransferManager up to m_envConfig.RetryTransfer. Unless a retry was
 * started, each handler ends by calling _CreateWorkSession with the same account and transfer kind
 * so the session takes its next work. The trace and invoke handlers write to listBox_Msg through
 * WriteFtpLog, and the busy and connect handlers set the image of the third status bar panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Data;
using Dart.PowerTCP.Ftp;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;

namespace PrireMex
{
    public partial class  frm_FTPMain : System.Windows.Forms.Form
    {

        #region FTP TEST
        #region 싱글톤 스래드 FTP

        /// <summary>
        /// 파일 다운로드 완료 이벤트
        /// 
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 정보</param>
        public void FTP_End_Get(object sender, FileEventArgs e)
        {
            // The sender's Account is the key for every lookup below: the work queue, the retry
            // counts, the transfer list rows and the table of transfer kinds.
            string ownerId = ((Dart.PowerTCP.Ftp.Ftp)sender).Account;        //ftp Account
            string logmsg = string.Empty;
            //스래드 작업구분 (다운로드 or 썸네일 다운로드)
            FTP_API.FTPTRANSFERDISTINCTION workThreadDist = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
            // The main session keeps its transfer kind in its own field, so it is compared first;
            // every other session's kind is looked up by account. One of the two branches always
            // overwrites the FILE_TRANSFER starting value.
            if (ownerId == this.m_ftpSession.MainFtpSession.Account)
            {
                workThreadDist = this.m_ftpSession.MainFtpDistinction;
            }
            else
            {
                workThreadDist = this.m_ftpSession.GetFtpDistinction(ownerId);
            }
            // 파일다운로드 완료 큐에서 작업 꺼냄 
            USER_API.FtpWorkQueueState queueMger = USER_API.FtpWorkQueueState.Instance;

            // A null Exception means the transfer succeeded. On success the queue entry is matched
            // by remote file name; on failure it is fetched as the session's current row.
            if (e.Exception == null)
            {
                // Only a file transfer updates the transfer list here; a thumbnail download is
                // completed in the queue and handed to a separate thread.
                if (workThreadDist == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    queueMger.WorkCompleted(e.File.RemoteFileName, ownerId);
                    //ftp 작업 현황 표시  그리드 
                    UI_API.UpdateTransferState.TransferComplete(this.lsv_transfer, e.File.RemoteFileName, ownerId);
                }
                else
                {
                    //썸네일 이미지를 위해 로컬에 다운로드 한 파일을 이미지 객체로 변환후 DB에 파일데이터 넣기                    
                    queueMger.ThumbNailWorkCompleted(e.File.RemoteFileName, ownerId);
                    // The event args are passed to a new thread so WorkerThread_ThumbnailUpdate
                    // runs off the event thread. The thread is not joined, so this handler goes on
                    // to log and start the next work without waiting for it.
                    ParameterizedThreadStart ps = new ParameterizedThreadStart(WorkerThread_ThumbnailUpdate);
                    Thread workStartThread = new Thread(ps) { Name = "ThumbNail Update" };
                    workStartThread.Start(e);

                }
                //로그기록
                logmsg = "DOWNLOAD COMPLETED [" + e.File.RemoteFileName + "] -->[" + e.File.LocalFileName + "]";
                logmsg = logmsg + " FTP 세션아이디[" + ownerId + "] 파일다운로드 완료 작업큐를 다시 가져 옵니다";
                // This info entry is written only on the success path; failures are logged in the
                // branches below.
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), logmsg);                
            }
            else
            {
                //메인스래드 다운로드
                if (workThreadDist == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    // The failed row is the session's current file transfer row. When none is
                    // returned, nothing is marked or retried, and the handler goes straight to
                    // starting the next work.
                    DataRow drWork = queueMger.GetFileTransferData(ownerId);
                    if (drWork != null)
                    {
                        string fileKey = drWork[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();
                        // Only this write is made under a lock on the row itself. It tags the row
                        // as being retried before the retry count is checked, and the tag stays on
                        // the row when the retry limit is reached.
                        lock (drWork)
                        {
                            drWork[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = USER_API.OVERLAPMODE.RETRY_TRANSFER.ToString();
                        }
                        FTP_API.FTPRetransferManager reTransfer = FTP_API.FTPRetransferManager.Instance;
                        // TransferCount gives how many retries have already been logged for this
                        // session and file key.
                        int transferCount = reTransfer.TransferCount(ownerId, fileKey);

                        //재전송 처리
                        if (transferCount <= (this.m_envConfig.RetryTransfer - 1))
                        {
                            // Retries happen while the count is below RetryTransfer. With
                            // RetryTransfer 3, counts 0, 1 and 2 log one more attempt and restart
                            // the same row, while a count of 3 ends it as an error. With
                            // RetryTransfer 0, no count of zero or more retries.
                            reTransfer.AddTransferLog(ownerId, fileKey);
                            USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), 
                                                   string.Format("RETRY DOWNLOAD :[{0}]",fileKey));
                            // The row is restarted on the same session. The early return skips
                            // _CreateWorkSession below, so the session is not given new work while
                            // the retry runs.
                            _StartMultiTransfer(ownerId, drWork);
                            return;
                        }
                        // Once retries are used up, the count for this key is cleared, the queue
                        // records an error end, the list row shows the error and the file name is
                        // written to the transfer log.
                        reTransfer.RemoveTransferLog(ownerId, fileKey);
                        queueMger.FileTransferWorkErrorEnd(ownerId, fileKey);
                        UI_API.UpdateTransferState.TransferError(this.lsv_transfer, fileKey, ownerId);
                        FTP_API.FTPTransferLog error_Trace = FTP_API.FTPTransferLog.Instance;
                        error_Trace.InsertLog("[DOWNLOAD ERROR] " + drWork[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString());
                    }
                }
                else if (workThreadDist == FTP_API.FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
                { //스래드 다운로드
                    // For a failed thumbnail download the row is read only to log its key.
                    // ThumbNailTransferWorkErrorEnd is called whether or not a row was found, and
                    // thumbnails are never retried.
                    DataRow drWork = queueMger.GetThumbNailFileTransferData(ownerId);
                    if (drWork != null)
                    {
                        USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain),
                                                      string.Format("ThumbNailDownLoad DOWNLOAD :[{0}]", drWork[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()]));
                    }
                    queueMger.ThumbNailTransferWorkErrorEnd(ownerId);
                }
            }
            //새로운 작업스래드
            FTP_API.FtpTransferModel transMode = new FTP_API.FtpTransferModel();
            // Success and exhausted failure both reach this point: a new work session for the same
            // account and transfer kind is created so the session goes on with its queue.
            transMode.SessionId = ownerId;
            transMode.TransferDistinction = workThreadDist;
            _CreateWorkSession(transMode);
        }

        /// <summary>
        /// 파일 업로드 완료 이벤트
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 정보</param>
        public void FTP_End_Put(object sender, FileEventArgs e)
        {

            // Uploads identify their session the same way as downloads, by the sender's Account.
            string ownerId = ((Ftp)sender).Account;        //ftp Account
            string logmsg = string.Empty;

            // 파일다운로드 완료 큐에서 작업 꺼냄 
            USER_API.FtpWorkQueueState queueMger = USER_API.FtpWorkQueueState.Instance;
            //스래드 작업구분 (다운로드 or 썸네일 다운로드)
            FTP_API.FTPTRANSFERDISTINCTION workThreadDist = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
            // The transfer kind is found as in FTP_End_Get, but here it only feeds the next work
            // session; the success and failure paths do not branch on it.
            if (ownerId == this.m_ftpSession.MainFtpSession.Account)
            {
                workThreadDist = this.m_ftpSession.MainFtpDistinction;
            }
            else
            {
                workThreadDist = this.m_ftpSession.GetFtpDistinction(ownerId);
            }
            if (e.Exception == null)
            {
                // Every successful upload is completed by remote file name, with no thumbnail
                // branch.
                queueMger.WorkCompleted(e.File.RemoteFileName, ownerId);

                //ftp 작업 현황 표시  그리드
                UI_API.UpdateTransferState.TransferComplete(this.lsv_transfer, e.File.RemoteFileName, ownerId);
            }
            else
            {

                // On failure the session's current row is fetched; a null row skips the retry
                // handling and goes on to the next work session.
                DataRow drWork = queueMger.GetFileTransferData(ownerId);
                if (drWork != null)
                {
                    string fileKey = drWork[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();
                    lock (drWork)
                    {
                        // As for downloads, the row is tagged for retry under its own lock before
                        // the count decides whether a retry happens.
                        drWork[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = USER_API.OVERLAPMODE.RETRY_TRANSFER.ToString();
                    }
                    FTP_API.FTPRetransferManager reTransfer = FTP_API.FTPRetransferManager.Instance;
                    int transferCount = reTransfer.TransferCount(ownerId, fileKey);
                  
                    //재전송 처리
                    if (transferCount <= (this.m_envConfig.RetryTransfer - 1))
                    {
                        // Same limit as downloads: the upload is retried while the logged count is
                        // below RetryTransfer. For example, with RetryTransfer 2, counts 0 and 1
                        // retry and a count of 2 ends the work as an error.
                        reTransfer.AddTransferLog(ownerId, fileKey);
                        USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), 
                                                      string.Format("RETRY UPLOAD :[{0}]",fileKey));
                        // Returning here keeps _CreateWorkSession from running while the retried
                        // upload is in progress.
                        _StartMultiTransfer(ownerId, drWork);
                        return;
                    }
                    // After the last allowed attempt, the retry count is cleared so a later upload
                    // of the same key starts again from zero.
                    reTransfer.RemoveTransferLog(ownerId, fileKey);
                    queueMger.FileTransferWorkErrorEnd(ownerId, fileKey);
                    UI_API.UpdateTransferState.TransferError(this.lsv_transfer, fileKey,ownerId);
                    FTP_API.FTPTransferLog error_Trace = FTP_API.FTPTransferLog.Instance;
                    error_Trace.InsertLog("[UPLOAD ERROR] " + drWork[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString());
                }
            }
            //새로운 작업스래드
            FTP_API.FtpTransferModel transMode = new FTP_API.FtpTransferModel();
            // The next work session reuses the account and the transfer kind found at the start.
            transMode.SessionId = ownerId;
            transMode.TransferDistinction = workThreadDist;
            _CreateWorkSession(transMode);

        }

        /// <summary>
        /// Writes the command and the reply of a finished Invoke call to the message list, or only
        /// the exception message when the call failed.
        /// </summary>
        public void FTP_End_Invoke(object sender, InvokeEventArgs e)
        {
            // Check if any exception occurred.
            if (e.Exception == null)
            {
                // Display the FTP request and response. 
                WriteFtpLog("Command issued " + e.Request);
                WriteFtpLog("Response received " + e.Response);
            }
            else
            {
                // Display any error. 
               WriteFtpLog("Error: " + e.Exception.Message);
            }
        }
        #endregion

        #region 멀티스래드  FTP



        /// <summary>
        /// FTP 명령 및 응답 로그 표시
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        public void Multi_FTP_Trace_Event(object sender, SegmentEventArgs e)
        {
            // Any exception while parsing or logging a segment is swallowed, so trace handling
            // never throws back into the Ftp component. For example, a segment shorter than four
            // characters makes Substring throw, and that segment is not logged.
            try
            {
                // Write the FTP command or response and direction in the FTP log.
                string account = ((Ftp)sender).Account;         //ftp Account
                // Sent segments get the prefix ">> " and received ones get "<< ".
                string transObject = e.Segment.Sent ? ">> " : "<< ";
                string transMsg = e.Segment.ToString();

                if (transMsg.Substring(0, 4) == "PASS")
                {
                    // A PASS command keeps only its verb, and the rest of the line is replaced by
                    // a fixed mask so the password does not reach the log.
                    transMsg = transMsg.Substring(0, 4) + " ########";
                }
               
                string CRLF = "\r\n";                
                string separator = "「";
                // Each CRLF becomes the separator character and the text is split on it, so a
                // multi-line reply becomes one list entry per line. A trailing CRLF leaves an
                // empty last piece: "220 Ready\r\n" logs "<< 220 Ready" and then "<< ".
                string srcMsg = transMsg.Replace(CRLF, separator);

                string[] arrStr = srcMsg.Split(new char[] { '「' });
                for (int index = 0; index < arrStr.Length; index++)
                {
                    WriteFtpLog(transObject + arrStr[index].ToString());
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 파일 전송 진행상황 표시
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        public void Multi_FTP_Progress_Event(object sender, FtpProgressEventArgs e)
        {
            // Unlike FTP_Progress_Event, failures here are written to the application event log
            // instead of being ignored.
            try
            {
                string account = ((Dart.PowerTCP.Ftp.Ftp)sender).Account;         //ftp Account
                string fileName = e.FileName;
                USER_API.FtpProgressEventParameter progParam = new USER_API.FtpProgressEventParameter();
                progParam.EventArgs = e;
                progParam.FtpSessionId = account;
                // The list row for this account is updated from the progress args, with
                // FILE_DOWNLOAD passed as the mode.
                UI_API.UpdateTransferState.UpdateTrasferInfo(this.lsv_transfer, e, account, UI_API.TRANSFERMODE.FILE_DOWNLOAD);
            }
            catch (Exception ex)
            {
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), ex.Message);
            }
        }



        /// <summary>
        ///  파일 다운로드 완료 이벤트
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트  매개변수</param>
        public void Multi_FTP_End_Get(object sender, FileEventArgs e)
        {
            // Follows the same flow as FTP_End_Get, with the differences noted below.
            string ownerId = ((Dart.PowerTCP.Ftp.Ftp)sender).Account;        //ftp Account
            string logmsg = string.Empty;
            //스래드 작업구분 (다운로드 or 썸네일 다운로드)
            FTP_API.FTPTRANSFERDISTINCTION workThreadDist = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
            if (ownerId == this.m_ftpSession.MainFtpSession.Account)
            {
                workThreadDist = this.m_ftpSession.MainFtpDistinction;
            }
            else
            {
                workThreadDist = this.m_ftpSession.GetFtpDistinction(ownerId);
            }
            // 파일다운로드 완료 큐에서 작업 꺼냄 
            USER_API.FtpWorkQueueState queueMger = USER_API.FtpWorkQueueState.Instance;

            if (e.Exception == null)
            {
                if (workThreadDist == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    queueMger.WorkCompleted(e.File.RemoteFileName, ownerId);
                    //ftp 작업 현황 표시  그리드 
                    UI_API.UpdateTransferState.TransferComplete(this.lsv_transfer, e.File.RemoteFileName, ownerId);
                }
                else
                {
                    //썸네일 이미지를 위해 로컬에 다운로드 한 파일을 이미지 객체로 변환후 DB에 파일데이터 넣기                    
                    queueMger.ThumbNailWorkCompleted(e.File.RemoteFileName);
                    // Here the thumbnail entry is completed by remote file name alone, whereas
                    // FTP_End_Get also passes the account. The args then go to the same worker
                    // method on a thread named "Worker Thread".
                    ParameterizedThreadStart ps = new ParameterizedThreadStart(WorkerThread_ThumbnailUpdate);
                    Thread workStartThread = new Thread(ps) { Name = "Worker Thread" };
                    workStartThread.Start(e);

                }
                //로그기록
                logmsg = "DOWNLOAD COMPLETED [" + e.File.RemoteFileName + "] -->[" + e.File.LocalFileName + "]";
                logmsg = logmsg + " FTP 세션아이디[" + ownerId + "] 파일다운로드 완료 작업큐를 다시 가져 옵니다";
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), logmsg);                
            }
            else
            {
                //메인스래드
                if (workThreadDist == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    DataRow drWork = queueMger.GetFileTransferData(ownerId);
                    if (drWork != null)
                    {
                        string fileKey = drWork[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();
                        lock (drWork)
                        {
                            drWork[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = USER_API.OVERLAPMODE.RETRY_TRANSFER.ToString();
                        }
                        FTP_API.FTPRetransferManager reTransfer = FTP_API.FTPRetransferManager.Instance;
                        int transferCount = reTransfer.TransferCount(ownerId, fileKey);
                       
                        //재전송 처리
                        if (transferCount <= (this.m_envConfig.RetryTransfer - 1))
                        {
                            reTransfer.AddTransferLog(ownerId, fileKey);
                            // The retry entry is logged at MSG_INFO level here, where FTP_End_Get
                            // logs it at MSG_ERROR.
                            USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain),
                                                          string.Format("RETRY DOWNLOAD :[{0}]",fileKey));
                            _StartMultiTransfer(ownerId, drWork);
                            return;
                        }
                        reTransfer.RemoveTransferLog(ownerId, fileKey);
                        queueMger.FileTransferWorkErrorEnd(ownerId, fileKey);
                        UI_API.UpdateTransferState.TransferError(this.lsv_transfer, fileKey, ownerId);
                        FTP_API.FTPTransferLog error_Trace = FTP_API.FTPTransferLog.Instance;
                        error_Trace.InsertLog("[DOWNLOAD ERROR] " + drWork[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString());
                    }
                }
                else
                { //스래드 다운로드
                    // Any transfer kind other than FILE_TRANSFER ends as a thumbnail error without
                    // reading or logging the row, and without a retry.
                    queueMger.ThumbNailTransferWorkErrorEnd(ownerId);
                }
            }
            //새로운 작업스래드
            FTP_API.FtpTransferModel transMode = new FTP_API.FtpTransferModel();
            transMode.SessionId = ownerId;
            transMode.TransferDistinction = workThreadDist;
            // As in the other end handlers, this point is reached unless a retry returned early.
            _CreateWorkSession(transMode);
        }

        /// <summary>
        /// 파일 업로드 완료 이벤트
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 정보</param>
        public void Multi_FTP_End_Put(object sender, FileEventArgs e)
        {

            // Same flow as FTP_End_Put: success completes by remote file name, and failure retries
            // up to RetryTransfer.
            string ownerId = ((Dart.PowerTCP.Ftp.Ftp)sender).Account;        //ftp Account
            string logmsg = string.Empty;

            //스래드 작업구분 (다운로드 or 썸네일 다운로드)
            FTP_API.FTPTRANSFERDISTINCTION workThreadDist = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
            if (ownerId == this.m_ftpSession.MainFtpSession.Account)
            {
                workThreadDist = this.m_ftpSession.MainFtpDistinction;
            }
            else
            {
                workThreadDist = this.m_ftpSession.GetFtpDistinction(ownerId);
            }
            // 파일다운로드 완료 큐에서 작업 꺼냄 
            USER_API.FtpWorkQueueState queueMger = USER_API.FtpWorkQueueState.Instance;
            if (e.Exception == null)
            {
                queueMger.WorkCompleted(e.File.RemoteFileName, ownerId);

                //ftp 작업 현황 표시  그리드
                UI_API.UpdateTransferState.TransferComplete(this.lsv_transfer, e.File.RemoteFileName, ownerId);
                
            }
            else
            {

                DataRow drWork = queueMger.GetFileTransferData(ownerId);
                if (drWork != null)
                {
                    string fileKey = drWork[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();
                    lock (drWork)
                    {
                        // The retry tag is written under a lock on the row, as in the other end
                        // handlers.
                        drWork[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = USER_API.OVERLAPMODE.RETRY_TRANSFER.ToString();
                    }
                    FTP_API.FTPRetransferManager reTransfer = FTP_API.FTPRetransferManager.Instance;
                    int transferCount = reTransfer.TransferCount(ownerId, fileKey);                   
                    //재전송 처리
                    if (transferCount <= (this.m_envConfig.RetryTransfer - 1))
                    {
                        // A retry is logged at MSG_INFO here, where FTP_End_Put uses MSG_ERROR.
                        reTransfer.AddTransferLog(ownerId, fileKey);
                        USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_INFO, typeof(frm_FTPMain), 
                                                      string.Format("RETRY UPLOAD :[{0}]",fileKey));
                        _StartMultiTransfer(ownerId, drWork);
                        return;
                    }
                    // The file name is read from the row before the queue records the error end,
                    // and is then used for the transfer log entry.
                    string errorFile = drWork[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();
                    reTransfer.RemoveTransferLog(ownerId, fileKey);
                    queueMger.FileTransferWorkErrorEnd(ownerId, fileKey);
                    UI_API.UpdateTransferState.TransferError(this.lsv_transfer, fileKey, ownerId);
                    FTP_API.FTPTransferLog error_Trace = FTP_API.FTPTransferLog.Instance;
                    error_Trace.InsertLog("[UPLOAD ERROR] " + errorFile);
                }
            }
            //새로운 작업스래드
            FTP_API.FtpTransferModel transMode = new FTP_API.FtpTransferModel();
            transMode.SessionId = ownerId;
            transMode.TransferDistinction = workThreadDist;
            // The session goes on with its next work whether the upload succeeded or failed for
            // good.
            _CreateWorkSession(transMode);
        }
        /// <summary>
        /// Logs a finished Invoke call exactly as FTP_End_Invoke does.
        /// </summary>
        public void Multi_FTP_End_Invoke(object sender, InvokeEventArgs e)
        {
            // Check if any exception occurred.
            if (e.Exception == null)
            {
                // Display the FTP request and response. 
                WriteFtpLog("Command issued " + e.Request);
                WriteFtpLog("Response received " + e.Response);
            }
            else
            {
                // Display any error. 
                WriteFtpLog("Error: " + e.Exception.Message);
            }
        }
        #endregion

        /// <summary>
        /// Updates the transfer list the same way as Multi_FTP_Progress_Event, but silently ignores
        /// any exception.
        /// </summary>
        public void FTP_Progress_Event(object sender, FtpProgressEventArgs e)
        {
            try
            {
                string account = ((Dart.PowerTCP.Ftp.Ftp)sender).Account;         //ftp Account
                string fileName = e.FileName;                
                USER_API.FtpProgressEventParameter progParam = new USER_API.FtpProgressEventParameter();
                progParam.EventArgs = e;
                progParam.FtpSessionId = account;
                UI_API.UpdateTransferState.UpdateTrasferInfo(this.lsv_transfer, e, account, UI_API.TRANSFERMODE.FILE_DOWNLOAD);
            }
            catch { }
        }

        /// <summary>
        /// 메인 FTP 세션의 작업중 상태를 상태바에 표시
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        public void FTP_BusyChanged(object sender, EventArgs e)
        {
            try
            {
                // The main session's busy state picks image index 2 while busy and 0 when idle.
                // These go on the third status bar panel, the same panel FTP_ConnectChanged sets,
                // so the last event to fire decides the image.
                if (this.m_ftpSession.MainFtpSession.Busy)
                {
                    this.StatusBar_Main.Panels[2].Appearance.Image = 2;
                }
                else
                {
                    this.StatusBar_Main.Panels[2].Appearance.Image = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// 메인 FTP 세션의 연결 상태를 상태바에 표시
        /// </summary>
        /// <param name="sender">Ftp 개체</param>
        /// <param name="e">이벤트 매개변수</param>
        public void FTP_ConnectChanged(object sender, EventArgs e)
        {
            try
            {
                // With no main session, the panel shows image 2, the same as a disconnected
                // session. Any exception in this handler is ignored.
                if (this.m_ftpSession.MainFtpSession == null)
                {
                    this.StatusBar_Main.Panels[2].Appearance.Image = 2;
                    return;
                }
                if (this.m_ftpSession.MainFtpSession.Connected)
                {
                    this.StatusBar_Main.Panels[2].Appearance.Image = 0;
                }
                else
                {
                    this.StatusBar_Main.Panels[2].Appearance.Image = 2;
                }
            }
            catch { }
        }

        #endregion
        public string GetLocalPath()
        {
            // Gives the real path of the first selected node in the local tree, or an empty string
            // when nothing is selected.
            if (this.Tree_Local.SelectedNodes.Count != 0)
                return this.m_localTreeBrowser.GetRealLocalPath(this.Tree_Local.SelectedNodes[0]);
            else
                return "";


        }
        public string GetLocalPath(Infragistics.Win.UltraWinTree.UltraTreeNode selectedNode)
        {
            // Resolves the path of a given node instead of the current selection.
            return this.m_localTreeBrowser.GetRealLocalPath(selectedNode);

        }
        /// <summary>
        /// The focused control. Under Mono a click in a list focuses the list's inner item control: the list
        /// stands for it, so that the menus act on the pane the user is in.
        /// </summary>
        public new Control ActiveControl
        {
            // The getter substitutes the parent only when it is a ListView. The setter passes the
            // value straight to the base form.
            get { Control active = base.ActiveControl; return active != null && active.Parent is ListView ? active.Parent : active; }
            set { base.ActiveControl = value; }
        }

        public string GetServerPath()
        {
            // Uses the FullPath of the first selected server node with every "//" collapsed to
            // "/", so "//pub//docs" becomes "/pub/docs". Returns an empty string when nothing is
            // selected.
            if (this.Tree_Server.SelectedNodes.Count != 0)
                return Tree_Server.SelectedNodes[0].FullPath.Replace("//", "/");
            else
                return "";
        }

        

        /// <summary>
        /// 공통 UI 저장소 팝업 생성 2016. 6.28
        /// </summary>
        /// <param name="controlName"></param>
        public void ShowCommonPopupMenu(string controlName)
        {
            // The popup is looked up by key in the main toolbars manager. controlName is stored in
            // its Tag before it is shown, so the menu carries the name of the control it was
            // opened for.
            PopupMenuTool poupMenu = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
            if (poupMenu != null)
            {
                poupMenu.Tag = controlName;
                poupMenu.ShowPopup();
            }
        }

        public void WriteFtpLog(string msg)
        {
            // BeginUpdate and EndUpdate bracket the change in try/finally, so list painting
            // resumes even if adding the item throws.
            this.listBox_Msg.BeginUpdate();
            try
            {
                // CRLF is removed so each message fills one list line. Selecting the last item
                // keeps the newest entry in view.
                msg = msg.Replace("\r\n", "");
                this.listBox_Msg.Items.Add(msg);
                this.listBox_Msg.SelectedIndex = this.listBox_Msg.Items.Count - 1;
            }
            finally
            {
                this.listBox_Msg.EndUpdate();
            }
        }


        /// <summary>
        /// 로컬  파일 탐색기에서 사용자가 선택한 폴더에 다운로드 팝업을 표시함
        /// </summary>
        public void SetUpDownLoad(UI_API.TRANSFERMODE setMode, bool isSelectedItem)
        {
            
            //UI_API.TRANSFERMODE.UPLOLAD
            if (setMode == UI_API.TRANSFERMODE.FILE_UPLOAD)
            {
                bool foundChanelPath=false;
                // In upload mode, the upload button is enabled only when the main session can take
                // commands and an item is selected.
                if (this.m_ftpSession.MainFtpCanCommand() )
                {
                    foundChanelPath=true;
                }

                if (foundChanelPath && isSelectedItem != false)
                {
                    this.ToolbarsManager_Main.Tools["BUTTONTOOL_FILE_UPLOAD"].SharedProps.Enabled = true;
                }
                else
                {
                    this.ToolbarsManager_Main.Tools["BUTTONTOOL_FILE_UPLOAD"].SharedProps.Enabled = false;
                }
                // The download button is always disabled in upload mode.
                this.ToolbarsManager_Main.Tools["BUTTONTOOL_FILE_DOWNLOAD"].SharedProps.Enabled = false;

            }//TRANSFERMODE.DONWLOAD
            else if (setMode == UI_API.TRANSFERMODE.FILE_DOWNLOAD)
            {
                // In download mode, the download button follows isSelectedItem and the upload
                // button is disabled. Any other mode leaves both buttons as they are.
                this.ToolbarsManager_Main.Tools["BUTTONTOOL_FILE_DOWNLOAD"].SharedProps.Enabled = isSelectedItem;
                this.ToolbarsManager_Main.Tools["BUTTONTOOL_FILE_UPLOAD"].SharedProps.Enabled = false;

            }

        }


        public void ChangeShortcutDelkey(bool enable)
        {
            // Turns the Edit > Delete tool on or off by its key in the toolbars manager.
            this.ToolbarsManager_Main.Tools["MAINMENU_EDIT_DELETE"].SharedProps.Enabled = enable;
        }

        /// <summary>
        /// 로컬  파일 탐색기에서 사용자가 선택한 폴더에 드레그 후 컨트롤이 drop 되었을때 paste 이벤트 제어
        /// </summary>
        public void LocalFileMove(string targetFolder)
        {
            try
            {
                // Nothing happens without a target folder or a selected item in the local list.
                if (targetFolder == "") return;
                if (!UI_API.CheckSelectedItem.IsSelectedBasicListView(this.lsv_Local)) { return; }
                USER_API.LocalClipBoard localCheck = USER_API.LocalClipBoard.Instance;
                // The selected local items are recorded as a move into targetFolder from the
                // current local path, then pasted only if the clipboard holds something. For
                // example, current path "C:\data" and target "backup" paste into "C:\data\backup".
                // Any exception is swallowed.
                localCheck.InsertClipBoard(this.lsv_Local, USER_API.EDITMODE.FILE_MOVE, targetFolder, GetLocalPath());
                if (localCheck.ExistsCblipBoard())
                    this._EditPaste((GetLocalPath() + "\\" + targetFolder));
            }
            catch { }
        }

        
        /// <summary>
        /// 서버 파일 탐색기에서 드레그한 항목을 drop 된 폴더로 이동
        /// </summary>
        public void ServerFileMove(ListViewItem dropItem)
        {
            try
            {
                if (dropItem == null) { return; }
                // The drop target is deselected before the selection check, so the folder dropped
                // onto is not itself among the moved items. The move goes ahead only if other
                // items remain selected.
                dropItem.Selected = false;
                if (!UI_API.CheckSelectedItem.IsSelectedBasicListView(this.lsv_Server)) { return; }

                string serverPath = this.GetServerPath();
                // At the root, "/" and item "docs" give "/docs"; under "/pub" they give
                // "/pub/docs".
                string targetPath = (serverPath == "/") ? serverPath + dropItem.Text : serverPath + "/" + dropItem.Text;
                _FtpItemMoveByDrag(targetPath);
            }
            catch { }

        }

        public Infragistics.Win.UltraWinListView.UltraListView GetQueueListView()
        {
            // Returns the transfer list that the end and progress handlers above update.
            return this.lsv_transfer;
        }


    }
}
