/*
 * Keeps a shared list of file keys reported as finished and uses it to repair queue rows that are
 * still in TRANSFER_START. InsertComplete records a key, Reset forgets every key, and
 * CompareDataTable switches each started row whose FILE_KEY is recorded to TRANSFER_COMPLETE.
 * Instance creates one object on first use and hands that same object to every caller.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

using FTP_API;
using UI_API;
using USER_API;

namespace FTP_API
{
    /// <summary>
    /// FTP 전송 완료 파일을 검색하게 된다.
    /// Queue Table에서 읽지 못하는 FTP 전송 완료 검색을 수행 한다
    /// </summary>
    internal class FTPCompletedList
    {
        private static FTPCompletedList m_instance;
        /// <summary>
        /// Holds file keys, which are matched against the queue table's FILE_KEY column by string
        /// equality. Duplicates are kept, and entries stay until Reset, so a key that has already
        /// matched can match again.
        /// </summary>
        private ArrayList m_completedList = new ArrayList();

        /// <summary>
        /// FTPCompletedList Instance 생성
        /// </summary>
        public static FTPCompletedList Instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new FTPCompletedList();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 전송 완료 후 전송 완료 검색 대기 큐에 추가 한다
        /// </summary>
        /// <param name="fileKey">전송 완료 파일 Key</param>
        public void InsertComplete( string fileKey )
        {
            lock ( m_completedList )
            {
                m_completedList.Add( fileKey );
            }
        }

        /// <summary>
        /// 전송 완료 검색 대기 큐를 비운다
        /// </summary>
        public void Reset()
        {
            lock ( m_completedList )
            {
                m_completedList.Clear();
            }
        }

        /// <summary>
        /// Returns true if at least one row was switched to TRANSFER_COMPLETE. An empty table, a
        /// table with no matching started row, or any exception gives false, and the exception is
        /// logged. Rows in any other state are left alone even when their key is recorded. Each
        /// recovered row is written to the event log with its file key.
        /// </summary>
        public bool CompareDataTable( DataTable queueTable )
        {
            try
            {
                if ( queueTable.Rows.Count == 0 )
                {
                    return false;
                }

                bool _isComplete = false;
                string _fileKey;

                foreach ( DataRow row in queueTable.Rows )
                {
                    if ( row[ QUEUEGRIDHEADER.TRANSFER_STATE.ToString() ].ToString() == TRANSFERSTATE.TRANSFER_START.ToString() )
                    {
                        _fileKey = row[ QUEUEGRIDHEADER.FILE_KEY.ToString() ].ToString();
                        if ( m_completedList.IndexOf( _fileKey ) != -1 )
                        {
                            lock ( queueTable.Rows.SyncRoot )
                            {
                                row[ QUEUEGRIDHEADER.TRANSFER_STATE.ToString() ] =
                                    TRANSFERSTATE.TRANSFER_COMPLETE.ToString();
 
                                _isComplete = true;
                                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FTPCompletedList ), "[" + _fileKey + "]는 전송완료 로그에서 전송완료 복구하였음" );
                            }
                        }
                    }
                }

                return _isComplete;
            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FTPCompletedList ), exp__.Message );
                return false;
            }
        }
    }
}
