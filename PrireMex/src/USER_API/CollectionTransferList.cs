/*
 * Turns a user's selection, or a single named folder, into a batch of transfer records and writes
 * it into a shared queue table for download or upload. Each method builds FtpCacheMeta entries
 * (name, containing path, folder or file, size, server from the main session), hands them to
 * FtpDownLoadList or FtpUploadList along with paths, status images and the queue table, and calls
 * its list-building method. It then points the FtpWorkQueueState singleton at the same table with
 * the transfer direction and resets the FtpErrorWork singleton. QueueTable must be set first,
 * since it is passed both as the write target and as the work table.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;
using Infragistics.Win.UltraWinListView;
using FTP_API;
using UI_API;



namespace USER_API
{
    class CollectionTransferList
    {
        /// <summary>
        /// Table shared with the download/upload list builders and the work-queue state; it is only
        /// passed along, never created here.
        /// </summary>
        private DataTable m_queueTable;
        public DataTable QueueTable
        {
            get { return m_queueTable; }
            set { m_queueTable = value; }
        }
        //다운로드 리스트 담기
        public void InsertQueueDownLoadItems(Infragistics.Win.UltraWinListView.UltraListView sender,
            string serverPath, string localPath, ImageList workImage)
        {
            //인스턴스 생성
            ArrayList downloadCollection = new ArrayList();//큐들을 넣을 어레인 리스트
            FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;
            foreach (UltraListViewItem lvim in sender.Items)
            {
                // Only selected rows are queued, and the ".." row is skipped by its kind text.
                if (!lvim.IsSelected)
                {
                    continue;
                }

                //dir,file인지 파악한다.
                string itemType = lvim.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Text;
                if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString())
                {
                    continue;
                }

                FtpCacheMeta _temp = new FtpCacheMeta();
                _temp.DisplayName = lvim.Text;
                // FtpFullPath holds the server directory containing the item, not the item's own
                // path; the item name travels in DisplayName.
                _temp.FtpFullPath = serverPath;




                if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    _temp.FtpMetaType = MetaType.FTP_FOLDER;
                }
                else
                {
                    _temp.FtpMetaType = MetaType.FTP_FILE;
                    // File sizes come from the size column's Tag, which must hold a value whose
                    // text parses as a long, otherwise long.Parse throws; folders skip this and
                    // keep the default size.
                    _temp.Size = long.Parse(lvim.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Tag.ToString());
                }

                _temp.FtpServer = ftpSessionManager.MainFtpSession.Server;
                downloadCollection.Add(_temp);
            }

            FtpDownLoadList __downLoadList = new FtpDownLoadList();
            __downLoadList.ConnectedFTP = ftpSessionManager.MainFtpSession;
            __downLoadList.CurrentFtpPath = serverPath;
            __downLoadList.CurrentLocalPath = localPath;
            __downLoadList.StatusImage = workImage;
            __downLoadList.WriteTable = m_queueTable;
            __downLoadList.DownLoadList = downloadCollection;

            // The queue rows are produced by this call; the work-queue state below is updated only
            // after it returns.
            __downLoadList.GetDownLoadList();

            //상태 등록
            FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
            __ftpWorkQueueState.WorkTable = m_queueTable;
            __ftpWorkQueueState.FtpWorkMode = WORKMODE.DOWNLODE_MODE;
            // The id is the local time formatted as year, month, day, underscore, then 24-hour
            // hour, minute, second, so two batches queued within the same second get the same id.
            __ftpWorkQueueState.WorkId = (DateTime.Now).ToString("yyyyMMdd_HHmmss");

            //에러 초기화
            FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
            __ftpErrorWork.InitError();
        }

        /// <summary>
        /// Same as the UltraListView overload, but for a standard ListView with sub-items indexed
        /// by the remote header enum; the builder's MakeFolder result is copied into makeFolder.
        /// </summary>
        public void InsertQueueDownLoadItems(ListView sender,
            string serverPath, string localPath, ImageList workImage, ref bool makeFolder)
        {
            try
            {
                //인스턴스 생성
                ArrayList downloadCollection = new ArrayList();//큐들을 넣을 어레인 리스트
                FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;
                foreach (ListViewItem lvim in sender.Items)
                {
                    if (!lvim.Selected)
                    {
                        continue;
                    }

                    //dir,file인지 파악한다.
                    string itemType = lvim.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString())
                    {
                        continue;
                    }

                    FtpCacheMeta _temp = new FtpCacheMeta();
                    _temp.DisplayName = lvim.Text;
                    _temp.FtpFullPath = serverPath;




                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        _temp.FtpMetaType = MetaType.FTP_FOLDER;
                    }
                    else
                    {
                        _temp.FtpMetaType = MetaType.FTP_FILE;
                        _temp.Size = long.Parse(lvim.SubItems[(int)ListViewConst.FtpListViewHeader.COL_SIZE].Tag.ToString());
                    }

                    _temp.FtpServer = ftpSessionManager.MainFtpSession.Server;
                    downloadCollection.Add(_temp);
                }

                FtpDownLoadList __downLoadList = new FtpDownLoadList();
                __downLoadList.ConnectedFTP = ftpSessionManager.MainFtpSession;
                __downLoadList.CurrentFtpPath = serverPath;
                __downLoadList.CurrentLocalPath = localPath;
                __downLoadList.StatusImage = workImage;
                __downLoadList.WriteTable = m_queueTable;
                __downLoadList.DownLoadList = downloadCollection;

                __downLoadList.GetDownLoadList();
                makeFolder = __downLoadList.MakeFolder;

                //상태 등록
                FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
                __ftpWorkQueueState.WorkTable = m_queueTable;
                __ftpWorkQueueState.FtpWorkMode = WORKMODE.DOWNLODE_MODE;
                __ftpWorkQueueState.WorkId = (DateTime.Now).ToString("yyyyMMdd_HHmmss");

                //에러 초기화
                FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
                __ftpErrorWork.InitError();
            }
            catch
            {

            }
        }

        //선택된 폴더를 다운로드
        public void InsertQueueDownLoadItems(string folderName, string parentFullPath, string localPath
            , ImageList workImage, ref bool makeFolder)
        {
            try
            {
                //인스턴스 생성
                FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;
                ArrayList downloadCollection = new ArrayList();
                FtpCacheMeta __temp = new FtpCacheMeta();
                __temp.DisplayName = folderName;
                __temp.FtpFullPath = parentFullPath;
                __temp.FtpMetaType = MetaType.FTP_FOLDER;
                __temp.FtpServer = ftpSessionManager.MainFtpSession.Server;

                downloadCollection.Add(__temp);

                FtpDownLoadList __downLoadList = new FtpDownLoadList();
                __downLoadList.ConnectedFTP = ftpSessionManager.MainFtpSession;
                __downLoadList.CurrentFtpPath = parentFullPath;
                __downLoadList.CurrentLocalPath = localPath;
                __downLoadList.StatusImage = workImage;
                __downLoadList.WriteTable = m_queueTable;
                __downLoadList.DownLoadList = downloadCollection;
                __downLoadList.GetDownLoadList();
                makeFolder = __downLoadList.MakeFolder;

                //상태 등록
                FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
                __ftpWorkQueueState.WorkTable = m_queueTable;
                __ftpWorkQueueState.FtpWorkMode = WORKMODE.DOWNLODE_MODE;
                __ftpWorkQueueState.WorkId = (DateTime.Now).ToString("yyyyMMdd_HHmmss");

                //에러 초기화
                FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
                __ftpErrorWork.InitError();
            }
            catch
            {

            }
        }

        //업로드 리스트
        public void InsertQueueUploadItems(Infragistics.Win.UltraWinListView.UltraListView sender, string uploadServerPath,
            string localPath, ImageList workImage)
        {
            //해당 서버의 업로드 위치를 구한다.
            string __tempUploadServerPath = uploadServerPath;


            //인스턴스 생성
            ArrayList uploadCollection = new ArrayList();//큐들을 넣을 어레인 리스트
            FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;
            foreach (UltraListViewItem lvim in sender.Items)
            {
                if (!lvim.IsSelected)
                {
                    continue;
                }

                //dir,file인지 파악한다.
                string itemType = lvim.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Text;
                if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString())
                {
                    continue;
                }

                FtpCacheMeta _temp = new FtpCacheMeta();
                _temp.DisplayName = lvim.Text;
                // For uploads the path field holds the destination server directory, while
                // CurrentLocalPath tells the builder where the named items sit locally.
                _temp.FtpFullPath = __tempUploadServerPath;


                if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    _temp.FtpMetaType = MetaType.FTP_FOLDER;
                }
                else
                {
                    _temp.FtpMetaType = MetaType.FTP_FILE;
                    _temp.Size = long.Parse(lvim.SubItems[ListViewConst.FtpListViewHeader.COL_SIZE.ToString()].Tag.ToString());
                }

                _temp.FtpServer = ftpSessionManager.MainFtpSession.Server;
                uploadCollection.Add(_temp);
            }

            FtpUploadList __upLaodList = new FtpUploadList();
            __upLaodList.ConnectedFTP = ftpSessionManager.MainFtpSession;
            __upLaodList.StatusImage = workImage;
            __upLaodList.CurrentFtpPath = __tempUploadServerPath;
            __upLaodList.CurrentLocalPath = localPath;
            __upLaodList.WriteTable = m_queueTable;
            __upLaodList.UpLoadList = uploadCollection;

            __upLaodList.GetUpLoadList();

            //상태 등록
            FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
            __ftpWorkQueueState.WorkTable = m_queueTable;
            __ftpWorkQueueState.FtpWorkMode = WORKMODE.UPLOAD_MODE;

            //상태 초기화
            FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
            __ftpErrorWork.InitError();
        }

        /// <summary>
        /// Standard ListView upload overload; it reads columns by the local header enum, since this
        /// list shows the local side.
        /// </summary>
        public void InsertQueueUploadItems(ListView sender, string uploadServerPath,
            string localPath, ImageList workImage, ref bool makeFolder)
        {
            try
            {
                //해당 서버의 업로드 위치를 구한다.
                string __tempUploadServerPath = uploadServerPath;


                //인스턴스 생성
                ArrayList uploadCollection = new ArrayList();//큐들을 넣을 어레인 리스트
                FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;
                foreach (ListViewItem lvim in sender.Items)
                {
                    if (!lvim.Selected)
                    {
                        continue;
                    }

                    //dir,file인지 파악한다.
                    string itemType = lvim.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;
                    if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString())
                    {
                        continue;
                    }

                    FtpCacheMeta _temp = new FtpCacheMeta();
                    _temp.DisplayName = lvim.Text;
                    _temp.FtpFullPath = __tempUploadServerPath;

                    if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        _temp.FtpMetaType = MetaType.FTP_FOLDER;
                    }
                    else
                    {
                        _temp.FtpMetaType = MetaType.FTP_FILE;
                        _temp.Size = long.Parse(lvim.SubItems[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Tag.ToString());
                    }

                    _temp.FtpServer = ftpSessionManager.MainFtpSession.Server;
                    uploadCollection.Add(_temp);
                }

                FtpUploadList __upLaodList = new FtpUploadList();
                __upLaodList.ConnectedFTP = ftpSessionManager.MainFtpSession;
                __upLaodList.StatusImage = workImage;
                __upLaodList.CurrentFtpPath = __tempUploadServerPath;
                __upLaodList.CurrentLocalPath = localPath;
                __upLaodList.WriteTable = m_queueTable;
                __upLaodList.UpLoadList = uploadCollection;

                __upLaodList.GetUpLoadList();
                makeFolder = __upLaodList.MakeFolder;

                //상태 등록
                FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
                __ftpWorkQueueState.WorkTable = m_queueTable;
                __ftpWorkQueueState.FtpWorkMode = WORKMODE.UPLOAD_MODE;

                //상태 초기화
                FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
                __ftpErrorWork.InitError();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Queues one local folder for upload; localPath is the folder's own path and its parent is
        /// what the builder receives as the local directory.
        /// </summary>
        public void InsertQueueUploadItems(string localFolderName, string uploadServerPath,
            string localPath, ImageList workImage, ref bool makeFolder)
        {
            try
            {
                //인스턴스 생성
                ArrayList uploadCollection = new ArrayList();//큐들을 넣을 어레인 리스트
                FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;

                string __localTempPath = localPath;
                // A trailing backslash is removed first because Directory.GetParent on
                // "C:\Data\Docs\" returns "C:\Data\Docs" itself; after trimming it returns
                // "C:\Data". An empty localPath makes Substring throw, which the catch below
                // absorbs.
                string __lastStr = localPath.Substring(localPath.Length - 1, 1);
                if (__lastStr == "\\")
                {
                    __localTempPath = localPath.Substring(0, localPath.Length - 1);
                }

                __localTempPath = System.IO.Directory.GetParent(__localTempPath).FullName;


                FtpCacheMeta _temp = new FtpCacheMeta();
                _temp.DisplayName = localFolderName;
                _temp.FtpFullPath = uploadServerPath;
                _temp.FtpMetaType = MetaType.FTP_FOLDER;
                _temp.FtpServer = ftpSessionManager.MainFtpSession.Server;
                uploadCollection.Add(_temp);

                FtpUploadList __upLaodList = new FtpUploadList();
                __upLaodList.ConnectedFTP = ftpSessionManager.MainFtpSession;
                __upLaodList.StatusImage = workImage;
                __upLaodList.CurrentFtpPath = uploadServerPath;
                __upLaodList.CurrentLocalPath = __localTempPath;
                __upLaodList.WriteTable = m_queueTable;
                __upLaodList.UpLoadList = uploadCollection;

                __upLaodList.GetUpLoadList();
                makeFolder = __upLaodList.MakeFolder;

                //상태 등록
                FtpWorkQueueState __ftpWorkQueueState = FtpWorkQueueState.Instance;
                __ftpWorkQueueState.WorkTable = m_queueTable;
                __ftpWorkQueueState.FtpWorkMode = WORKMODE.UPLOAD_MODE;

                //상태 초기화
                FtpErrorWork __ftpErrorWork = FtpErrorWork.Instance;
                __ftpErrorWork.InitError();
            }
            catch
            {

            }
        }
    }
}
