using System;
using System.Data;

namespace USER_API
{
    /// <summary>
    /// 썸네일 다운로드 완료 로그 (서버 파일, 로컬 파일).
    /// Rows wait here until ImageCacheData.InsertTempCacheLog moves them into the cache index of
    /// the connected site.
    /// </summary>
    internal class ThumbNailCacheLog
    {
        private static ThumbNailCacheLog m_instance = null;
        private DataTable m_logTable = new DataTable("CACHE_LOG");

        public static ThumbNailCacheLog Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ThumbNailCacheLog();
                }
                return m_instance;
            }
        }

        private ThumbNailCacheLog()
        {
            foreach (string colName in Enum.GetNames(typeof(CACHELOGHEADER)))
            {
                m_logTable.Columns.Add(colName);
            }
        }

        /// <summary>
        /// 다운로드 완료된 썸네일 기록
        /// </summary>
        public void InsertCacheLog(string serverFile, string localFile)
        {
            lock (m_logTable.Rows.SyncRoot)
            {
                m_logTable.Rows.Add(serverFile, localFile);
            }
        }

        /// <summary>
        /// 기록된 로그를 넘겨주고 비운다
        /// </summary>
        public DataTable TakeCacheLog()
        {
            lock (m_logTable.Rows.SyncRoot)
            {
                DataTable log = m_logTable.Copy();
                m_logTable.Rows.Clear();
                return log;
            }
        }
    }
}
