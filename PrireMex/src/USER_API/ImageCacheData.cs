using System;
using System.IO;
using System.Data;

namespace USER_API
{
    /// <summary>
    /// 썸네일 이미지 캐쉬 정보 : 서버 파일 경로(FILE_KEY)와 로컬 캐쉬 파일(FILE_LOCAL_PATH).
    /// Each site keeps its index in &lt;AppData&gt;\CACHE_FOLDER\&lt;site name&gt;\CACHE_FILE, beside the
    /// cached files; ThumbNailFileDelete trims the same folder and index.
    /// </summary>
    internal class ImageCacheData
    {
        public const string CACHE_FOLDER = "ImageCache";
        public const string CACHE_FILE = "ImageCache.xml";

        private DataTable m_cacheTable = null;
        private string m_localCachePath = string.Empty;

        /// <summary>
        /// 접속한 사이트의 캐쉬 정보 로딩
        /// </summary>
        public void LoadCache()
        {
            m_localCachePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CACHE_FOLDER
                                + "\\" + FTP_API.FTPSessionManager.Instance.MainFtpSession.Account;

            // ThumbNailFileDelete reads the file into the same schema.
            m_cacheTable = new DataSet().Tables.Add("IMAGE_CACHE");
            foreach (string colName in Enum.GetNames(typeof(CACHEHEADER)))
            {
                m_cacheTable.Columns.Add(colName);
            }
            m_cacheTable.PrimaryKey = new DataColumn[] { m_cacheTable.Columns[CACHEHEADER.FILE_LOCAL_PATH.ToString()] };

            try
            {
                if (File.Exists(m_localCachePath + "\\" + CACHE_FILE))
                {
                    m_cacheTable.ReadXml(m_localCachePath + "\\" + CACHE_FILE);
                }
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ImageCacheData), ex.Message);
            }
        }

        /// <summary>
        /// 캐쉬 파일이 저장되는 폴더
        /// </summary>
        public string GetLocalCachePath()
        {
            return m_localCachePath;
        }

        /// <summary>
        /// 서버 파일의 로컬 캐쉬 파일 경로, 캐쉬에 없으면 ""
        /// </summary>
        public string GetCachePath(string serverFile)
        {
            string cachePath = string.Empty;
            // The last row wins, as it is the latest download of that file.
            foreach (DataRow row in m_cacheTable.Rows)
            {
                if (row[CACHEHEADER.FILE_KEY.ToString()].ToString() == serverFile)
                {
                    cachePath = row[CACHEHEADER.FILE_LOCAL_PATH.ToString()].ToString();
                }
            }
            return cachePath;
        }

        /// <summary>
        /// 임시 캐쉬 로그(ThumbNailCacheLog)를 캐쉬 정보에 기록하고 로그는 비운다
        /// </summary>
        public void InsertTempCacheLog()
        {
            DataTable log = ThumbNailCacheLog.Instance.TakeCacheLog();
            // With nothing new the index file is left as it is.
            if (log.Rows.Count == 0)
            {
                return;
            }

            try
            {
                foreach (DataRow logRow in log.Rows)
                {
                    m_cacheTable.LoadDataRow(new object[] { logRow[CACHELOGHEADER.SERVER_FILE.ToString()],
                                                            logRow[CACHELOGHEADER.LOCAL_FILE.ToString()],
                                                            DateTime.Now.ToString() }, true);
                }
                Directory.CreateDirectory(m_localCachePath);
                m_cacheTable.WriteXml(m_localCachePath + "\\" + CACHE_FILE);
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ImageCacheData), ex.Message);
            }
        }
    }
}
