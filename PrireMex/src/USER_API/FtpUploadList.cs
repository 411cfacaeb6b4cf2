/*
 * Queues local files for upload. Each folder in the selection list is walked recursively, and each
 * directly selected file is added once. Every file gets a row in the shared DataTable and an item
 * in the main form's transfer list view. The setters must be assigned before GetUpLoadList,
 * because the walk reads the local and FTP paths, the table and the image list. _SplitLocalPath
 * counts the local base path's segments, and _GetUploadServerPath drops that many to map each
 * local folder under the FTP path. Folders holding no files are collected during the walk and
 * created on the server at the end.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Reflection;

using Dart.PowerTCP.Ftp;
using Infragistics.Win.UltraWinListView;
using FTP_API;
using UI_API;
using PrireMex;

namespace USER_API
{
    class FtpUploadList
    {
        // 리소스 관리자
        private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

        // Upload를 위한 선택된 개체 백업
        ArrayList m_upLoadList = new ArrayList();
        private Ftp m_connectedFTP;
        private string m_ftpPath;
        private string m_localPath;
        private DataTable m_logTable;
        private string m_ftpServerName;
        private string m_ftpServerIP;
        /// <summary>
        /// Number of '/'-separated segments in m_localPath after backslashes are converted, e.g.
        /// C:\Data\Up gives 3; _GetUploadServerPath skips this many leading segments.
        /// </summary>
        private int m_localPathStep;
        // 폴더 생성 목록
        private ArrayList m_MakeFolderList = new ArrayList();
        
        private bool m_treeNodeAll;

        // 서버 상태 ImageList
        ImageList m_imageList;
        EnvironmentConfig m_envConfig = EnvironmentConfig.Instance;

        /// <summary>
        /// Becomes true only after every collected folder path was passed to MakeDir without an
        /// exception; exposed through MakeFolder.
        /// </summary>
        bool m_makeFolder;
        /// <summary>
        /// Queue list view taken from the open main form; every folder-walk and file entry adds an
        /// item here besides its table row.
        /// </summary>
        UltraListView m_lsvTransfer;

        public Ftp ConnectedFTP
        {
            set { m_connectedFTP = value; }
        }

        public string CurrentFtpPath
        {
            set { m_ftpPath = value; }
        }

        public string CurrentLocalPath
        {
            set { m_localPath = value; }
        }

        public ArrayList UpLoadList
        {
            set { m_upLoadList = value; }
        }
        
        public DataTable WriteTable
        {
            set { m_logTable = value; }
        }

        public ImageList StatusImage
        {
            set { m_imageList = value; }
        }

        public bool MakeFolder
        {
            get { return m_makeFolder; }
        }

        /// <summary>
        /// The order matters: the list view must be fetched before any insert adds items, and the
        /// segment count must be set before paths are mapped. Folder creation runs last, once both
        /// insert passes have filled m_MakeFolderList.
        /// </summary>
        public void GetUpLoadList()
        {
            _GetTransferListView();
            _SplitLocalPath();
            _InsertFolderFileList();
            _InsertFileList();
            
            if (m_MakeFolderList.Count > 0)
            {
                _MakeNewFolder();
            }
        }

        private void _GetTransferListView()
        {
            // Application.OpenForms returns null when no form of that name is open, so this needs
            // the main form to be open.
            frm_FTPMain frm = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
            m_lsvTransfer = frm.GetQueueListView();
        }

        private void _SplitLocalPath()
        {
            // Example: C:\Data\Up becomes C:/Data/Up, splits into three parts, and m_localPathStep
            // becomes 3.
            string tempPath = m_localPath.Replace(@"\", "/");
            string[] srcPath = tempPath.Split('/');
            m_localPathStep = srcPath.Length;
        }

        /// <summary>
        /// 오직 Folder만 추가 한다.
        /// </summary>
        private void _InsertFolderFileList()
        {
            // Only folder entries are expanded here; plain files are queued afterwards by
            // _InsertFileList, so a folder's contents come before the directly selected files.
            for (int i = 0; i < m_upLoadList.Count; i++)
            {
                // The as cast yields null for an element that is not an FtpCacheMeta, and the next
                // line would then throw.
                FtpCacheMeta meta = m_upLoadList[i] as FtpCacheMeta;
                if (meta.FtpMetaType == FTP_API.MetaType.FTP_FOLDER)
                {
                    string localFileName = m_localPath+@"\"+meta.DisplayName;
                    // 다중 선택한 Folder가 주어진다.
                    _GetAllFileList(localFileName);
                }
            }
        }

        /// <summary>
        /// UI 갱신 업이 Upload list를 만든다. 
        /// </summary>
        private void _GetAllFileListTreeNode(string localDir)
        {
            // Follows the same walk as _GetAllFileList but adds only table rows, with no list view
            // items. Its subfolders are handed to _GetAllFileList, so levels below the first do
            // get list view items.
            DirectoryInfo localdi = new DirectoryInfo(localDir);
            DataRow insertLogRow;

            foreach (FileInfo localFile in localdi.GetFiles())
            {
                // 숨긴 파일을 보여주기, 처리 여부
                if (m_envConfig.HiddenFileShow == false)
                {
                    if ((localFile.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        continue;
                    }
                }

                // Creating and adding the row under the rows' SyncRoot keeps other code that locks
                // the same object from interleaving with the add.
                lock (m_logTable.Rows.SyncRoot)
                {
                    insertLogRow = m_logTable.NewRow();
                    string serverPath = _GetUploadServerPath(localDir);
                    insertLogRow[QUEUEGRIDHEADER.ROW_CHECK.ToString()] = false;
                    // The key is the full server file path, e.g. /pub/Docs/a.txt, and the list
                    // view item uses the same string as its Key.
                    insertLogRow[QUEUEGRIDHEADER.FILE_KEY.ToString()] = serverPath + "/" + localFile.Name;
                    insertLogRow[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                    insertLogRow[QUEUEGRIDHEADER.SERVER_IP.ToString()] = m_ftpServerIP;
                    insertLogRow[QUEUEGRIDHEADER.FILE_NAME.ToString()] = localFile.Name;
                    
                    // Files under 1024 bytes show 1 KB. Otherwise integer division would give 0,
                    // and the #,### format prints 0 as an empty number.
                    if (localFile.Length < 1024)
                    {
                        insertLogRow[QUEUEGRIDHEADER.FILE_SIZE.ToString()] = String.Format("{0:#,###} KB", 1);
                    }
                    else
                    {
                        insertLogRow[QUEUEGRIDHEADER.FILE_SIZE.ToString()] = String.Format("{0:#,###} KB", localFile.Length / 1024);
                    }
                    
                    insertLogRow[QUEUEGRIDHEADER.HOST_DIR.ToString()] = serverPath;
                    insertLogRow[QUEUEGRIDHEADER.LOCAL_DIR.ToString()] = localDir;
                    insertLogRow[QUEUEGRIDHEADER.FILE_WORK.ToString()] = TRANSFERMODE.FILE_UPLOAD.ToString();
                    insertLogRow[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_WAIT");
                    // Needs StatusImage to be set with at least one image, because index 0 is read
                    // for every row.
                    insertLogRow[QUEUEGRIDHEADER.WORK_STATUS.ToString()] = m_imageList.Images[0];
                    insertLogRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                    insertLogRow[QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = "";
                    m_logTable.Rows.Add(insertLogRow);
                }        
            }

            // 파일이 하나도 없으면 서버에 폴더를 만든다.
            if (localdi.GetFiles().Length == 0)
            {
                string serverPath = _GetUploadServerPath(localDir);
                m_MakeFolderList.Add(serverPath);
            }
            foreach (DirectoryInfo dir in localdi.GetDirectories())
            {
                string subDir = localDir + @"\" + dir.Name;
                _GetAllFileList(subDir);
            }
        }

        /// <summary>
        /// Recursive walk of one local folder. For each visible file it adds a table row and a list
        /// view item, records the folder for creation on the server if it has no files, then
        /// recurses into subfolders.
        /// </summary>
        private void _GetAllFileList(string localDir)
        {
            string fileSize = "";

            DirectoryInfo localdi = new DirectoryInfo(localDir);
            DataRow insertLogRow;

            foreach (FileInfo localFile in localdi.GetFiles())
            {
                // Reset for each file so a skipped hidden file cannot leave a stale size behind.
                fileSize = "";

                // 숨긴 파일을 보여주기, 처리 여부
                if (m_envConfig.HiddenFileShow == false)
                {
                    if ((localFile.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        continue;
                    }
                }

                lock (m_logTable.Rows.SyncRoot)
                {
                    insertLogRow = m_logTable.NewRow();
                    string serverPath = _GetUploadServerPath(localDir);
                    insertLogRow[QUEUEGRIDHEADER.ROW_CHECK.ToString()] = false;
                    insertLogRow[QUEUEGRIDHEADER.FILE_KEY.ToString()] = serverPath + "/" + localFile.Name;
                    insertLogRow[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                    insertLogRow[QUEUEGRIDHEADER.SERVER_IP.ToString()] = m_ftpServerIP;
                    insertLogRow[QUEUEGRIDHEADER.FILE_NAME.ToString()] = localFile.Name;
                    
                    // Example: 5000 bytes gives 5000 / 1024 = 4, shown as 4 KB; 1,536,000 bytes
                    // gives 1,500 KB.
                    if (localFile.Length < 1024)
                    {
                        fileSize = String.Format("{0:#,###} KB", 1);
                    }
                    else
                    {
                        fileSize = String.Format("{0:#,###} KB", localFile.Length / 1024);
                    }

                    insertLogRow[QUEUEGRIDHEADER.FILE_SIZE.ToString()] = fileSize;
                    insertLogRow[QUEUEGRIDHEADER.HOST_DIR.ToString()] = serverPath;
                    insertLogRow[QUEUEGRIDHEADER.LOCAL_DIR.ToString()] = localDir;
                    insertLogRow[QUEUEGRIDHEADER.FILE_WORK.ToString()] = TRANSFERMODE.FILE_UPLOAD.ToString();
                    insertLogRow[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_WAIT");
                    insertLogRow[QUEUEGRIDHEADER.WORK_STATUS.ToString()] = m_imageList.Images[0];
                    insertLogRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_WAIT.ToString() ;
                    insertLogRow[QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = "";
                    m_logTable.Rows.Add(insertLogRow);

                    // Transfer ListView
                    UltraListViewItem tempItem = m_lsvTransfer.Items.Add(string.Empty);
                    tempItem.Value = localFile.Name;
                    // The same key as the table row's FILE_KEY, which ties the list item to its
                    // row.
                    tempItem.Key = serverPath + "/" + localFile.Name;
                    tempItem.Appearance.Image = 0;
                    tempItem.SubItems[QUEUELISTHEADER.FILE_SIZE.ToString()].Value = fileSize;
                    tempItem.SubItems[QUEUELISTHEADER.FILE_SIZE.ToString()].Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                    // The list item shows the selection's base FTP and local paths, while the
                    // table row above holds the per-folder serverPath and localDir.
                    tempItem.SubItems[QUEUELISTHEADER.HOST_DIR.ToString()].Value = m_ftpPath;
                    tempItem.SubItems[QUEUELISTHEADER.LOCAL_DIR.ToString()].Value = m_localPath;
                    tempItem.SubItems[QUEUELISTHEADER.FILE_WORK.ToString()].Value = TRANSFERMODE.FILE_UPLOAD;
                    tempItem.SubItems[QUEUELISTHEADER.FILE_STATUS.ToString()].Value = m_Resource.GetString("UI_TRANSFER_WAIT");
                    tempItem.SubItems[QUEUELISTHEADER.TRANSFER_STATE.ToString()].Value = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                }
            }

            // 파일이 하나도 없으면 서버에 폴더를 만든다.
            if (localdi.GetFiles().Length == 0)
            {
                // GetFiles here counts hidden files too, so a folder holding only hidden files
                // gets no rows and is not queued for creation either.
                string serverPath = _GetUploadServerPath(localDir);
                m_MakeFolderList.Add(serverPath);
            }
            // The empty-folder check runs before descending, so a parent path enters
            // m_MakeFolderList ahead of its subfolders and MakeDir is called top-down.
            foreach (DirectoryInfo dir in localdi.GetDirectories())
            {
                string subDir = localDir + @"\" + dir.Name;
                _GetAllFileList(subDir);
            }
        }

        /// <summary>
        /// Maps a local folder to its server path by dropping the base path's segments. Example:
        /// with a step of 3, C:\Data\Up\Docs\A splits into 5 parts, the loop keeps Docs/A, and with
        /// m_ftpPath /pub the result is /pub/Docs/A.
        /// </summary>
        private string _GetUploadServerPath(string currDir)
        {
            string replaceDir = currDir.Replace(@"\", "/");
            string[] srcPath = replaceDir.Split('/');
            string selectPath = null;

            // With no extra segments the loop does nothing, selectPath stays null, and the
            // concatenation treats it as empty, e.g. /pub/.
            for (int i = 0; i < srcPath.Length - m_localPathStep; i++)
            {
                if (selectPath == null)
                {
                    selectPath = srcPath[i + m_localPathStep];
                }
                else
                {
                    selectPath = selectPath + "/" + srcPath[i + m_localPathStep];
                }
            }

            // Avoids a doubled slash at the root: / plus Docs/A gives /Docs/A rather than
            // //Docs/A.
            if (m_ftpPath == "/")
            {
                return m_ftpPath + selectPath;
            }
            else
            {
                return m_ftpPath + "/" + selectPath;
            }
        }

        private void _InsertFileList()
        {
            // Directly selected files go straight under the current FTP path, with no subfolder
            // mapping.
            string tempServerPath = m_ftpPath;
            for (int i = 0; i < m_upLoadList.Count; i++)
            {
                FtpCacheMeta meta = m_upLoadList[i] as FtpCacheMeta;
                if (meta.FtpMetaType == FTP_API.MetaType.FTP_FILE)
                {
                    lock (m_logTable.Rows.SyncRoot)
                    {
                        DataRow insertLogRow = m_logTable.NewRow();
                        insertLogRow[QUEUEGRIDHEADER.ROW_CHECK.ToString()] = false;
                        insertLogRow[QUEUEGRIDHEADER.FILE_KEY.ToString()] = tempServerPath + "/" + meta.DisplayName;
                        // Unlike folder-walk rows, which leave SERVER_NAME empty, these rows carry
                        // m_ftpServerName.
                        insertLogRow[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = m_ftpServerName;
                        insertLogRow[QUEUEGRIDHEADER.SERVER_IP.ToString()] = m_ftpServerIP;
                        insertLogRow[QUEUEGRIDHEADER.FILE_NAME.ToString()] = meta.DisplayName;
                        // The raise to 1024 is written into the meta object itself, so the row,
                        // the list item and any other holder of that object all see 1 KB.
                        if (meta.Size < 1024)
                        {
                            meta.Size = 1024;
                        }

                        insertLogRow[QUEUEGRIDHEADER.FILE_SIZE.ToString()] = String.Format("{0:#,###} KB", meta.Size / 1024);
                        insertLogRow[QUEUEGRIDHEADER.HOST_DIR.ToString()] = m_ftpPath;
                        insertLogRow[QUEUEGRIDHEADER.LOCAL_DIR.ToString()] = m_localPath;
                        insertLogRow[QUEUEGRIDHEADER.FILE_WORK.ToString()] = TRANSFERMODE.FILE_UPLOAD.ToString();
                        insertLogRow[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_WAIT");
                        insertLogRow[QUEUEGRIDHEADER.WORK_STATUS.ToString()] = m_imageList.Images[0];
                        insertLogRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                        insertLogRow[QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = "";
                        m_logTable.Rows.Add(insertLogRow);

                        // Transfer ListView
                        UltraListViewItem tempItem = m_lsvTransfer.Items.Add(string.Empty);
                        tempItem.Value = meta.DisplayName;
                        tempItem.Key = tempServerPath + "/" + meta.DisplayName;
                        tempItem.Appearance.Image = 0;
                        tempItem.SubItems[QUEUELISTHEADER.FILE_SIZE.ToString()].Value = string.Format("{0:#,###} KB", meta.Size / 1024);
                        tempItem.SubItems[QUEUELISTHEADER.FILE_SIZE.ToString()].Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                        tempItem.SubItems[QUEUELISTHEADER.HOST_DIR.ToString()].Value = m_ftpPath;
                        tempItem.SubItems[QUEUELISTHEADER.LOCAL_DIR.ToString()].Value = m_localPath;
                        tempItem.SubItems[QUEUELISTHEADER.FILE_WORK.ToString()].Value = TRANSFERMODE.FILE_UPLOAD;
                        tempItem.SubItems[QUEUELISTHEADER.FILE_STATUS.ToString()].Value = m_Resource.GetString("UI_TRANSFER_WAIT");
                        tempItem.SubItems[QUEUELISTHEADER.TRANSFER_STATE.ToString()].Value = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Creates each collected path with MakeDir in the order it was collected. The first
        /// exception stops the loop, leaves the remaining paths uncreated, and keeps m_makeFolder
        /// unchanged.
        /// </summary>
        private void _MakeNewFolder()
        {
            try
            {
                FTPUserCommand cmd = new FTPUserCommand();
                foreach (string path in m_MakeFolderList)
                {
                    cmd.MakeDir(path);
                }
                m_makeFolder = true;
            }
            catch (Exception ex)
            {
                // The failure is only logged; GetUpLoadList returns normally, and callers can see
                // it through MakeFolder.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpUploadList), ex.Message);
            }
        }
    }
}
