/*
 * Fills a local-disk file browser for the currently selected tree node: for a disk or folder node
 * it lists the subfolders and files of the path set through SelectedLocalPath, with shell icons
 * and type names, and enables the upload action, while for desktop, computer or unknown nodes it
 * leaves the list empty and disables upload. GetLocalFileSystem is the entry point; it clears the
 * list and the shared image lists, then _GetAllListInPath builds FtpCacheMeta records, and
 * _AddRangeListView turns them into list rows whose icons are appended to both image lists in
 * step. SelectedLocalPath must be set before the call.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;


using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Win;

using USER_API;
using FTP_API;
using ShellDll;

using PrireMex;


namespace UI_API
{
    class GetLocalDirectory
    {
        public GetLocalDirectory()
        {

        }
        /// <summary>
        /// Shared image lists; every row's ImageIndex points into these, so small and large lists
        /// must always grow together to keep one index valid for both.
        /// </summary>
        ImageListManager m_imageManager = ImageListManager.Instance;
        //현재 경로
        string m_directoryPath;
        public string SelectedLocalPath
        {
            set { m_directoryPath = value; }
        }

        private UltraTree m_treeLocal;
        private UltraNavigationBar m_naviBarLocal;
        private ListView m_listView;

        /// <summary>
        /// Receives the message of any exception raised while reading the directory, instead of
        /// letting it reach the caller.
        /// </summary>
        private string m_errorMsg;//에러 메시지

        private bool m_IsSelectDefault;
        private Bitmap m_treeNodeFolderImage;

        private UltraTreeNode m_selectedNode;


        /// <summary>
        /// Static, so it is shared by every instance: column auto-sizing runs only on the first
        /// non-empty listing in the process, and later listings keep whatever widths the columns
        /// have by then.
        /// </summary>
        private static int m_tryCount; //컬럼 크기 조절하는 부분에 사용

        public bool IsSelectDefault
        {
            get { return m_IsSelectDefault; }
        }

        //하드디스크와 하위 폴더, 파일을 가져온다.
        public void GetLocalFileSystem(UltraTree treeLocal, UltraNavigationBar naviBarLocal, ListView listViewLocal)
        {
            m_naviBarLocal = naviBarLocal;
            m_treeLocal = treeLocal;
            m_listView = listViewLocal;

            // Navigation-bar selection and tree expansion events are muted while the list is
            // rebuilt, so handlers do not react to the intermediate state; the finally block turns
            // them back on even when loading fails.
            m_naviBarLocal.EventManager.Disable(UltraNavigationBarEventIds.SelectionChanged);
            m_treeLocal.EventManager.SetEnabled(TreeEventIds.BeforeExpand, false);

            try
            {
                m_treeLocal.BeginUpdate();
                m_listView.BeginUpdate();

                m_selectedNode = m_treeLocal.SelectedNodes[0];

                //전체를 제거 해준다.
                m_listView.Items.Clear();
                // Clearing the image lists together with the items restarts icon indexes at zero;
                // skipping this would let the lists grow on every navigation.
                m_imageManager.ClearLocalImage();
                m_listView.SmallImageList = m_imageManager.LocalImageSmall;


                DriveType __driveType = (DriveType)m_selectedNode.Override.Tag;
                // Desktop, My Computer and unknown nodes show no file list, so upload is disabled
                // for them; only real disk or folder nodes are read and allow upload.
                if (__driveType == DriveType.DeskTop || __driveType == DriveType.MyComputer || __driveType == DriveType.Unknown)
                {//내 컴퓨터

                    _SetUpLoad(false);
                }
                else
                {//디스크
                    _GetAllListInPath();
                    _SetUpLoad(true);
                }
            }
            finally
            {
                m_treeLocal.EndUpdate();
                m_listView.EndUpdate();


                m_naviBarLocal.EventManager.Enable(UltraNavigationBarEventIds.SelectionChanged);
                m_treeLocal.EventManager.SetEnabled(TreeEventIds.BeforeExpand, true);
            }
        }

        void _SetUpLoad(bool enableUplaod)
        {
            // Looks up the main form by its form name among open forms; if it is not open, the
            // upload state is left unchanged.
            frm_FTPMain __activeFrm = (frm_FTPMain)System.Windows.Forms.Application.OpenForms["frm_FTPMain"];
            if (__activeFrm != null)
            {
                __activeFrm.SetUpDownLoad(TRANSFERMODE.FILE_UPLOAD, enableUplaod);
            }
        }

        //해당 경로의 DIR,File 모두를 읽어 오는것.
        void _GetAllListInPath()
        {
            try
            {
                EnvironmentConfig __environment = EnvironmentConfig.Instance;
                bool __showHidden = __environment.HiddenFileShow;

                // Only folder nodes get a ".." row, and it is added before the listing so it is
                // the first item in the view.
                if (_IsShowMoveUpItem())
                {
                    _MakeMoveUpItem();
                }

                ArrayList fileList = new System.Collections.ArrayList();

                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(m_directoryPath);

                FtpCacheMeta _tempDir;
                // Folders are collected before files, so the list shows all folders first in
                // enumeration order; hidden entries are skipped unless the hidden-file option is
                // on.
                foreach (System.IO.DirectoryInfo _dir in dirInfo.GetDirectories())
                {
                    //숨김 파일을 보지 않는다.

                    if (__showHidden || (_dir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        _tempDir = new FtpCacheMeta();
                        _tempDir.FtpFullPath = _dir.FullName;
                        _tempDir.DisplayName = _dir.Name;
                        _tempDir.FtpMetaType = MetaType.FTP_FOLDER;
                        // Folders get size 0 and no timestamp, so their time column stays empty.
                        _tempDir.Size = 0;
                        fileList.Add(_tempDir);
                    }
                }

                FtpCacheMeta _tempFile;
                foreach (System.IO.FileInfo _file in dirInfo.GetFiles())
                {
                    if (__showHidden || (_file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        //숨김 파일을 보지 않는다.

                        _tempFile = new FtpCacheMeta();
                        _tempFile.FtpFullPath = _file.FullName;
                        _tempFile.DisplayName = _file.Name;
                        _tempFile.FtpMetaType = MetaType.FTP_FILE;
                        // The timestamp is stored as text in the current culture's format, not as
                        // a date value.
                        _tempFile.TimeStamp = _file.LastWriteTime.ToString();
                        _tempFile.Size = _file.Length;
                        fileList.Add(_tempFile);
                    }
                }

                _AddRangeListView(fileList);

                // Columns are auto-sized only when something was listed and only the first time;
                // column 1 is then held to at least 100 pixels, e.g. content needing 60 pixels
                // still ends up 100 wide.
                if (fileList.Count > 0 && m_tryCount == 0)
                {
                    m_listView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    m_listView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    
                    if(m_listView.Columns[1].Width <100)
                    {
                        m_listView.Columns[1].Width = 100;
                    }

                    m_listView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    m_listView.Columns[3].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    
                    m_tryCount++;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an inaccessible directory, stops the listing here; rows
                // already added, like the ".." row, stay in the view.
                m_errorMsg = ex.Message;
            }
        }


        //폴더와 파일, 값을 넣는다.
        private void _AddRangeListView(ArrayList sender)
        {
            // Builds all rows into one array and adds them with a single AddRange; each row has
            // seven columns in this order: name, size (Tag holds the numeric value), type name,
            // time, sort key, full path, and item kind (Tag holds the enum).
            try
            {
                ListViewItem[] lvim = new ListViewItem[sender.Count];
                int i = 0;

                // One SHFILEINFO buffer is reused for every call; each field read comes from the
                // call just before it.
                ShellAPI.SHFILEINFO shellFileInfo = new ShellAPI.SHFILEINFO();
                //폴더와 파일 유형을 찾는다.
                foreach (FtpCacheMeta _tempCache in sender)
                {
                    int IconIndex = 0;
                    string typeName = string.Empty;
                    string logicalDisplayName = string.Empty;
                    lvim[i] = new ListViewItem();

                    if (_tempCache.FtpMetaType == MetaType.FTP_FOLDER)
                    {//폴더
                        // Folders are queried without USEFILEATTRIBUTES, so the shell inspects the
                        // real folder and returns its display name, type name and small icon.
                        ShellAPI.SHGetFileInfo(_tempCache.FtpFullPath,
                        0, ref shellFileInfo, ShellAPI.cbFileInfo,
                        ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME |
                        ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.ICON);
                        logicalDisplayName = shellFileInfo.szDisplayName;
                        typeName = shellFileInfo.szTypeName;
                        Icon __iconSmall;
                        // Icon.FromHandle does not own the native handle, so the icon is cloned
                        // into a managed copy before DestroyIcon frees the handle; reversing these
                        // steps would leave the Icon pointing at a destroyed handle.
                        __iconSmall = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shellFileInfo.hIcon);

                        ShellAPI.SHGetFileInfo(_tempCache.FtpFullPath,
                              0, ref shellFileInfo, ShellAPI.cbFileInfo,
                              ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON);
                        Icon __iconLarge;
                        __iconLarge = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shellFileInfo.hIcon);

                        //폴더 이미지 - 작은 아이콘
                        m_imageManager.LocalImageSmall.Images.Add(__iconSmall);
                        //폴더 이미지 - 큰 아이콘
                        m_imageManager.LocalImageLarge.Images.Add(__iconLarge);

                        // The index is taken after adding to both lists, so the last small image
                        // and the last large image share this index.
                        IconIndex = m_imageManager.LocalImageSmall.Images.Count - 1;


                        ListViewItem.ListViewSubItem __listViewSub = null;
                        lvim[i].SubItems[0].Text = _tempCache.DisplayName;
                        __listViewSub = lvim[i].SubItems.Add("");
                        // Folders keep an empty size text with a Tag of 0, while files store their
                        // byte count in this Tag.
                        __listViewSub.Tag = 0;
                        lvim[i].SubItems.Add(typeName); //유형
                        lvim[i].SubItems.Add(_tempCache.TimeStamp); //시간

                        string sortName;
                        // The sort key is a prefix constant chosen by kind and script followed by
                        // the name, so sorting on that column groups folders and files and English
                        // and non-English names separately; English folders use the file-system
                        // name, others the shell display name.
                        if (CommonFunc.IsEnglish(logicalDisplayName))
                        {
                            sortName = CommonConst.FOLDER_ENGLISH_STEP + _tempCache.DisplayName;
                        }
                        else
                        {
                            sortName = CommonConst.FOLDER_HANGUL_STEP + logicalDisplayName;
                        }

                        lvim[i].SubItems.Add(sortName);
                        lvim[i].SubItems.Add(_tempCache.FtpFullPath); //풀패스


                        //실제 타입 데이타
                        __listViewSub = lvim[i].SubItems.Add(ListViewConst.ListViewItemType.FOLDER_ITEM.ToString());
                        __listViewSub.Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;
                    }
                    else
                    {//파일

                        // USEFILEATTRIBUTES lets the shell answer from the file name alone without
                        // opening the file; the display name returned here is not used, the
                        // file-system name is kept instead.
                        ShellAPI.SHGetFileInfo(_tempCache.FtpFullPath,
                        0, ref shellFileInfo, ShellAPI.cbFileInfo,
                        ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME |
                        ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.ICON);
                        Icon __iconSmall;
                        __iconSmall = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shellFileInfo.hIcon);
                        typeName = shellFileInfo.szTypeName;

                        logicalDisplayName = _tempCache.DisplayName; ;

                        ShellAPI.SHGetFileInfo(_tempCache.FtpFullPath,
                              0, ref shellFileInfo, ShellAPI.cbFileInfo,
                              ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.ICON);
                        Icon __iconLarge;
                        __iconLarge = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
                        ShellAPI.DestroyIcon(shellFileInfo.hIcon);

                        //파일 이미지 - 작은 아이콘
                        m_imageManager.LocalImageSmall.Images.Add(__iconSmall);
                        //파일 이미지 - 큰 아이콘
                        m_imageManager.LocalImageLarge.Images.Add(__iconLarge);

                        IconIndex = m_imageManager.LocalImageSmall.Images.Count - 1;

                        ListViewItem.ListViewSubItem __listViewSub = null;
                        lvim[i].SubItems[0].Text = logicalDisplayName;
                        // Sizes under 1024 bytes are raised to 1024 so the text never shows 0 KB
                        // and the format never gets zero; e.g. 500 bytes shows "1 KB" and
                        // 3,500,000 bytes shows 3,500,000 / 1024 = 3417 (integer division) as
                        // "3,417 KB". The Tag keeps the raised byte value.
                        if (_tempCache.Size < 1024)
                        {
                            _tempCache.Size = 1024;
                        }
                        __listViewSub = lvim[i].SubItems.Add(string.Format("{0:#,###} KB", _tempCache.Size / 1024));
                        __listViewSub.Tag = _tempCache.Size;

                        lvim[i].SubItems.Add(typeName); //유형
                        lvim[i].SubItems.Add(_tempCache.TimeStamp); //시간

                        string sortName;
                        if (CommonFunc.IsEnglish(logicalDisplayName))
                        {
                            sortName = CommonConst.FILE_ENGLISH_STEP + logicalDisplayName;
                        }
                        else
                        {
                            sortName = CommonConst.FILE_HANGUL_STEP + logicalDisplayName;
                        }

                        lvim[i].SubItems.Add(sortName);
                        lvim[i].SubItems.Add(_tempCache.FtpFullPath); //풀패스
                        __listViewSub = lvim[i].SubItems.Add(ListViewConst.ListViewItemType.FILE_ITEM.ToString());
                        __listViewSub.Tag = ListViewConst.ListViewItemType.FILE_ITEM;
                    }

                    // The Tag duplicates the image index so it can be recovered later even if
                    // ImageIndex is changed.
                    lvim[i].ImageIndex = IconIndex;
                    lvim[i].Tag = IconIndex;

               
                    
                    i++;
                }


                m_listView.Items.AddRange(lvim);
            }
            catch (Exception ex)
            {
                // On failure nothing is added, since the AddRange call is skipped; the error is
                // only written to the event log.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
        }

        //이전으로 이동하는 버튼을 보여줄 것인가?
        private bool _IsShowMoveUpItem()
        {
            bool result = false;
            DriveType __driveType = (DriveType)m_selectedNode.Override.Tag;
            // Only nodes tagged as Folder count as having a parent to return to; drives and other
            // kinds return false.
            if (__driveType == DriveType.Folder)
            {
                return true;
            }

            return result;
        }

        //이전 폴더로 돌아가는 버튼을 만들어 준다.
        private void _MakeMoveUpItem()
        {
            ListViewItem lvim = new ListViewItem();//ListView의 아이쳄

            ShellAPI.SHFILEINFO shellFileInfo = new ShellAPI.SHFILEINFO();
            // An icon is requested for an empty path; it becomes both the ".." row image and
            // m_treeNodeFolderImage.
            ShellAPI.SHGetFileInfo("", 0, ref shellFileInfo, ShellAPI.cbFileInfo,
            ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.ICON);
            Icon __iconSmall;
            __iconSmall = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
            ShellAPI.DestroyIcon(shellFileInfo.hIcon);

            m_treeNodeFolderImage = DrawUtility.IconToBitmap(__iconSmall);

            ShellAPI.SHGetFileInfo("", 0, ref shellFileInfo, ShellAPI.cbFileInfo,
            ShellAPI.SHGFI.ICON);
            Icon __iconLarge;
            __iconLarge = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();
            ShellAPI.DestroyIcon(shellFileInfo.hIcon);

            //폴더 이미지 - 작은 아이콘
            m_imageManager.LocalImageSmall.Images.Add(__iconSmall);
            //폴더 이미지 - 큰 아이콘
            m_imageManager.LocalImageLarge.Images.Add(__iconLarge);

            // This uses the large list's count, which matches the small list's index only because
            // both lists were cleared and filled together.
            int __iconIndex = m_imageManager.LocalImageLarge.Images.Count - 1;


            ListViewItem.ListViewSubItem __listViewSub = null;
            lvim.Text = "..";
            lvim.ImageIndex = __iconIndex;
            lvim.Tag = __iconIndex;
            // The ".." row fills the same seven columns as normal rows, with a size Tag of -1, a
            // fixed sort key, and UP_ITEM as its kind so transfer code can skip it.
            __listViewSub = lvim.SubItems.Add(""); __listViewSub.Tag = -1;
            lvim.SubItems.Add("");
            lvim.SubItems.Add("");
            lvim.SubItems.Add(CommonConst.TOP_POSITION_DESC);//정렬 이름 한글이냐 영문이냐처리.
            lvim.SubItems.Add("");

            //실제 타입 데이타
            __listViewSub = lvim.SubItems.Add(ListViewConst.ListViewItemType.UP_ITEM.ToString());
            __listViewSub.Tag = ListViewConst.ListViewItemType.UP_ITEM;

            m_listView.Items.Add(lvim);
        }
    }
}
