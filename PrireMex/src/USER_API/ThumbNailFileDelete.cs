/*
 * Prunes the thumbnail cache kept for one FTP host under the current user's roaming AppData
 * folder. RemoveOldThumbNailFile is the entry point and sets the host name that every path here
 * depends on. It resolves the AppData path, then builds an empty index table and loads the host's
 * XML index into it. If the load succeeds, it deletes expired .cimg files with their index rows,
 * then drops rows whose files are gone. If the load fails, it calls _DeleteAllFile. In both cases
 * the index is written back to disk when the index file exists.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using ShellDll;

namespace USER_API
{
    class ThumbNailFileDelete
    {

        #region Public method
        /// <summary>
        /// FTP서버 연결전 오래된 썸네일파일 정리
        /// </summary>
        /// <param name="ftpHostName"></param>
        public void RemoveOldThumbNailFile(string ftpHostName)
        {
            // The host name becomes a folder in the cache path:
            // <AppData>\<CACHE_FOLDER>\<host>\<CACHE_FILE>.
            m_hostName = ftpHostName;
            //1. 환경설정에 저장된 썸네일 캐쉬경로 정보 처리
            _GetThumbNailCachePath();
            //2. 서버별 CACHE DB Loading
            if (!_LoadThumbNailDB())
            {
                // The load returns false when the index file is missing or any exception occurs
                // while reading it.
                _DeleteAllFile();
            }
            else
            {
                //2.2 Loading Success
                //2.2.1 오래된 파일 삭제  Config 에서 보관기간 읽어서 처리
                _OldFileDelete();
                //2.2.2 실제 존재하지 않는 파일 DB에서 정리
                _InvalidFileDelete();
            }
            //캐쉬 정보 XML 저장
            _SaveXMLDB();
        }
        #endregion

        #region private method
        /// <summary>
        /// 환경설정에 설정된 썸네일 캐쉬 위치 정보 취득
        /// </summary>
        private void _GetThumbNailCachePath()
        {
            IntPtr pidl = IntPtr.Zero;   // Path Address
            // CSIDL.APPDATA resolves to the current user's roaming Application Data folder as a
            // shell item ID list (pidl).
            ShellAPI.SHGetSpecialFolderLocation(IntPtr.Zero, ShellAPI.CSIDL.APPDATA,
                                                ref pidl);

            ShellAPI.SHFILEINFO shinfo = new ShellAPI.SHFILEINFO();
            ShellAPI.SHGetFileInfo(pidl, 0, ref shinfo, ShellAPI.cbFileInfo,
                                    ShellAPI.SHGFI.PIDL |
                                    ShellAPI.SHGFI.DISPLAYNAME |
                                    ShellAPI.SHGFI.TYPENAME);

            System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
            // Converts the pidl to a file system path in a 256-character buffer; that path is the
            // base for every cache path built later.
            ShellAPI.SHGetPathFromIDList(pidl, sb);
            m_thumbNailCachePath = sb.ToString();
        }

        /// <summary>
        /// DB 읽기
        /// </summary>
        /// <returns></returns>
        private bool _LoadThumbNailDB()
        {
            try
            {
                // Each load starts from a fresh table with the schema and primary key, so ReadXml
                // fills known columns and the old field value is replaced.
                _CreateSchema();
                string cache_filePath = m_thumbNailCachePath + "\\" + ImageCacheData.CACHE_FOLDER
                                                +"\\"+m_hostName+"\\"+ImageCacheData.CACHE_FILE;
                if(File.Exists(cache_filePath))
                {
                    // Rows read here are keyed by FILE_LOCAL_PATH; any exception during the read
                    // is caught below and reported as false.
                    m_thumbNailCacheTable.ReadXml(cache_filePath);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DB 저장하기
        /// </summary>
        private void _SaveXMLDB()
        {
            // This is the same path that _LoadThumbNailDB reads from.
            string cache_filePath = m_thumbNailCachePath + "\\" + ImageCacheData.CACHE_FOLDER
                                                +"\\"+m_hostName+"\\"+ImageCacheData.CACHE_FILE;

            // Only an index that was there is written back.
            if(File.Exists(cache_filePath))
            m_thumbNailCacheTable.WriteXml(cache_filePath);
        }

        private void _DeleteAllFile()
        {
            string cacheFolder = m_thumbNailCachePath + "\\" + 
                                ImageCacheData.CACHE_FOLDER + "\\" + m_hostName;
        }

        /// <summary>
        /// 지정된 날짜가 경과한 파일 삭제
        /// </summary>
        private void _OldFileDelete()
        {
            try
            {
                // SaveThumbNailPeriod is compared against whole days only.
                EnvironmentConfig userConfig = EnvironmentConfig.Instance;
                ArrayList deleteFileList1 = new ArrayList();
                ArrayList deleteFileList2 = new ArrayList();

                string cacheFolder = m_thumbNailCachePath + "\\" + ImageCacheData.CACHE_FOLDER
                                    + "\\" + m_hostName;
                DirectoryInfo cacheDir = new DirectoryInfo(cacheFolder);
                if (cacheDir == null)
                    return;
                //보관기간 경과 파일 정리
                foreach (FileInfo fi in cacheDir.GetFiles())
                {
                    // The extension test is case-sensitive, so a file ending in ".CIMG" is skipped
                    // too.
                    if (fi.Extension != ".cimg") //이미지로 Save한 파일이 아닌경우는 Delete 대상에서 제외
                        continue;
                    // 경과날짜가 보관기간보다 큰경우
                    TimeSpan diffDays = DateTime.Now - fi.CreationTime;
                    // TimeSpan.Days drops partial days. With a period of 7, a file created 7 days
                    // 23 hours ago has Days = 7, which is not greater than 7, so it is kept. At 8
                    // days it is deleted.
                    if (diffDays.Days > userConfig.SaveThumbNailPeriod)
                    {
                        // Names containing "_thumb" go into a separate list, which is deleted
                        // before the other files.
                        if (fi.Name.Contains("_thumb"))
                        {
                            deleteFileList2.Add(fi.FullName);
                        }
                        else
                        {
                            deleteFileList1.Add(fi.FullName);
                        }
                    }
                }

                //_thumb.cimg 파일 먼저 삭제
                foreach (string fileName in deleteFileList2)
                {
                    // Files are deleted outright, not sent to the recycle bin, and no index row is
                    // looked up for these _thumb files.
                    m_fileMan.DeleteLocalFileSystem(fileName,
                                    FILEDELETEMODE.DELETE_NOTSEND_RECYLEBIN);
                }

                foreach (string fileName in deleteFileList1)
                {
                    m_fileMan.DeleteLocalFileSystem(fileName,
                                    FILEDELETEMODE.DELETE_NOTSEND_RECYLEBIN);
                    // The row is found by its primary key, so fileName must equal the stored
                    // FILE_LOCAL_PATH exactly.
                    _DeleteDataRow(fileName);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Table 컬럼 정의
        /// </summary>
        private void _CreateSchema()
        {
            DataSet dataS = new DataSet();
            m_thumbNailCacheTable = dataS.Tables.Add("IMAGE_CACHE");

            // Adds one string column per CACHEHEADER value, named from the enum names for values 0
            // through count−1.
            int countCol = Enum.GetValues(typeof(CACHEHEADER)).Length;
            for (int i  = 0; i < countCol; i++)
            {
                string colName = Enum.GetName(typeof(CACHEHEADER), i);
                m_thumbNailCacheTable.Columns.Add(colName);
            }

            // The primary key makes Rows.Find possible in _DeleteDataRow and rejects two rows with
            // the same local path.
            m_thumbNailCacheTable.PrimaryKey = new DataColumn[] { 
                m_thumbNailCacheTable.Columns[CACHEHEADER.FILE_LOCAL_PATH.ToString()] };
        }
        
        /// <summary>
        /// 해당 테이블 Data 삭제
        /// </summary>
        /// <param name="fileName">파일 로컬 Full Path</param>
        private bool _DeleteDataRow(string fileName)
        {
            try
            {
                // Find returns null when no row matches; nothing is removed and the method still
                // reports true.
                DataRow delRow = m_thumbNailCacheTable.Rows.Find(fileName);
                if (delRow != null)
                {
                    m_thumbNailCacheTable.Rows.Remove(delRow);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DB와 실제 파일정보가 동기화 되어있지 않을때 처리
        /// </summary>
        private void _InvalidFileDelete()
        {
            try
            {
                //DB에 정보가 있으나 실제 파일이 없는경우 DB데이터 목록 삭제
                ArrayList sumFileList = new ArrayList();
                string fullPath;
                // Rows are gathered first and removed in a second loop, because removing from Rows
                // while enumerating it would break the foreach.
                foreach (DataRow row in m_thumbNailCacheTable.Rows)
                {
                    fullPath = row[CACHEHEADER.FILE_LOCAL_PATH.ToString()].ToString();
                    // File.Exists is also false for an empty or invalid path, so such rows are
                    // dropped as well.
                    if (!File.Exists(fullPath))
                    {
                        sumFileList.Add(row);
                    }
                }

                foreach (DataRow row in sumFileList)
                {
                    m_thumbNailCacheTable.Rows.Remove(row);
                }
            }
            catch
            { }
        }
        #endregion

        #region private variable
        private LocalFileSystemManager m_fileMan = new LocalFileSystemManager();
        /// <summary>
        /// Replaced by _CreateSchema on every load; until then this table has no columns and no
        /// key.
        /// </summary>
        private DataTable m_thumbNailCacheTable = new DataTable();
        private string m_thumbNailCachePath = string.Empty;
        private string m_hostName = string.Empty;
        #endregion
    }
}
