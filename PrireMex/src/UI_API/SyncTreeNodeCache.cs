/*
 * Brings one server folder's contents into the shared FTP cache and into the folder tree.
 * SyncNodeCache first stores the server, tree and path in fields, because the private helpers read
 * them instead of taking parameters. It finds the tree node for the path and fetches the server
 * listing. It inserts every directory and file entry into the FTPCacheManager singleton. For each
 * directory it also adds a child tree node when none with that key exists yet. Errors are
 * swallowed and reported as false; node-creation errors are logged.
 */
using System;
using Infragistics.Win.UltraWinTree;
using Dart.PowerTCP.Ftp;
using FTP_API;

namespace UI_API
{
    /// <summary>
    /// TreeNode 상태와 서버 DataCache 상태를 일치시킨다.
    /// </summary>
    class SyncTreeNodeCache
    {
        #region public method
        /// <summary>
        /// 서버와 Cache 동기화
        /// </summary>
        /// <param name="target"></param>
        public bool SyncNodeCache(string server, UltraTree ftpTree, String serverPath)
        {
            // Any exception from the listing or the helpers ends the sync with false instead of
            // propagating.
            try
            {
                // These fields must be set before _GetTargetNode, _InsertNewItem and _ExistsNode
                // run, since those helpers read them.
                m_server = server;
                m_ftpTree = ftpTree;
                m_targetPath = serverPath;

                //Target Tree Node 취득
                if (!_GetTargetNode())
                {
                    // When the path has no tree node, nothing is fetched and the cache is left
                    // untouched.
                    return false;
                }

                // 서버
                FTPUserCommand userCommand = new FTPUserCommand();
                Listing serverList = userCommand.GetFtpServerListing(serverPath);
                // 서버에 폴더와 파일이 없을경우 서버 전체 읽기 실패
                // 모드 확인시 ListEntry 누적되어 프로그램 오류발생
                if( serverList != null && serverList.Format != ListingFormat.Unknown )
                {
                    //서버 & Cache 동기화
                    _InsertNewItem(serverList);
                }
                // True is returned even when the listing was null or of unknown format, in which
                // case nothing was inserted. _InsertNewItem's own false result is also ignored
                // here.
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Targetpath와 매칭되는 Node 가져오기
        /// </summary>
        /// <returns></returns>
        private bool _GetTargetNode()
        {
            
            try
            {
                // The root folder's node uses the key "ROOT". Every other node is keyed by its
                // full server path, such as "/pub/docs", the same form _ExistsNode builds.
                if (m_targetPath == "/")
                {
                    m_targetNode = m_ftpTree.GetNodeByKey("ROOT");
                }
                else
                {
                    m_targetNode = m_ftpTree.GetNodeByKey(m_targetPath);
                }
                //TargetNode 유무 확인
                if (m_targetNode == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                return false;
            }
        }

        /// <summary>
        /// Cache와 서버의 Folder를 비교해 달라진 Name 존재시 Cache Insert
        /// </summary>
        /// <param name="targetNode"></param>
        private bool _InsertNewItem(Listing serverList)
        {
            try
            {
                bool isUnixServer = false;
                // Only UnixLs listings get "." and ".." skipped and permission strings parsed.
                if (serverList.Format == ListingFormat.UnixLs)
                {
                    isUnixServer = true;
                }
                //List CacheData에 Insert
                foreach (ListEntry entry in serverList)
                {
                    if (entry.Type == EntryType.Directory)
                    {
                        if (isUnixServer &&
                            (entry.Name == "." || entry.Name == ".."))
                            continue;

                        FtpCacheMeta insertFolder = new FtpCacheMeta();
                        insertFolder.FtpServer = m_server;
                        // FtpFullPath stores the parent folder being listed, not the entry's own
                        // path; the entry's name goes into DisplayName.
                        insertFolder.FtpFullPath = m_targetPath;
                        insertFolder.DisplayName = entry.Name;
                        insertFolder.FtpMetaType = MetaType.FTP_FOLDER;
                        insertFolder.Size = entry.Size;

                        if (isUnixServer)
                        {
                            string permission = entry.Permissions;
                            // Expects a 10-character mode string such as "drwxr-xr-x": character 0
                            // is the type, 1–3 "rwx" are the owner bits, 4–6 "r-x" the group bits
                            // and 7–9 "r-x" the user bits. Any other length leaves the permissions
                            // unset.
                            if (permission.Length == 10)
                            {
                                insertFolder.OwnerPermission = permission.Substring(1, 3);
                                insertFolder.GroupPermission = permission.Substring(4, 3);
                                insertFolder.UserPermission = permission.Substring(7, 3);
                            }
                        }

                        insertFolder.TimeStamp = entry.TimeStamp;
                        m_ftpCache.InsertFtpMeta(insertFolder);

                        // After the cache insert, each directory also gets a tree node if it lacks
                        // one; files get no node.
                        _ExistsNode(entry.Name);
                        
                    }
                    else if (entry.Type == EntryType.File)
                    {
                        FtpCacheMeta insertFtpFile = new FtpCacheMeta();
                        insertFtpFile.FtpServer = m_server;
                        insertFtpFile.FtpFullPath = m_targetPath;
                        insertFtpFile.DisplayName = entry.Name;
                        insertFtpFile.FtpMetaType = MetaType.FTP_FILE;
                        insertFtpFile.Size = entry.Size;

                        if (isUnixServer)
                        {
                            string permission = entry.Permissions;
                            if (permission.Length == 10)
                            {
                                insertFtpFile.OwnerPermission = permission.Substring(1, 3);
                                insertFtpFile.GroupPermission = permission.Substring(4, 3);
                                insertFtpFile.UserPermission = permission.Substring(7, 3);
                            }
                        }

                        insertFtpFile.TimeStamp = entry.TimeStamp;
                        m_ftpCache.InsertFtpMeta(insertFtpFile);
                    }
                }
                // An exception on any entry stops the loop, and entries already inserted stay in
                // the cache.
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Tree 상에 해당 이름의 노드가 존재하는지 확인
        /// </summary>
        /// <param name="nodeText"></param>
        private void _ExistsNode(String nodeText)
        {
            try
            {
                //Make New TreeNode Key
                string nodeKey;
                // Builds the child's key: under the root, "/" + "pub" gives "/pub"; under "/pub",
                // "/pub" + "/" + "docs" gives "/pub/docs".
                if (m_targetPath == "/")
                {
                    nodeKey = m_targetPath + nodeText;
                }
                else
                {
                    nodeKey = m_targetPath + "/" + nodeText;
                }


                // GetNodeByKey searches by key across the tree, so a node with this key anywhere
                // blocks creating a duplicate.
                UltraTreeNode node = m_ftpTree.GetNodeByKey(nodeKey);
                if (node == null)
                {
                    //Create Node
                    UltraTreeNode newNode = m_targetNode.Nodes.Add(nodeKey,nodeText);
                    // The new node's icon is the first image in the tree's ImageList.
                    newNode.LeftImages.Add(m_ftpTree.ImageList.Images[0]);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so the caller's loop goes on with the next
                // entry.
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR,
                    typeof(SyncTreeNodeCache), e.Message);
            }
        }

        #endregion

        #region private variable
        private String m_targetPath = string.Empty;
        /// <summary>
        /// Holds the process-wide cache instance that every sync writes into.
        /// </summary>
        private FTPCacheManager m_ftpCache = FTPCacheManager.Instance;
        private UltraTreeNode m_targetNode;
        private UltraTree m_ftpTree;
        private string m_server = string.Empty;
        #endregion
    }
}
