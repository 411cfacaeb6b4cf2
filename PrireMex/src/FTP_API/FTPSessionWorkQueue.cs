/*
 * Claims one queued transfer row for an FTP session and makes sure a connected Ftp client exists
 * to carry it. Execute reads the session id and transfer kind from the FtpTransferModel, then
 * takes either the file path or the thumbnail path. Each path asks the shared FtpWorkQueueState
 * singleton for a row. If no row is free, it falls back to the other kind and records the switch
 * in both the model and FTPSessionManager. The row is marked as started under the SyncRoot of the
 * chosen queue table. The result, which may be null, is handed to the form through Invoke, and the
 * static event is then set.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

using PrireMex;
using USER_API;
using UI_API;

namespace FTP_API
{
    using Dart.PowerTCP.Ftp;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.Misc;

    /// <summary>
    /// One instance handles one allocation attempt. The form comes from the constructor, but
    /// FtpModel must be set before Execute, which reads it first; StatusImage is needed whenever a
    /// file row is assigned.
    /// </summary>
    internal class FTPSessionWorkQueue
    {
        /// <summary>
        /// FTP 세션아이디
        /// </summary>
        public string SessionId
        {
            // Execute overwrites this value with m_ftpModel.SessionId as its first step, and
            // single mode replaces it again with the main session's account, so a value set here
            // is not the one used for the queue lookups.
            set { m_ftpSessionId = value; }
        }

        /// <summary>
        /// Status 이미지
        /// </summary>
        public ImageList StatusImage
        {
            // File rows read Images[1] for downloads and Images[2] for anything else, so the list
            // must hold at least three images by the time a file row is assigned.
            set { m_imageList = value; }
        }

        /// <summary>
        /// FtpTransferModel
        /// </summary>
        public FtpTransferModel FtpModel
        {
            // TransferDistinction on this model picks the starting path in Execute. It is
            // rewritten in place when a path falls back to the other kind, so the caller's model
            // ends up holding the kind that was actually assigned.
            set { m_ftpModel = value; }
        }

        /// <summary>
        /// 리소스 매니저
        /// </summary>
        private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());
        

        /// <summary>
        /// 작업자 쓰레드 이벤트
        /// </summary>
        public static ManualResetEvent m_threadEvent = new ManualResetEvent(true);

        /// <summary>
        /// Main Form
        /// </summary>
        private frm_FTPMain m_form;

        /// <summary>
        /// 상태 표시용 이미지들  
        /// </summary>
        private ImageList m_imageList;

        /// <summary>
        /// FTP 세션아이디 
        /// </summary>
        private string m_ftpSessionId = string.Empty;


        /// <summary>
        /// FtpTransferModel
        /// </summary>
        private FtpTransferModel m_ftpModel;

        /// <summary>
        /// 발생    에러 메시지
        /// </summary>
        private string m_errorMsg = string.Empty;


        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="sender">메인 폼</param>
        public FTPSessionWorkQueue(frm_FTPMain sender)
        {
            // The form supplies both queue tables, the delegates invoked when work is allocated or
            // finished, and the FTP event handlers attached to newly connected clients.
            m_form = sender;
        }

        /// <summary>
        /// 작업 쓰레드
        /// </summary>
        public void Execute()
        {
            DataRow row = null;

            try
            {
                // The id is taken from the model, not from the SessionId setter; the helpers below
                // may still change it to the main account.
                m_ftpSessionId = m_ftpModel.SessionId;

                // Any value other than FILE_TRANSFER takes the thumbnail path, and either path may
                // still switch to the other kind.
                if (m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 는 일반파일 전송 FTP 입니다");
                    row = _SetWorkSession();
                }
                else
                {
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 는 썸네일 전송 FTP 입니다");
                    row = _SetThumbNailWorkSession();
                }

                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 세션 할당을 끝내고 Event Set 합니다");
                // Invoke runs the completion delegate on the form's UI thread and blocks until it
                // returns. The row is null when nothing was claimed. In single mode the id passed
                // may be the main session's account rather than the model's id.
                m_form.Invoke(m_form.m_delegateCreateWorkSessionFinished, m_ftpSessionId, row);
                // This line is reached only when the steps above finish without an exception; the
                // catch below logs the error and does not touch the event.
                m_threadEvent.Set();
            }
            catch (Exception excp)
            {
                // The message is kept in m_errorMsg and logged, and the exception is not rethrown
                // to the thread that called Execute.
                m_errorMsg = excp.Message;
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FTPSessionWorkQueue), "Execute:" + excp.Message);
            }
        }

        /// <summary>
        /// 큐테이블에 대한 세션셋팅 함수 : ftpsession 이 셋팅되면 미리 아이디를 셋팅받아 둔다
        /// </summary>
        /// <returns>설정된 Queue Row</returns>
        private DataRow _SetWorkSession()
        {
            // Both managers are process-wide singletons shared with other workers, which is why
            // the row writes below happen under a lock.
            FTPSessionManager ftpSessionMan = FTPSessionManager.Instance;
            FtpWorkQueueState ftpWorkQueueState = FtpWorkQueueState.Instance;

            DataRow row = null;

            try
            {
                // Single mode has only the main session, so the id is forced to its account. The
                // attempt ends with null if that account already holds a claimed row, for example
                // one taken by thumbnail work.
                if (ftpSessionMan.IsSingleMode == true)
                {
                    // 만약 Single Mode 의 FTP를 사용중이라면
                    m_ftpSessionId = ftpSessionMan.MainFtpSession.Account;

                    // 이 때는 FTP세션이 무조건 메인 FTP세션이며 1개만 존재하므로
                    // ThumbNail 이 실행 중이라면 해당 선점작업이 실패해야한다

                    if (ftpWorkQueueState.ExistsPreemptiveWork(m_ftpSessionId) == true)
                    {
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "싱글모드 작업모드 : 메인세션이 이미 선점한 작업큐가 존재 하므로 SKIP");
                        return null;
                    }
                }

                // SetWorkSession returns a file-queue row claimed for this id, or null when none
                // could be claimed.
                row = ftpWorkQueueState.SetWorkSession(m_ftpSessionId);

                // This is the fallback when no file row was claimed. It rechecks completion, tells
                // the form that file work is done, and then tries to claim a thumbnail row for the
                // same session instead.
                if (row == null)
                {
                    // CheckTransferAll runs once unconditionally, and a second time when the file
                    // queue is not empty and CompareDataTable reports a match with the completed
                    // list.
                    ftpWorkQueueState.CheckTransferAll();
       
                    // 변수 선점에 실패했으면 전송 완료 여부를 다시 검사한다
                    if (m_form.FtpTransferQueueTable.Rows.Count > 0)
                    {
                        FTPCompletedList ftpCompletedList = FTPCompletedList.Instance;

                        if (ftpCompletedList.CompareDataTable(m_form.FtpTransferQueueTable) == true)
                        {
                            ftpWorkQueueState.CheckTransferAll();
                        }
                    }
               
                    // 일반 전송에 실패하였을 때는 썸네일 전송 작업을 시도한다
                    m_form.Invoke(m_form.m_delegateWorkSessionComplete);

                    // 썸네일 세션이 이미 있으면 종료
                    if (ftpSessionMan.ExistsThumbNailSession() == true)
                    {
                        // If any thumbnail session already exists, the attempt stops here with
                        // null instead of claiming a thumbnail row.
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 썸네일 세션이 이미 생성되어 있어 작업을 종료 합니다");
                        return null;
                    }

                    row = ftpWorkQueueState.SetThumbNailWorkSession(m_ftpSessionId);
                    // With no thumbnail row free either, the method returns null without changing
                    // the model's kind.
                    if (row == null) return null;

                    // 연결타입 수정
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 일반전송에서 썸네일 전송으로 전환 합니다");
                    // From here on the model, and therefore the queue table picked below, reflect
                    // thumbnail transfer.
                    m_ftpModel.TransferDistinction = FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER;

                    // The main session's kind is stored in MainFtpDistinction, while other
                    // sessions are updated through ChangeFtpDistiction by id.
                    if (m_ftpSessionId == ftpSessionMan.MainFtpSession.Account)
                    {
                        ftpSessionMan.MainFtpDistinction = FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER;                        
                    }
                    else
                    {
                        ftpSessionMan.ChangeFtpDistiction(m_ftpSessionId, FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER);                        
                    }
                }

                // 요청 쓰레드의 Queue 테이블 Row 에 접근
                DataTable queusTable = m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER ?
                                     m_form.FtpTransferQueueTable : m_form.FtpThumbNailQueueTable;

                // Locking the selected table's Rows.SyncRoot serializes the client setup and the
                // row writes with other code that locks the same rows, such as the thumbnail queue
                // clearing in frm_ConnectionClose.
                lock (queusTable.Rows.SyncRoot)
                {
                    Ftp clnt = null;

                    // Single mode and the main account both use the main client; any other account
                    // looks up its own client by id, which may return null.
                    if (ftpSessionMan.IsSingleMode == true || m_ftpSessionId == ftpSessionMan.MainFtpSession.Account)
                    {
                        clnt = ftpSessionMan.MainFtpSession;
                    }
                    else
                    {
                        clnt = ftpSessionMan.GetFtpSession(m_ftpSessionId);
                    }

                    // When there is no client yet, multi mode with every session slot in use gives
                    // up so that an already connected session can take the row; otherwise a client
                    // is created and connected.
                    if (clnt == null)
                    {
                        // 싱글모드와 멀티모드 모두 TCP 포화상태일 때는 기존에 연결되어 있으나 선점작업을 못하는 작업들이
                        // 자연스럽게 새로운 작업 할당을 받을 수 있도록 작업을 종료 시킨다 
                        if (ftpSessionMan.IsSingleMode == false && ftpSessionMan.IsFullSession() == true)
                            return null;

                        clnt = ftpSessionMan.CreateFtpSession(m_ftpSessionId);

                        // 세션셋팅에 실패하였으면 오류메시지 표시
                        if (clnt == null)
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 생성에 실패하여 선점큐를 초기화 합니다");
                            // Blanking SERVER_NAME undoes this session's claim on the row, as the
                            // log line says, before the method returns null.
                            row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                            return null;
                        }


                        // If the connection fails in single mode, a busy main client is treated as
                        // still connecting, and the claim is dropped. An idle main client takes
                        // the row under its own account and carries on without attaching handlers.
                        if (ftpSessionMan.ConnectFtpSession(clnt, m_ftpModel.TransferDistinction) == false)
                        {
                            // 연결에 실패하였을 때 싱글모드면 쓰레드를 풀고 메인세션의 작업할당을 기다린다
                            if (ftpSessionMan.IsSingleMode == true)
                            {
                                // 아직 연결중이라면 기다려야 한다
                                if (ftpSessionMan.MainFtpSession.Busy == true)
                                {
                                    row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                                    return null;
                                }

                                m_ftpSessionId = ftpSessionMan.MainFtpSession.Account;
                                // The row is re-stamped with the main account, and execution falls
                                // through to the status update below.
                                row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = m_ftpSessionId;
                            }
                            // 싱글모드가 아니라면 발급작업이 실패하였으므로 파일 전송 쓰레드는 종료되도록 Queue 정보 초기화
                            else
                            {
                                // In multi mode a failed connection releases the row and ends the
                                // attempt.
                                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 연결에 실패하여 선점큐를 초기화 합니다");
                                row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                                return null;
                            }
                        }
                        else
                        {
                            // 이벤트 핸들러 등록
                            clnt.SynchronizingObject = m_form;
                            // Handlers are attached only to a client that was created and
                            // connected here, with the form set as SynchronizingObject. Reused
                            // clients keep whatever handlers they already have.
                            clnt.Trace += m_form.Multi_FTP_Trace_Event;
                            clnt.Progress += m_form.Multi_FTP_Progress_Event;
                            clnt.EndGet += m_form.Multi_FTP_End_Get;
                            clnt.EndPut += m_form.Multi_FTP_End_Put;
                            clnt.EndInvoke += m_form.Multi_FTP_End_Invoke;
                        }
                    }

                    // Transfer가 할당되었으면 상태변화및 시작시간 초기화 
                    string msg = string.Empty;

                    // Only file rows get the start status text, the TRANSFER_START state and a
                    // direction image; thumbnail rows are only logged, and always as DOWNLOAD.
                    if (m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                    {
                        row[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_START");
                        row[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_START.ToString();

                        string work = row[QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString();
                        // A FILE_WORK value equal to FILE_DOWNLOAD selects Images[1]; every other
                        // value, including an empty one, selects Images[2].
                        row[QUEUEGRIDHEADER.WORK_STATUS.ToString()] = work == TRANSFERMODE.FILE_DOWNLOAD.ToString() ? m_imageList.Images[1] : m_imageList.Images[2];

                        msg = "FTP 세션아이디[{0}] 작업할당됨[{1}] 작업대상[{2}]";
                        if (work == TRANSFERMODE.FILE_DOWNLOAD.ToString())
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "DOWNLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                        }
                        else
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "UPLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                        }
                    }
                    else
                    {
                        msg = "[썸네일전송모드]FTP 세션아이디[{0}] 작업할당됨[{1}] 작업대상[{2}]";
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "DOWNLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                    }
                }
            }
            catch (Exception excp)
            {
                m_errorMsg = excp.Message;
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FTPSessionWorkQueue), "SetWorkSessione:" + excp.Message);
                // Any exception makes the method return null, so Execute passes a null row to the
                // form.
                return null;
            }

            // The returned row belongs to the file queue or the thumbnail queue, depending on the
            // model's final TransferDistinction.
            return row;
        }
        
        /// <summary>
        /// 큐테이블에 대한 썸네일 세션셋팅 함수 : ftpsession 이 셋팅되면 미리 아이디를 셋팅받아 둔다
        /// </summary>
        /// <returns>설정된 Queue Row</returns>
        private DataRow _SetThumbNailWorkSession()
        {
            // This is the counterpart of _SetWorkSession with the roles swapped: it claims a
            // thumbnail row first and falls back to a file row.
            FTPSessionManager ftpSessionMan = FTPSessionManager.Instance;
            FtpWorkQueueState ftpWorkQueueState = FtpWorkQueueState.Instance;
            
            DataRow row = null;

            try
            {
                // Single mode forces the main account and sets the main session to the thumbnail
                // kind before the preemption check, so that kind is set even when the method then
                // returns null.
                if (ftpSessionMan.IsSingleMode == true)
                {
                    // 만약 Single Mode 의 FTP를 사용중이라면
                    m_ftpSessionId = ftpSessionMan.MainFtpSession.Account;

                    // 무조건 ThumbNail 모드
                    ftpSessionMan.MainFtpDistinction = FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER;

                    if (ftpWorkQueueState.ExistsPreemptiveWork(m_ftpSessionId) == true)
                    {
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "싱글모드 작업모드 : 메인세션이 이미 선점한 작업큐가 존재 하므로 SKIP");
                        return null;
                    }
                }

                row = ftpWorkQueueState.SetThumbNailWorkSession(m_ftpSessionId);
                // When no thumbnail row is free, the image cache is loaded, its temporary entries
                // are logged and deleted, and the form is told that thumbnail work has finished.
                // Only then is a file row tried for the same id.
                if (row == null) 
                {
                    // 변수 선점에 실패했으면 이미지 캐시 세션을 돌린후 또 시도한다
                    ImageCacheData cache = new ImageCacheData();
                    cache.LoadCache();

                    // 로컬 캐시자료를 로그로 기록하고 삭제한다
                    cache.InsertTempCacheLog();

                    // 썸네일 작업 완료를 폼에 알린다
                    m_form.Invoke(m_form.m_delegateThumbnailSessionComplete);

                    row = ftpWorkQueueState.SetWorkSession(m_ftpSessionId);

                    if (row == null) 
                        return null;

                    // 연결타입 수정
                    AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 썸네일전송에서 일반 전송으로 전환 합니다");
                    // The model switches back to file transfer, so the file queue table is the one
                    // locked below.
                    m_ftpModel.TransferDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;

                    if (m_ftpSessionId == ftpSessionMan.MainFtpSession.Account)
                    {
                        ftpSessionMan.MainFtpDistinction = FTPTRANSFERDISTINCTION.FILE_TRANSFER;
                    }
                    else
                    {
                        ftpSessionMan.ChangeFtpDistiction(m_ftpSessionId, FTPTRANSFERDISTINCTION.FILE_TRANSFER);
                    }
                }

                // 요청 쓰레드의 Queue 테이블 Row 에 접근
                DataTable queusTable = m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER ?
                                     m_form.FtpTransferQueueTable : m_form.FtpThumbNailQueueTable;

                // Locks the queue table's SyncRoot, the same as the file path.
                lock (queusTable.Rows.SyncRoot)
                {
                    Ftp clnt = null;

                    if (ftpSessionMan.IsSingleMode == true || m_ftpSessionId == ftpSessionMan.MainFtpSession.Account)
                    {
                        clnt = ftpSessionMan.MainFtpSession;
                    }
                    else
                    {
                        clnt = ftpSessionMan.GetFtpSession(m_ftpSessionId);
                    }

                    // Besides the full-session check, a thumbnail request fails here when any
                    // thumbnail session already exists, so this path never opens a second
                    // thumbnail client.
                    if (clnt == null)
                    {
                        // 싱글모드와 멀티모드 모두 TCP 포화상태일 때
                        // 싱글모드는 기존에 연결되어 있으나 선점작업을 못하는 작업들이
                        // 멀티모드는 기존에 연결되어 있으나 다운로드의 경우 작업을 못하고 있는 세션들이
                        // 자연스럽게 새로운 작업 할당을 받을 수 있도록 작업을 종료 시킨다 
                        if (ftpSessionMan.IsSingleMode == false && ftpSessionMan.IsFullSession() == true)
                            return null;

                        // 멀티모드 연결에서ThumbNail 세션은 오직 다운로드 용으로만 하나만 생성시킨다
                        // 모드가 ThumbNail 이고 ThumbNail 세션이 이미 열려있다면 작업실패
                        if (m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER && ftpSessionMan.ExistsThumbNailSession() == true)
                            return null;

                        clnt = ftpSessionMan.CreateFtpSession(m_ftpSessionId);

                        // 세션셋팅에 실패하였으면 오류메시지 표시
                        if (clnt == null)
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 생성에 실패하여 선점큐를 초기화 합니다");
                            row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                            return null;
                        }


                        // Connection failures are handled as in the file path. In single mode the
                        // row is either released while the main client is busy or handed to the
                        // main account.
                        if (ftpSessionMan.ConnectFtpSession(clnt, m_ftpModel.TransferDistinction) == false)
                        {
                            // 연결에 실패하였을 때 싱글모드면 쓰레드를 풀고 메인세션의 작업할당을 기다린다 
                            if (ftpSessionMan.IsSingleMode == true)
                            {
                                // 아직 연결중이라면 기다려야 한다
                                if (ftpSessionMan.MainFtpSession.Busy == true)
                                {
                                    row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                                    return null;
                                }

                                m_ftpSessionId = ftpSessionMan.MainFtpSession.Account;
                                row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = m_ftpSessionId;
                            }
                            // 싱글모드가 아니라면 발급작업이 실패하였으므로 파일 전송 쓰레드는 종료되도록 Queue 정보 초기화
                            else
                            {
                                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), "FTP 세션아이디[" + m_ftpSessionId + "] 가 연결에 실패하여 선점큐를 초기화 합니다");
                                row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                                return null;
                            }
                        }
                        else
                        {
                            // 이벤트 핸들러 등록
                            clnt.SynchronizingObject = m_form;
                            // No Trace handler is attached here, unlike in the file path.
                            clnt.Progress += m_form.Multi_FTP_Progress_Event;
                            clnt.EndGet += m_form.Multi_FTP_End_Get;
                            clnt.EndPut += m_form.Multi_FTP_End_Put;
                            clnt.EndInvoke += m_form.Multi_FTP_End_Invoke;
                        }
                    }

                    // Transfer가 할당되었으면 상태변화및 시작시간 초기화 
                    string msg = string.Empty;

                    // A row obtained through the file fallback is marked as started in the same
                    // way as in _SetWorkSession, with a file-mode prefix on the log message.
                    if (m_ftpModel.TransferDistinction == FTPTRANSFERDISTINCTION.FILE_TRANSFER)
                    {
                        row[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_START");
                        row[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_START.ToString();

                        string work = row[QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString();
                        row[QUEUEGRIDHEADER.WORK_STATUS.ToString()] = work == TRANSFERMODE.FILE_DOWNLOAD.ToString() ? m_imageList.Images[1] : m_imageList.Images[2];

                        msg = "[파일전송모드]FTP 세션아이디[{0}] 작업할당됨[{1}] 작업대상[{2}]";
                        if (work == TRANSFERMODE.FILE_DOWNLOAD.ToString())
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "DOWNLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                        }
                        else
                        {
                            AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "UPLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                        }
                    }
                    else
                    {
                        msg = "[썸네일전송모드]FTP 세션아이디[{0}] 작업할당됨[{1}] 작업대상[{2}]";
                        AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FTPSessionWorkQueue), string.Format(msg, m_ftpSessionId, "DOWNLOAD", row[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString()));
                    }
                }
            }
            catch (Exception excp)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FTPSessionWorkQueue), "SetThumbNailWorkSession" + excp.Message);
                m_errorMsg = excp.Message;
                // Any exception makes the method return null, so Execute passes a null row to the
                // form.
                return null;
            }

            return row;
        }
    }
}
