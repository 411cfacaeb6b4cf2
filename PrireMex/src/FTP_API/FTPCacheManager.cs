/*
 * Keeps an in-memory cache of FTP directory listings as one flat list of FtpCacheMeta entries,
 * each keyed by server, parent directory path and display name. Callers reach the shared
 * FTPCacheManager through Instance. They add entries with InsertFtpMeta, ask ExsitsCache whether a
 * directory is already cached, read a directory's entries back with GetSubItemList, and drop them
 * with CacheClear or CacheClearAll. ChangeFolderName and ChangeFileName patch names and paths in
 * place after a rename, so cached entries follow the new names without reloading.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace FTP_API
{
    /// <summary>
    /// 캐쉬에 저장되는 FTP의 정보 저장 클래스.
    /// </summary>
    class FtpCacheMeta
    {
        #region private Member Field
        private string m_ftpServer          = string.Empty; // ftp servername저장 필드
        /// <summary>
        /// Holds the directory that contains the item, not the item itself; the rename methods
        /// treat "/" as the root and build an item's full path as FtpFullPath + "/" + DisplayName
        /// for any other directory.
        /// </summary>
        private string m_fullPath           = string.Empty; // ftp fullpath 저장필드
        private string m_displayName        = string.Empty; // displayname 저장필드
        private string m_timeStamp          = string.Empty; // information time 저장필드
        private string m_ownerPermission    = string.Empty; // ftp owner permission 저장필드
        private string m_groupPermission    = string.Empty; // ftp group permisson 저장 필드
        private string m_userPermission     = string.Empty; // ftp user permission 저장필드
        /// <summary>
        /// Entries left as FTP_NONE make ExsitsCache report CACHE_EXISTS_EMPTY for their path, and
        /// ChangeFolderName and ChangeFileName skip them.
        /// </summary>
        private MetaType m_metaType         = MetaType.FTP_NONE; // ftp 종류(file,folder,none type)
        private long m_size                 = 0; // ftp size
        #endregion

        #region public member property
        /// <summary>
        /// ftp server field
        /// </summary>
        public string FtpServer
        {
            set{ m_ftpServer = value; }
            get{ return m_ftpServer; }
        }

        /// <summary>
        /// ftp fullpath field
        /// </summary>
        public string FtpFullPath
        {
            set{ m_fullPath = value; }
            get{ return m_fullPath; }
        }

        /// <summary>
        /// displayname field
        /// </summary>
        public string DisplayName
        {
            set{ m_displayName = value; }
            get{ return m_displayName; }
        }

        /// <summary>
        /// ftp type field (file,folder,none type)
        /// </summary>
        public MetaType FtpMetaType
        {
            set{ m_metaType = value; }
            get{ return m_metaType; }
        }

        /// <summary>
        /// ftp size field
        /// </summary>
        public long Size
        {
            set{ m_size = value; }
            get{ return m_size; }
        }

        /// <summary>
        /// ftp group permission field
        /// </summary>
        public string GroupPermission
        {
            set{ m_groupPermission = value; }
            get{ return m_groupPermission; }
        }

        /// <summary>
        /// ftp owner permission field
        /// </summary>
        public string OwnerPermission
        {
            set{ m_ownerPermission = value; }
            get{ return m_ownerPermission; }
        }

        /// <summary>
        /// ftp user permission field
        /// </summary>
        public string UserPermission
        {
            set{ m_userPermission = value; }
            get{ return m_userPermission; }
        }


        /// <summary>
        /// ftp information time change time field
        /// </summary>
        public string TimeStamp
        {
            set{ m_timeStamp = value; }
            get{ return m_timeStamp; }
        }
        #endregion

        #region public Constructor
        public FtpCacheMeta()
        {

        }
        #endregion

    }

    /// <summary>
    /// 캐쉬 Manager 단일 객체를 생성한다.
    /// </summary>
    class FTPCacheManager
    {
        #region private member field
        private static FTPCacheManager m_instance = null; // 단일 객체 Var
        private ArrayList m_ftpCacheList = null; // 캐쉬 list 리스트
        #endregion

        #region public member property
        /// <summary>
        /// instance field
        /// </summary>
        public static FTPCacheManager Instance
        {
            get
            {
                // Creates the shared manager on first access and returns the same object on every
                // later access.
                if (m_instance == null)
                    m_instance = new FTPCacheManager();

                return m_instance;
            }
        }
        #endregion

        #region private Memeber Function
        /// <summary>
        /// 이미 삽입되어있는 데이트 인지체크 한다.
        /// </summary>
        /// <param name="ftpMetaData"></param>
        /// <returns>이미 존재하면 true를 존재하지 않으면 false를 리턴</returns>
        private bool _IsExists(FtpCacheMeta ftpMetaData)
        {
            // Linear scan that matches on server, parent path and display name only, so an entry
            // differing just in size, type, time stamp or permissions still counts as already
            // present.
            for (int i = 0; i < m_ftpCacheList.Count; i++)
            {
                FtpCacheMeta md = m_ftpCacheList[i] as FtpCacheMeta;
                if (ftpMetaData.FtpServer == md.FtpServer &&
                    ftpMetaData.FtpFullPath == md.FtpFullPath &&
                    ftpMetaData.DisplayName == md.DisplayName)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region public Member Function
        /// <summary>
        /// ftp information을 캐쉬에 저장한다.
        /// </summary>
        /// <param name="ftpMetaData">ftp treeview와 listview에 display될 정보</param>
        public void InsertFtpMeta(FtpCacheMeta ftpMetaData)
        {
            // Duplicates are dropped without notice, so the first inserted entry is kept and later
            // size, time or permission values for the same item are not stored.
            if (_IsExists(ftpMetaData) == false)
                m_ftpCacheList.Add(ftpMetaData);
            
        }

        /// <summary>
        /// 지정한 서버와 경로의 캐쉬 항목 목록을 반환한다.
        /// </summary>
        public ArrayList GetSubItemList(string ftpServer, string fullPath)
        {
            // Returns a new list holding the same entry objects: changing an entry through it
            // changes the cache, while adding to or removing from the returned list does not; it
            // is empty when nothing matches.
            ArrayList findList = new ArrayList();
            for (int i = 0; i < m_ftpCacheList.Count; i++)
            {
                FtpCacheMeta md = m_ftpCacheList[i] as FtpCacheMeta;
                if (md.FtpServer == ftpServer && md.FtpFullPath == fullPath)
                {
                    findList.Add(md);
                }
            }

            return findList;
        }

        /// <summary>
        /// ftp 정보가 Cache에 존지하는지 판단한다.
        /// </summary>
        public CacheState ExsitsCache(string ftpServer, string fullPath)
        {
            // Only the first entry found for the server and path decides the result: type FTP_NONE
            // gives CACHE_EXISTS_EMPTY, any other type gives CACHE_EXISTS, and no match leaves
            // CACHE_NONE.
            CacheState cs = CacheState.CACHE_NONE;
            for (int i = 0; i < m_ftpCacheList.Count; i++)
            {
                FtpCacheMeta md = m_ftpCacheList[i] as FtpCacheMeta;
                if (md.FtpServer == ftpServer &&
                    md.FtpFullPath == fullPath)
                {
                    if (md.FtpMetaType == MetaType.FTP_NONE)
                    {
                        cs = CacheState.CACHE_EXISTS_EMPTY;
                        break;
                    }
                    else
                    {
                        cs = CacheState.CACHE_EXISTS;
                        break;
                    }
                }
            }

            return cs;
        }

        public void CacheClearAll()
        {
            // Removes every entry for every server.
            m_ftpCacheList.Clear();
        }

        /// <summary>
        /// ftp cache clear
        /// </summary>
        public void CacheClear(string server, string fullPath)
        {
            try
            {
                // Walks backwards so RemoveAt shifts only entries already visited; a forward loop
                // would skip the entry that follows each removed one.
                for (int i = m_ftpCacheList.Count - 1; i >= 0; i--)
                {
                    FtpCacheMeta md = m_ftpCacheList[i] as FtpCacheMeta;
                    if (md.FtpServer == server &&
                        md.FtpFullPath == fullPath)
                    {
                        m_ftpCacheList.RemoveAt(i);
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged as MSG_ERROR and swallowed, so entries removed before the
                // failure stay removed and the caller is not told.
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(FTPCacheManager), err.Message);
            }
        }

        

        /// <summary>
        /// Rename 폴더 이름을 변화
        /// </summary>
        public void ChangeFolderName(string serverName, string oldName, string newName)
        {
            // Builds the renamed folder's full path by keeping every segment of oldName except the
            // last and appending newName: oldName "/a/b" splits into "", "a", "b" and with newName
            // "c" gives "/a/c".
            string changeName = string.Empty;
            string[] pathName = oldName.Split('/');

            for (int i = 0; i < pathName.Length - 1; i++)
            {
                changeName += pathName[i] + "/";
            }
            changeName += newName;

            for(int i=0;i<m_ftpCacheList.Count;i++)
            {
                FtpCacheMeta cacheInfo = m_ftpCacheList[i] as FtpCacheMeta;

                // Entries of type FTP_NONE are left untouched and keep their old path.
                if (cacheInfo.FtpServer == serverName && cacheInfo.FtpMetaType != MetaType.FTP_NONE)
                {
                    // An entry whose own full path equals oldName is the renamed folder itself, so
                    // only its display name changes.
                    string srcName = (cacheInfo.FtpFullPath == "/") ? cacheInfo.FtpFullPath + cacheInfo.DisplayName :
                                                                      cacheInfo.FtpFullPath + "/" + cacheInfo.DisplayName;
                    if (srcName == oldName)
                    {
                        cacheInfo.DisplayName = newName;
                    }

                    // Adds a trailing slash (the root stays "/") so the prefix test matches whole
                    // segments: "/a/bc/" does not start with "/a/b/".
                    srcName = (cacheInfo.FtpFullPath == "/") ? cacheInfo.FtpFullPath : cacheInfo.FtpFullPath + "/";

                    if (srcName.StartsWith(oldName + "/"))
                    {
                        // Swaps the oldName prefix for changeName and then strips the trailing
                        // slash: with oldName "/a/b" and changeName "/a/c", FtpFullPath "/a/b/d"
                        // becomes "/a/b/d/", then "/a/c/d/", then "/a/c/d", and an entry directly
                        // inside the folder, "/a/b", becomes "/a/c".
                        srcName = changeName + "/" + srcName.Substring(oldName.Length + 1);
                        if (srcName != "/")
                        {
                            srcName = srcName.Remove(srcName.Length - 1, 1);
                        }
                        cacheInfo.FtpFullPath = srcName;
                    }
                }
            }
        }

        /// <summary>
        /// rename을 파일 이름
        /// </summary>
        public void ChangeFileName(string serverName, string oldName, string newName)
        {
            string changeName = string.Empty;
            string[] pathName = oldName.Split('/');
            for (int i = 0; i < pathName.Length - 1; i++)
            {
                changeName += pathName[i] + "/";
            }
            changeName += newName;


            for (int i = 0; i < m_ftpCacheList.Count; i++)
            {
                FtpCacheMeta cacheInfo = m_ftpCacheList[i] as FtpCacheMeta;

                // Only FTP_FILE entries of that server are checked; one whose parent path joined
                // with its display name equals oldName takes newName as its display name, and its
                // path is left unchanged.
                if (cacheInfo.FtpServer == serverName && 
                    cacheInfo.FtpMetaType == MetaType.FTP_FILE)
                {
                    string srcName = (cacheInfo.FtpFullPath == "/") ? cacheInfo.FtpFullPath + cacheInfo.DisplayName :
                                                                        cacheInfo.FtpFullPath + "/" + cacheInfo.DisplayName;

                    if (srcName == oldName)
                        cacheInfo.DisplayName = newName;
                }
            }
        }

        #endregion

        #region public Constructor
        public FTPCacheManager()
        {
            m_ftpCacheList = new ArrayList();
        }
        #endregion

    }
}
