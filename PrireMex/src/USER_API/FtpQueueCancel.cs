/*
 * Cancels queued transfers: those ticked in the queue DataTable, those selected in a queue list
 * view, or all of them. Each cancellation marks file keys as cancelled in the FtpWorkQueueState
 * singleton and asks the FTPSessionManager singleton to abort the FTP sessions involved. The
 * list-view overloads also update or clear the view. The table-based methods need QueueTable set
 * first. Exceptions are logged rather than thrown, except in IsCheckedQueue.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Resources;

using UI_API;
using ShellDll;
using FTP_API;
using USER_API;

using Infragistics.Win.UltraWinListView;
using System.Collections;

namespace USER_API
{
    /// <summary>
    /// Ftp 전송 취소
    /// </summary>
    internal class FtpQueueCancel
    {
        private DataTable m_ftpQueueTable;

        public DataTable QueueTable
        {
            set { m_ftpQueueTable = value; }
        }

        /// <summary>
        /// Collects the checked rows under the table's row lock, then cancels outside it. Every
        /// checked row's file key is cancelled, but only rows with a non-empty SERVER_NAME value,
        /// read here as the session id, get an abort. If bool.Parse rejects a ROW_CHECK value, the
        /// method stops before anything is cancelled and the exception is only logged. Two checked
        /// rows that share a session id send two abort requests.
        /// </summary>
        public void CancelSelectedQueue()
        {
            try
            {
                ArrayList _cancelSessionId = new ArrayList();
                ArrayList _abortedFiles = new ArrayList();

                // 선택된 파일의 FTP KEY를 추출한다.
                string _sessionId = string.Empty;

                lock ( m_ftpQueueTable.Rows.SyncRoot )
                {
                    foreach ( DataRow _dr in m_ftpQueueTable.Rows )
                    {
                        bool _isChecked = bool.Parse( _dr[ QUEUEGRIDHEADER.ROW_CHECK.ToString() ].ToString() );
                        if ( _isChecked == true )
                        {
                            // Rows queued by FtpDownLoadList start with an empty SERVER_NAME, so a
                            // row that is still waiting is cancelled in the work queue without any
                            // abort.
                            _sessionId = _dr[ QUEUEGRIDHEADER.SERVER_NAME.ToString() ].ToString();

                            if ( _sessionId != "" )
                            {
                                _cancelSessionId.Add( _sessionId );
                            }

                            AbortedTransferFiles _abortFile = new AbortedTransferFiles();
                            _abortFile.FileKey = _dr[ QUEUEGRIDHEADER.FILE_KEY.ToString() ].ToString();
                            _abortFile.FtpSessionId = _sessionId;
                            _abortFile.ServerName = _dr[ QUEUEGRIDHEADER.SERVER_NAME.ToString() ].ToString(); 

                            _abortedFiles.Add( _abortFile );
                        }
                    }
                }

                // 전송 취소 큐에 추가 한다
                FtpWorkQueueState _currWorkQueueState = FtpWorkQueueState.Instance;
                FTP_API.FTPSessionManager _currFtpSessionMgr = FTP_API.FTPSessionManager.Instance;

                // Every file key is cancelled before any session abort is sent.
                foreach ( AbortedTransferFiles _abortedFile in _abortedFiles )
                {
                    _currWorkQueueState.TransferCancel( _abortedFile.FileKey );
                }

                // 전송 중지
                for ( int i = 0; i < _cancelSessionId.Count; i++ )
                {
                    // 세션이 없으면 건너뛴다
                    if ( _cancelSessionId[ i ].ToString() == "" )
                    {
                        continue;
                    }

                    _currFtpSessionMgr.TransferAbort( _cancelSessionId[ i ].ToString() );
                }
            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FtpQueueCancel ), "CancelSelectedQueue:" + exp__.Message );
            }
        }

        /// <summary>
        /// 선택된 Queue를 취소 한다.
        /// </summary>
        /// <param name="sender">Queue 선택된 Listview Object</param>
        public void CancelSelectedQueue( UltraListView sender )
        {
            try
            {
                FTP_API.FTPSessionManager _currFtpSessionMgr = FTP_API.FTPSessionManager.Instance;
                FtpWorkQueueState _currWorkQueueState = FtpWorkQueueState.Instance;

                // 선택된 파일의 FTP KEY를 추출한다.
                string _cancelSessionId = string.Empty;

                // Runs under the list view's item lock. For each selected item it aborts the
                // session named in the item's FTP_SESSIONID column if one is set, then cancels the
                // item's Key, which is the same server path FtpDownLoadList stores as FILE_KEY.
                // Finally it passes the item to UpdateTransferState.TransferComplete. An exception
                // on one item leaves the remaining items uncancelled.
                lock ( sender.Items.SyncRoot )
                {
                    foreach ( UltraListViewItem item in sender.SelectedItems )
                    {
                        if ( item.IsSelected )
                        {
                            _cancelSessionId = item.SubItems[ QUEUELISTHEADER.FTP_SESSIONID.ToString() ].Text;
                            string _fileKey = item.Key;

                            // 전송 중지
                            if ( _cancelSessionId != "" )
                            {
                                _currFtpSessionMgr.TransferAbort( _cancelSessionId );
                            }

                            // 전송 큐 취소 클래스에 취소 파일 추가
                            _currWorkQueueState.TransferCancel( _fileKey );

                            UpdateTransferState.TransferComplete( sender, _fileKey, _cancelSessionId );
                        }
                    }
                }

            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FtpQueueCancel ), "CancelSelectedQueue:" + exp__.Message );
            }
        }

        /// <summary>
        /// Cancels everything through the two singletons without touching the queue table or any
        /// view. The work-queue cancel is issued before any session is aborted.
        /// </summary>
        public void CancelAllQueue()
        {
            try
            {
                // Queue 취소 클래스에 모두 취소 하기
                FtpWorkQueueState _currWorkQueueState = FtpWorkQueueState.Instance;
                FTP_API.FTPSessionManager _currFtpSessionMgr = FTP_API.FTPSessionManager.Instance;

                _currWorkQueueState.AllCancelQueue();
                _currFtpSessionMgr.AllTransferAbort();
            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FtpQueueCancel ), exp__.Message );
            }
        }

        /// <summary>
        /// 모든 Queue를 취소 한다.
        /// </summary>
        /// <param name="sender">Queue Listview Object</param>
        public void CancelAllQueue( UltraListView sender )
        {
            try
            {
                // Queue 취소 클래스에 모두 취소 하기
                FtpWorkQueueState _currWorkQueueState = FtpWorkQueueState.Instance;
                FTP_API.FTPSessionManager _currFtpSessionMgr = FTP_API.FTPSessionManager.Instance;

                _currWorkQueueState.AllCancelQueue();
                _currFtpSessionMgr.AllTransferAbort();

                // Clear comes last, so if either earlier call throws, the list view keeps its
                // items.
                sender.Items.Clear();
            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FtpQueueCancel ), exp__.Message );
            }
        }

        /// <summary>
        /// Returns true at the first checked row and false for an empty table. A ROW_CHECK value
        /// that bool.Parse rejects, such as an empty one, throws to the caller because nothing here
        /// catches it.
        /// </summary>
        public bool IsCheckedQueue()
        {
            foreach ( DataRow dr in m_ftpQueueTable.Rows )
            {
                bool _isChecked = bool.Parse( dr[ QUEUEGRIDHEADER.ROW_CHECK.ToString() ].ToString() );
                if ( _isChecked == true )
                {
                    return true;
                }
            }

            return false;
        }
    }
}
