/*
 * Keeps an in-memory record of how many times each file has been sent within an FTP session, keyed
 * by the pair of session id and file path. One lazily created instance holds the list, so every
 * caller sees the same records. AddTransferLog creates an entry at count 1 or raises an existing
 * one, and TransferCount reads it back. RemoveTransferLog drops one entry and RemoveAllTransferLog
 * clears them all. Every lookup goes through _GetTranferLog's linear scan, which must match both
 * strings.
 */
namespace FTP_API
{
    using System;
    using System.Collections;

    /// <summary>
    /// Ftp 재전송 파일 Item (의미상 클래스에 해당하므로 별도  DLL로 제작해도 안됨)
    /// </summary>
    internal class TransferItem
    {
        private string m_ftpSessionId = string.Empty;
        private string m_filePath = string.Empty;
        /// <summary>
        /// Starts at 1, so a fresh entry already counts its first transfer; AddTransferLog also
        /// sets it to 1 explicitly.
        /// </summary>
        private int m_transferCount = 1;

        /// <summary>
        /// ftp session id (Guid 값이 들어온다.)
        /// </summary>
        public string FtpSessionId
        {
            get
            {
                return m_ftpSessionId;
            }
            set
            {
                m_ftpSessionId = value;
            }
        }

        /// <summary>
        /// 관련 파일명
        /// </summary>
        public string FilePath
        {
            get
            {
                return m_filePath;
            }
            set
            {
                m_filePath = value;
            }
        }

        /// <summary>
        /// 해당 파일 전송 횟수
        /// </summary>
        public int TransferCount
        {
            get
            {
                return m_transferCount;
            }
            set
            {
                m_transferCount = value;
            }
        }
    }

    /// <summary>
    /// FTP 패킷 손실 전송 파일 Queueing Manager
    /// </summary>
    internal class FTPRetransferManager
    {
        #region 필드 정의

        /// <summary>
        /// Created on the first read of Instance and then returned for every later read, so all
        /// callers share one list.
        /// </summary>
        private static FTPRetransferManager m_instance;

        /// <summary>
        /// Holds TransferItem objects, at most one per (session id, file path) pair, because
        /// AddTransferLog increments a match instead of adding a second entry.
        /// </summary>
        private ArrayList m_tranferList = new ArrayList();

        #endregion

        #region 속성 정의

        /// <summary>
        /// Singletoon 객체를 가져온다.
        /// </summary>
        public static FTPRetransferManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FTPRetransferManager();
                }

                return m_instance;
            }
        }

        #endregion

        #region 메소드 정의

        /// <summary>
        /// 전송이력을 가져온다.
        /// </summary>
        /// <param name="ftpSessionId"></param>
        /// <param name="filePath"></param>
        public int TransferCount(string ftpSessionId, string filePath)
        {
            try
            {
                // Zero is returned when no entry exists for the pair, for example before the first
                // AddTransferLog or after RemoveTransferLog, and also when the lookup throws.
                TransferItem transItem = this._GetTranferLog(ftpSessionId,filePath);

                if (transItem != null)
                {
                    return transItem.TransferCount;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 전송이력 추가한다.
        /// </summary>
        /// <param name="ftpSessionId"></param>
        /// <param name="filePath"></param>
        public void AddTransferLog(string ftpSessionId,string filePath)
        {
            try
            {
                TransferItem transItem = this._GetTranferLog(ftpSessionId,filePath);

                // Example: the first call for ("s1", "a.jpg") adds an entry with count 1; a second
                // call finds it and raises it to 2, which TransferCount then returns.
                if (transItem == null)
                {
                    TransferItem newTransItem = new TransferItem();

                    newTransItem.FtpSessionId = ftpSessionId;
                    newTransItem.FilePath = filePath;
                    newTransItem.TransferCount = 1;

                    m_tranferList.Add(newTransItem);
                }
                else
                {
                    transItem.TransferCount += 1;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 전송이력 제거
        /// </summary>
        /// <param name="ftpSessionId"></param>
        /// <param name="filePath"></param>
        public void RemoveTransferLog(string ftpSessionId,string filePath)
        {
            try
            {
                TransferItem transItem = this._GetTranferLog(ftpSessionId,filePath);

                if (transItem != null)
                {
                    // The removal runs after the lookup's foreach has finished, so the list is not
                    // modified while it is being enumerated.
                    m_tranferList.Remove(transItem);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 전송 이력을 제거
        /// </summary>
        public void RemoveAllTransferLog()
        {
            lock (m_tranferList)
            {
                m_tranferList.Clear();
            }
        }

        /// <summary>
        /// 전송이력 구분
        /// </summary>
        /// <param name="ftpSessionId"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private TransferItem _GetTranferLog(string ftpSessionId,string filePath)
        {
            foreach (TransferItem item in m_tranferList)
            {
                // Both strings must match exactly, using string ==, which is ordinal and
                // case-sensitive; the first match is returned, and null when none matches.
                if (item.FtpSessionId == ftpSessionId && item.FilePath == filePath)
                {
                    return item;
                }
            }

            return null;
        }

        #endregion
    }
}
