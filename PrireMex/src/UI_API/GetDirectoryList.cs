/*
 * Fills a list view with the contents of the local location selected in a tree, and turns the main
 * form's upload command on or off depending on what kind of location that is. GetLocalFileSystem
 * is the entry point: it silences tree and navigation-bar selection events, freezes both controls,
 * and clears the list and the shared local image lists. It then reads the DriveType stored on the
 * selected tree node and either lists the folder at m_directoryPath or lists nothing. Folder
 * listing collects FtpCacheMeta records with System.IO, asks the shell for each entry's name, type
 * and icons, and appends matching small and large icons so that each item's image index points at
 * both lists. Other helpers walk shell namespaces through IShellFolder and IEnumIDList and add
 * items one by one in the same column layout.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;

using ShellDll;
using USER_API;
using FTP_API;
using PrireMex;

namespace UI_API
{
    class GetDirectoryList
    {
        UltraListView m_fileListView;
        /// <summary>
        /// Shared singleton holding the local small and large image lists; every listing method
        /// appends to both lists so one index is valid in each.
        /// </summary>
        ImageListManager m_imageManager = ImageListManager.Instance;
        /// <summary>
        /// Folder whose contents are listed; it is only assigned through SelectedLocalPath, so
        /// callers set it before GetLocalFileSystem runs a folder listing.
        /// </summary>
        string m_directoryPath;
        /// <summary>
        /// Write-only; GetLocalFileSystem does not set the path itself, so a stale value lists the
        /// previous folder.
        /// </summary>
        public string SelectedLocalPath
        {
            set { m_directoryPath = value; }
        }

        UltraTree m_treeLocal;
        UltraNavigationBar m_naviBarLocal;

        /// <summary>
        /// Receives the exception message when a folder listing fails, in place of letting the
        /// exception leave the method.
        /// </summary>
        string m_errorMsg;
        ShellItem m_selectedItem;
        bool m_IsSelectDefault;

        bool m_isTreeRefresh;

        Bitmap m_treeNodeFolderImage;

        /// <summary>
        /// Captured from the tree's first selected node in GetLocalFileSystem and read by
        /// _IsShowMoveUpItem, so it must be set before any listing helper runs.
        /// </summary>
        UltraTreeNode m_selectedNode;

        public UltraListView FileListView
        {
            set { m_fileListView = value; }
        }
        public ShellItem SelectedItem
        {
            set { m_selectedItem = value; }
        }
        public bool IsSelectDefault
        {
            get { return m_IsSelectDefault; }
        }
        public GetDirectoryList()
        {
        }

        /// <summary>
        /// Rebuilds the list for the current tree selection. It stores the three controls, suspends
        /// events and painting, clears items and icons, and then chooses from the node's tag
        /// whether to list m_directoryPath. The finally block restores painting and events even if
        /// a step throws.
        /// </summary>
        public void GetLocalFileSystem(UltraTree treeLocal, UltraNavigationBar naviBarLocal, UltraListView listViewLocal)
        {
            m_naviBarLocal = naviBarLocal;
            m_treeLocal = treeLocal;
            m_fileListView = listViewLocal;

            // Selection events are suppressed so that clearing and refilling the controls does not
            // start another navigation while this one is still running.
            m_naviBarLocal.EventManager.Disable(UltraNavigationBarEventIds.SelectedLocationChanged);
            m_treeLocal.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
            try
            {
                // Begin/EndUpdate batch the many item and icon changes into one repaint for each
                // control.
                m_treeLocal.BeginUpdate();
                m_fileListView.BeginUpdate();

                // Runs before the items are cleared and resets each existing item's image to the
                // index saved in its Appearance.Tag.
                _ItemImageFree();
                // Assumes at least one node is selected; with an empty selection this index throws
                // before any listing happens.
                m_selectedNode = m_treeLocal.SelectedNodes[0];

                m_fileListView.SelectedItems.Clear();
                m_fileListView.Items.Clear();

                // The image lists are emptied along with the items, so every index added later
                // counts from zero again.
                m_imageManager.ClearLocalImage();

                // Details and List views use the small image list and Icons and Thumbnails use the
                // large one; because items store a single index, both lists must grow in step.
                m_fileListView.ViewSettingsDetails.ImageList = m_imageManager.LocalImageSmall;
                m_fileListView.ViewSettingsIcons.ImageList = m_imageManager.LocalImageLarge;
                m_fileListView.ViewSettingsList.ImageList = m_imageManager.LocalImageSmall;
                m_fileListView.ViewSettingsThumbnails.ImageList = m_imageManager.LocalImageLarge;

                
                // The node's Override.Tag is expected to hold a DriveType; any other object there
                // makes this cast throw.
                DriveType sType = (DriveType)m_selectedNode.Override.Tag;

                // Desktop, My Computer and Unknown nodes get no folder listing and have upload
                // turned off; every other type lists m_directoryPath and turns upload on.
                if (sType == DriveType.DeskTop || sType == DriveType.MyComputer || sType == DriveType.Unknown)
                {
                    _SetUpLoad(false);
                }
                else
                {
                    // The listing comes first; it catches its own exceptions, so upload is still
                    // enabled even if the folder could not be read.
                    _GetAllListInPath();
                    _SetUpLoad(true);
                }
            }
            finally
            {
                // Runs whether or not the listing threw, so the controls are never left frozen
                // with events disabled.
                m_treeLocal.EndUpdate();
                m_fileListView.EndUpdate();
                
                m_naviBarLocal.EventManager.Enable(UltraNavigationBarEventIds.SelectedLocationChanged);
                m_treeLocal.EventManager.SetEnabled(TreeEventIds.AfterSelect, true);

            }
        }
        /// <summary>
        /// Restores each item's image from the index kept in Appearance.Tag. Clearing it to null
        /// first forces the image to be assigned again. Exceptions are swallowed so a bad item
        /// cannot stop the refresh.
        /// </summary>
        private void _ItemImageFree()
        {
            try
            {
                foreach (UltraListViewItem listItem in m_fileListView.Items)
                {
                    listItem.Appearance.Image = null;
                    listItem.Appearance.Image = listItem.Appearance.Tag;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Tells the main FTP form whether file upload is available for the current local location.
        /// </summary>
        private void _SetUpLoad(bool enableUplaod)
        {
            // Looks up the open form by its name in Application.OpenForms; if that form is not
            // open, nothing happens.
            frm_FTPMain mainForm = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
            if (mainForm != null)
            {
               
                mainForm.SetUpDownLoad(TRANSFERMODE.FILE_UPLOAD, enableUplaod);
            }

        }
        /// <summary>
        /// Lists the folders and then the files of m_directoryPath straight into the list view. It
        /// does not filter hidden entries. The optional move-up item is added first with Items.Add,
        /// so it comes before the two AddRange blocks. Errors are stored in m_errorMsg.
        /// </summary>
        private void _GetAllListInLocalFolder()
        {
            try
            {
                string displayName=null;
                string typeName = null;
                int iImageIdx = 0;
                if (_IsShowMoveUpItem())
                {
                    _MakeMoveUpItem();
                }
                // GetDirectories and GetFiles throw if the path is missing or unreadable; the
                // catch then leaves only whatever was added before the failure.
                DirectoryInfo ryDir = new DirectoryInfo(m_directoryPath);

                DirectoryInfo[] ryForder = ryDir.GetDirectories();
                ShellAPI.SHFILEINFO sfInfo = new ShellAPI.SHFILEINFO();

                UltraListViewItem[] listviewForder = new UltraListViewItem[ryForder.Length];

                for (int i = 0; i < ryForder.Length; i++)
                {
                    DirectoryInfo forder = ryForder[i];

                    // First shell query: small icon, display name and type name. The second query
                    // below fetches only the large icon, because one call returns a single icon
                    // handle.
                    ShellAPI.SHGetFileInfo(forder.FullName, 0, ref sfInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);

                    displayName = sfInfo.szDisplayName;
                    typeName = sfInfo.szTypeName;
                    // Icon.FromHandle does not own the native handle, so the icon is cloned into a
                    // managed copy before DestroyIcon frees the handle.
                    Icon largeIcon = (Icon)(Icon.FromHandle(sfInfo.hIcon)).Clone();
                    ShellAPI.DestroyIcon(sfInfo.hIcon);

                    ShellAPI.SHGetFileInfo(forder.FullName, 0, ref sfInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);

                    Icon smallicon = (Icon)(Icon.FromHandle(sfInfo.hIcon)).Clone();
                    ShellAPI.DestroyIcon(sfInfo.hIcon);

                    // The icon from the SMALLICON query (held in largeIcon) goes into the small
                    // list and the LARGEICON one into the large list. Both lists grow by one per
                    // entry.
                    m_imageManager.LocalImageSmall.Images.Add(largeIcon);
                    m_imageManager.LocalImageLarge.Images.Add(smallicon);

                    // Index of the icon just added. For example, if each list held 5 images
                    // before, both now hold 6 and this item uses index 5.
                    iImageIdx = m_imageManager.LocalImageSmall.Images.Count - 1;

                    // The array is sized by the control's column count, but only the first COL_MAX
                    // slots are created, so the column count is expected to be at least COL_MAX.
                    UltraListViewSubItem[] fildata = new UltraListViewSubItem[m_fileListView.SubItemColumns.Count];

                    for (int k = 0; k < (int)ListViewConst.LocalListViewHeader.COL_MAX; k++)
                    {
                        string sName = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), k + 1);
                        fildata[k] = new UltraListViewSubItem();
                    }

                    // Folders show an empty size with a numeric tag of 0, so sorting by the tag
                    // treats them as zero bytes.
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Value = "";
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Tag = 0;

                    fildata[(int)ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE].Value = typeName;
                    // Sort key is the display name with a prefix constant chosen by whether
                    // CommonFunc.IsEnglish accepts the name, using the folder set of prefixes;
                    // files use the FILE_ prefixes.
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonFunc.IsEnglish(displayName) ? CommonConst.FOLDER_ENGLISH_STEP + displayName : CommonConst.FOLDER_HANGUL_STEP + displayName;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_PATH].Value = forder.FullName;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Value = ListViewConst.ListViewItemType.FOLDER_ITEM.ToString();
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;

                    UltraListViewItem folderItem = new UltraListViewItem(displayName, fildata);
                    folderItem.Value = displayName;
                    folderItem.Appearance.Image = iImageIdx;
                    folderItem.Appearance.Tag = iImageIdx;

                    listviewForder[i] = folderItem;
                }

                // Files are listed after folders and collected in a separate array, so the
                // AddRange order below keeps folders ahead of files.
                FileInfo[] ryFiles = ryDir.GetFiles();
                UltraListViewItem[] listviewFiles = new UltraListViewItem[ryFiles.Length];

                for (int j = 0; j < ryFiles.Length; j++)
                {
                    FileInfo fileinfo = ryFiles[j];

                    ShellAPI.SHGetFileInfo(fileinfo.FullName, 0, ref sfInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);

                    displayName = sfInfo.szDisplayName;
                    typeName = sfInfo.szTypeName;
                    Icon largeIcon = (Icon)(Icon.FromHandle(sfInfo.hIcon)).Clone();
                    ShellAPI.DestroyIcon(sfInfo.hIcon);

                    ShellAPI.SHGetFileInfo(fileinfo.FullName, 0, ref sfInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
                    Icon smallicon = (Icon)(Icon.FromHandle(sfInfo.hIcon)).Clone();
                    ShellAPI.DestroyIcon(sfInfo.hIcon);


                    m_imageManager.LocalImageSmall.Images.Add(largeIcon);
                    m_imageManager.LocalImageLarge.Images.Add(smallicon);

                    iImageIdx = m_imageManager.LocalImageLarge.Images.Count - 1;

                    UltraListViewSubItem[] fildata = new UltraListViewSubItem[m_fileListView.SubItemColumns.Count];

                    for (int k = 0; k < (int)ListViewConst.LocalListViewHeader.COL_MAX; k++)
                    {
                        string sName = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), k + 1);
                        fildata[k] = new UltraListViewSubItem();
                    }

                    // Sizes are shown in whole kilobytes by integer division, with anything under
                    // 1024 bytes shown as 1 KB. For example, 5000 bytes gives 5000 / 1024 = 4,
                    // shown as "4 KB", and 1,500,000 bytes gives "1,464 KB".
                    if (fileinfo.Length < 1024)
                    {
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Value = string.Format("{0:#,###} KB", 1);
                    }
                    else
                    {
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Value = string.Format("{0:#,###} KB", fileinfo.Length / 1024);
                    }
                    // The tag keeps the exact byte count, so size sorting is not limited to the
                    // rounded display text.
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Tag = fileinfo.Length;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Appearance.TextHAlign = HAlign.Right;

                    fildata[(int)ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE].Value = typeName;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_DATE].Value = fileinfo.LastWriteTime.ToString();
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonFunc.IsEnglish(displayName) ? CommonConst.FILE_ENGLISH_STEP + displayName : CommonConst.FILE_HANGUL_STEP + displayName;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_PATH].Value = fileinfo.FullName;
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Value = ListViewConst.ListViewItemType.FILE_ITEM.ToString();
                    fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag = ListViewConst.ListViewItemType.FILE_ITEM;

                    // The sort key above came from the shell display name, but the item's text
                    // uses FileInfo.Name.
                    displayName = fileinfo.Name;

                    UltraListViewItem fileItem = new UltraListViewItem(displayName, fildata);
                    fileItem.Value = displayName;
                    fileItem.Appearance.Image = iImageIdx;
                    fileItem.Appearance.Tag = iImageIdx;

                    listviewFiles[j] = fileItem;
                }

                // Folders are appended before files, both after any move-up item already in the
                // list.
                m_fileListView.Items.AddRange(listviewForder);
                m_fileListView.Items.AddRange(listviewFiles);
            }
            catch (Exception ex)
            {
                m_errorMsg = ex.Message;
            }

        }
        /// <summary>
        /// Main folder listing. It reads the folders and then the files of m_directoryPath, drops
        /// hidden ones unless the configuration shows them, and wraps each one as an FtpCacheMeta.
        /// It then hands the whole list to _AddRangeListView, which builds the items. Exceptions
        /// are caught and their message kept in m_errorMsg.
        /// </summary>
        private void _GetAllListInPath()
        {
            try
            {
                //폴더와 파일을 만든다.
                EnvironmentConfig env = EnvironmentConfig.Instance;
                // The hidden-file setting is read once per listing, so a change to it takes effect
                // on the next refresh.
                bool isShowHiddenFile = env.HiddenFileShow;

                // Only nodes tagged DriveType.Folder get the ".." entry, and it is added before
                // any other item.
                if (_IsShowMoveUpItem())
                {
                    _MakeMoveUpItem();
                }

                // Folder records are added before file records, and _AddRangeListView keeps that
                // order in the list view.
                ArrayList fileMetaList = new ArrayList();
                DirectoryInfo ryDir = new DirectoryInfo(m_directoryPath);

                DirectoryInfo[] ryFolder = ryDir.GetDirectories();

                foreach (DirectoryInfo folder in ryFolder)
                {
                    // A hidden entry is skipped only when the Hidden attribute bit is set and the
                    // setting is off; system-only entries still pass.
                    if (!isShowHiddenFile)
                    {
                        if ((folder.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            continue ;
                    }

                    // Folders carry size 0 and no timestamp; only FtpFullPath, DisplayName, type
                    // and size are filled.
                    FtpCacheMeta folderMeta = new FtpCacheMeta();
                    folderMeta.FtpFullPath = folder.FullName;
                    folderMeta.DisplayName = folder.Name;

                    folderMeta.FtpMetaType = MetaType.FTP_FOLDER;
                    folderMeta.Size = 0;

                    fileMetaList.Add(folderMeta);
                }
                
                FileInfo[] ryFiles = ryDir.GetFiles();
                foreach (FileInfo file in ryFiles)
                {
                    if (!isShowHiddenFile)
                    {
                        if ((file.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            continue ;
                    }

                    FtpCacheMeta fileMeta = new FtpCacheMeta();
                    fileMeta.FtpFullPath = file.FullName;
                    fileMeta.DisplayName = file.Name;

                    // The timestamp is stored as text in the current culture's default DateTime
                    // format.
                    fileMeta.FtpMetaType = MetaType.FTP_FILE;
                    fileMeta.TimeStamp = file.LastWriteTime.ToString();
                    fileMeta.Size = file.Length;

                    fileMetaList.Add(fileMeta);
                }

                // With an empty folder the list is empty and only the optional move-up item
                // remains in the view.
                _AddRangeListView(fileMetaList);
            }
            catch (Exception ex)
            {
                m_errorMsg = ex.Message;
            }
        }
        /// <summary>
        /// Turns FtpCacheMeta records into list items and adds them in one AddRange. Folders and
        /// files take different shell queries and column values, and each record appends one icon
        /// to both image lists. Errors are written to the application event log, not rethrown.
        /// </summary>
        private void _AddRangeListView(ArrayList sender)
        {
            try
            {
                // Sized to the record count, so every slot is filled as long as each element
                // really is an FtpCacheMeta; any other element fails the foreach cast and is
                // caught below.
                UltraListViewItem[] listviewItems = new UltraListViewItem[sender.Count];

                int imageIndex = 0;
                int listIndex = 0;

                ShellAPI.SHFILEINFO fileInfo = new ShellAPI.SHFILEINFO();

                foreach (FtpCacheMeta folder in sender)
                {
                    imageIndex = 0;
                    string displayType = string.Empty;
                    string displayName = string.Empty;
                    // One subitem is created for every column of the control; the column positions
                    // are then addressed by casting LocalListViewHeader values to int.
                    UltraListViewSubItem[] fildata = new UltraListViewSubItem[m_fileListView.SubItemColumns.Count];

                    for (int k = 0; k < m_fileListView.SubItemColumns.Count; k++)
                    {
                        string sName = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), k + 1);
                        fildata[k] = new UltraListViewSubItem();
                    }

                    // Any meta type other than FTP_FOLDER is treated as a file.
                    if (folder.FtpMetaType == MetaType.FTP_FOLDER)
                    {
                        // Folders are looked up by their real path, so the shell supplies the
                        // localized display name that becomes the item text.
                        ShellAPI.SHGetFileInfo(folder.FtpFullPath, 0, ref fileInfo,
                             ShellAPI.cbFileInfo,
                             ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON |
                             ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);

                        displayName = fileInfo.szDisplayName;
                        displayType = fileInfo.szTypeName;
                        // Each native icon handle is cloned and then destroyed right away, so the
                        // native handle is released before the next query.
                        Icon largeIcon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);

                        ShellAPI.SHGetFileInfo(folder.FtpFullPath, 0, ref fileInfo,
                            ShellAPI.cbFileInfo, ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
                        Icon smalllicon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);

                        // The SMALLICON result goes into the small list and the LARGEICON result
                        // into the large list, keeping both lists the same length.
                        m_imageManager.LocalImageSmall.Images.Add(largeIcon);
                        m_imageManager.LocalImageLarge.Images.Add(smalllicon);

                        imageIndex = m_imageManager.LocalImageSmall.Images.Count - 1;

                        fildata[(int)ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE].Value = displayType;
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Value = ListViewConst.ListViewItemType.FOLDER_ITEM.ToString();
                      
                        // An empty size text with a tag of 0 marks folders for both display and
                        // numeric sorting.
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Tag = 0;
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Value = "";

                        // The sort prefix depends on the item kind and on whether
                        // CommonFunc.IsEnglish accepts the display name.
                        if (CommonFunc.IsEnglish(displayName))
                        {
                            fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonConst.FOLDER_ENGLISH_STEP + displayName;
                        }
                        else
                        {
                            fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonConst.FOLDER_HANGUL_STEP + displayName;
                        }
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_PATH].Value = folder.FtpFullPath;
                    }
                    else
                    {
                        // USEFILEATTRIBUTES makes the shell take the icon and type from the path's
                        // name and extension without opening the file. The item text comes from
                        // the record's DisplayName instead.
                        ShellAPI.SHGetFileInfo(folder.FtpFullPath, 0, ref fileInfo,
                           ShellAPI.cbFileInfo, ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);
                        Icon smallicon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);

                        displayType = fileInfo.szTypeName;
                        displayName = folder.DisplayName;

                        ShellAPI.SHGetFileInfo(folder.FtpFullPath, 0, ref fileInfo,
                           ShellAPI.cbFileInfo, ShellAPI.SHGFI.USEFILEATTRIBUTES | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
                        Icon largeIcon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);


                        m_imageManager.LocalImageSmall.Images.Add(smallicon);
                        m_imageManager.LocalImageLarge.Images.Add(largeIcon);

                        imageIndex = m_imageManager.LocalImageSmall.Images.Count - 1;

                        fildata[(int)ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE].Value = displayType;

                        // The tag keeps the exact byte count before the value is raised below.
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Tag = folder.Size;
                        // This changes the record itself, so that anything under 1024 bytes
                        // displays as 1 KB. For example, 300 bytes becomes 1024, so 1024 / 1024 =
                        // 1 and the text is "1 KB"; 10,240 bytes stays as it is and shows "10 KB".
                        if (folder.Size < 1024)
                        {
                            folder.Size = 1024;
                        }
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Value = string.Format("{0:#,###} KB", (folder.Size / 1024));
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_SIZE].Appearance.TextHAlign = HAlign.Right;
                        
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_DATE].Value = folder.TimeStamp;

                        if (CommonFunc.IsEnglish(displayName))
                        {
                            fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonConst.FILE_ENGLISH_STEP + displayName;
                        }
                        else
                        {
                            fildata[(int)ListViewConst.LocalListViewHeader.COL_SORT].Value = CommonConst.FILE_HANGUL_STEP + displayName;
                        }
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag = ListViewConst.ListViewItemType.FILE_ITEM;
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Value = ListViewConst.ListViewItemType.FILE_ITEM.ToString();
                        fildata[(int)ListViewConst.LocalListViewHeader.COL_PATH].Value = folder.FtpFullPath;

                    }

                    // Items built here carry no explicit key; the text and Value are both the
                    // display name and the image index is also kept in Appearance.Tag for
                    // _ItemImageFree.
                    UltraListViewItem listItem = new UltraListViewItem(displayName, fildata);
                    listItem.Value = displayName;
                    listItem.Appearance.Image = imageIndex;
                    listItem.Appearance.Tag = imageIndex;

                    listviewItems[listIndex] = listItem;
                    listIndex++;
                }

                // All records are added in one call; because the catch covers the whole method, a
                // failure in any record means none of them are added.
                m_fileListView.Items.AddRange(listviewItems);
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(GetFtpDirectoryList), ex.Message);
            }
        }
        /// <summary>
        /// Lists the shell desktop namespace: first its folders, then its non-folder items, hidden
        /// ones included. Each item is added directly with Items.Add and its subitems are set by
        /// column key. Both enumerators are released in finally.
        /// </summary>
        private void _GetDeskTopFilesList()
        {
            IntPtr desktopFolderPtr;
            ShellAPI.SHGetDesktopFolder(out desktopFolderPtr);
            IntPtr pSHellfolder = desktopFolderPtr;
            IShellFolder sellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(pSHellfolder);
            IntPtr folderFileEnumPtr = IntPtr.Zero;
            IntPtr pEnumIDList = IntPtr.Zero;
            IEnumIDList folderFileEnum = null;
            IEnumIDList iNumid = null;
            IntPtr itemIdList = IntPtr.Zero;
            int itemFetched = 0;
            // Two enumeration filters, so folders are enumerated in a first pass and appear before
            // files.
            ShellAPI.SHCONTF fillter = ShellAPI.SHCONTF.NONFOLDERS | ShellAPI.SHCONTF.INCLUDEHIDDEN;
            ShellAPI.SHCONTF fillterForder = ShellAPI.SHCONTF.FOLDERS | ShellAPI.SHCONTF.INCLUDEHIDDEN;
            string displayName = string.Empty;
            string displayType = string.Empty;
            int iImageIdx = 0;

            try
            {
                ShellAPI.SHFILEINFO info = new ShellAPI.SHFILEINFO();

                // Buffer for SHGetPathFromIDList, which writes the file system path of each item
                // or an empty string for items without one.
                StringBuilder strPath = new StringBuilder(256);

                // EnumObjects returns 0 (S_OK) on success; on any other result the folder pass is
                // skipped and the file pass still runs.
                if (sellFolder.EnumObjects(IntPtr.Zero, fillterForder, out pEnumIDList) == 0)
                {
                    iNumid = (IEnumIDList)Marshal.GetObjectForIUnknown(pEnumIDList);

                    // Fetches one item ID list at a time and stops when Next stops returning S_OK
                    // or returns no item.
                    while (iNumid.Next(1, out itemIdList, out itemFetched) == 0 && itemFetched == 1)
                    {
                        ShellAPI.SHGetFileInfo(itemIdList, 0, ref info,
                                                       ShellAPI.cbFileInfo,
                                                       ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON |
                                                       ShellAPI.SHGFI.DISPLAYNAME
                                                      | ShellAPI.SHGFI.TYPENAME);

                        displayName = info.szDisplayName;
                        displayType = info.szTypeName;

                        Icon LargeIcon = (Icon)(Icon.FromHandle(info.hIcon)).Clone();
                        ShellAPI.DestroyIcon(info.hIcon);

                        ShellAPI.SHGetFileInfo(itemIdList, 0, ref info,
                                                      ShellAPI.cbFileInfo,
                                                      ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);


                        Icon smallIcon = (Icon)(Icon.FromHandle(info.hIcon)).Clone();
                        ShellAPI.DestroyIcon(info.hIcon);

                        m_imageManager.LocalImageSmall.Images.Add(LargeIcon);
                        m_imageManager.LocalImageLarge.Images.Add(smallIcon);

                        iImageIdx = m_imageManager.LocalImageSmall.Images.Count - 1;

                        // The item is added with empty text and gets its visible name through
                        // Value; subitems are then addressed by the enum member's name as the
                        // column key.
                        UltraListViewItem listItem = m_fileListView.Items.Add(string.Empty);
                        listItem.Value = displayName;
                        listItem.Appearance.Image = iImageIdx;
                        listItem.Appearance.Tag = iImageIdx;

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Value = "";
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Tag = 0;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE.ToString()].Value = displayType;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SORT.ToString()].Value = CommonFunc.IsEnglish(displayName) ? CommonConst.FOLDER_ENGLISH_STEP + displayName : CommonConst.FOLDER_HANGUL_STEP + displayName;

                        // Virtual desktop entries have no file system path, and their path column
                        // then holds an empty string.
                        ShellAPI.SHGetPathFromIDList(itemIdList, strPath);
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_PATH.ToString()].Value = strPath.ToString(); ;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.FOLDER_ITEM.ToString();
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;
                    }
                }

                // Second pass over non-folder desktop items, using the same SMALLICON then
                // LARGEICON query pattern as the folder pass.
                if (sellFolder.EnumObjects(IntPtr.Zero, fillter, out folderFileEnumPtr) == 0)
                {
                    folderFileEnum = (IEnumIDList)Marshal.GetObjectForIUnknown(folderFileEnumPtr);

                    while (folderFileEnum.Next(1, out itemIdList, out itemFetched) == 0 && itemFetched == 1)
                    {
                        ShellAPI.SHGetFileInfo(itemIdList, 0, ref info,
                                ShellAPI.cbFileInfo,
                                ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON |
                                ShellAPI.SHGFI.DISPLAYNAME
                                | ShellAPI.SHGFI.TYPENAME);

                        displayName = info.szDisplayName;
                        displayType = info.szTypeName;
                        Icon largeIcon = (Icon)(Icon.FromHandle(info.hIcon)).Clone();
                        ShellAPI.DestroyIcon(info.hIcon);

                        ShellAPI.SHGetFileInfo(itemIdList, 0, ref info,
                                      ShellAPI.cbFileInfo,
                                      ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
                        Icon smallIcon = (Icon)(Icon.FromHandle(info.hIcon)).Clone();
                        ShellAPI.DestroyIcon(info.hIcon);

                        m_imageManager.LocalImageSmall.Images.Add(largeIcon);
                        m_imageManager.LocalImageLarge.Images.Add(smallIcon);

                        // Index taken from the large list; because both lists grow together this
                        // is the same index as in the small list.
                        iImageIdx = m_imageManager.LocalImageLarge.Images.Count - 1;
                        UltraListViewItem listItem = m_fileListView.Items.Add(string.Empty);

                        listItem.Value = displayName;
                        listItem.Appearance.Image = iImageIdx;
                        listItem.Appearance.Tag = iImageIdx;

                        ShellAPI.SHGetPathFromIDList(itemIdList, strPath);

                        // Size and date are read from disk only when the item has a real path;
                        // otherwise the size tag is 0 and the date is left unset.
                        if (strPath.ToString() != "")
                        {
                            FileInfo fileInfo = new FileInfo(strPath.ToString());

                            if (fileInfo.Length < 1024)
                            {
                                listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Value = string.Format("{0:#,###} KB", 1);
                            }
                            else
                            {
                                listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Value = string.Format("{0:#,###} KB", fileInfo.Length / 1024);
                            }
                            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Tag = fileInfo.Length;
                            // Unlike the folder listing, this date uses an explicit pattern with
                            // the AM/PM designator.
                            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DATE.ToString()].Value = fileInfo.LastWriteTime.ToString("yyyy-MM-dd tt HH:mm:ss");
                        }
                        else
                        {
                            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Value = string.Format("{0:#,###} KB", 0);
                            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Tag = 0;
                        }

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE.ToString()].Value = displayType;

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SORT.ToString()].Value = CommonFunc.IsEnglish(displayName) ? CommonConst.FILE_ENGLISH_STEP + displayName : CommonConst.FILE_HANGUL_STEP + displayName;

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_PATH.ToString()].Value = strPath.ToString(); ;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.FILE_ITEM.ToString();
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.FILE_ITEM;
                    }
                }
            }
            finally
            {
                // An enumerator is released only if it was wrapped, which means its EnumObjects
                // call succeeded.
                if (iNumid != null)
                {
                    Marshal.Release(pEnumIDList);
                }

                if (folderFileEnum != null)
                {
                    Marshal.Release(folderFileEnumPtr);
                }
            }
        }
        /// <summary>
        /// Lists the folder children of the top-level desktop item whose display name equals
        /// myComputerFolderText. Drive roots get an empty date, and other paths must exist as
        /// directories. Returns without adding anything if no such item is found.
        /// </summary>
        private void _GetMyComputerList(string myComputerFolderText)
        {
            // The returned pointer is an IShellFolder for the matching child, or IntPtr.Zero when
            // the name is not found or binding fails.
            IntPtr pProgramfilesSF = _GetISellFolder(myComputerFolderText);
            if (pProgramfilesSF == IntPtr.Zero)
                return;

            IShellFolder progiramfileShell = (IShellFolder)Marshal.GetObjectForIUnknown(pProgramfilesSF);

            IntPtr folderFileEnumPtr = IntPtr.Zero;
            IEnumIDList folderFileEnum = null;

            IntPtr itemIdList = IntPtr.Zero;
            int itemFetched = 0;
            ShellAPI.SHCONTF fillter = ShellAPI.SHCONTF.INCLUDEHIDDEN | ShellAPI.SHCONTF.FOLDERS;

            ShellAPI.SHFILEINFO fileInfo = new ShellAPI.SHFILEINFO();

            try
            {
                string displayfileName = string.Empty;
                string path = string.Empty;
                bool bCloverLeaf = false;
                string date = string.Empty;
                int iImageIdx = 0;

                // Only folder children are enumerated, hidden ones included.
                if (progiramfileShell.EnumObjects(IntPtr.Zero, fillter, out folderFileEnumPtr) == 0)
                {
                    folderFileEnum = (IEnumIDList)Marshal.GetObjectForIUnknown(folderFileEnumPtr);
                    while (folderFileEnum.Next(1, out itemIdList, out itemFetched) == 0 && itemFetched == 1)
                    {
                        displayfileName = _GetText(progiramfileShell, itemIdList);
                        path = _GetPath(progiramfileShell, itemIdList);
                        // Items whose parsing name is empty are skipped.
                        if (path == "")
                            continue;
                        // A root is recognized by shape alone: three characters ending in ":\".
                        // For example, "C:\" is a root, while "C:\Data" is not.
                        bCloverLeaf = path.Length == 3 && path.EndsWith(":\\");
                        if (!bCloverLeaf)
                        {
                            // Non-root entries that do not exist as directories are skipped, which
                            // drops children whose parsing name is not a file system path.
                            if (!Directory.Exists(path))
                                continue;
                            DirectoryInfo dInfo = new DirectoryInfo(path);
                            date = dInfo.LastWriteTime.ToString("yyyy-MM-dd tt HH:mm:ss");
                        }
                        else
                        {
                            date = "";
                        }
                        // The shell is queried by path string here, not by ID list, because the
                        // path is already known.
                        ShellAPI.SHGetFileInfo(path, 0, ref fileInfo,
                                                ShellAPI.cbFileInfo,
                                                ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON | ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME);

                        Icon largeIcon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);

                        ShellAPI.SHGetFileInfo(path, 0, ref fileInfo,
                                      ShellAPI.cbFileInfo,
                                      ShellAPI.SHGFI.SYSICONINDEX | ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);

                        Icon smallIcon = (Icon)(Icon.FromHandle(fileInfo.hIcon)).Clone();
                        ShellAPI.DestroyIcon(fileInfo.hIcon);

                        m_imageManager.LocalImageSmall.Images.Add(largeIcon);
                        m_imageManager.LocalImageLarge.Images.Add(smallIcon);

                        iImageIdx = m_imageManager.LocalImageSmall.Images.Count - 1;

                        // These items get an image index but no Appearance.Tag, and the
                        // display-type column is left empty.
                        UltraListViewItem listItem = m_fileListView.Items.Add(string.Empty);
                        listItem.Value = displayfileName;
                        listItem.Appearance.Image = iImageIdx;

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Value = "";
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Tag = 0;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE.ToString()].Value = "";

                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SORT.ToString()].Value = CommonFunc.IsEnglish(displayfileName) ? CommonConst.FOLDER_ENGLISH_STEP + displayfileName : CommonConst.FOLDER_HANGUL_STEP + displayfileName;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_PATH.ToString()].Value = path;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.FOLDER_ITEM.ToString();
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.FOLDER_ITEM;
                        listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DATE.ToString()].Value = date;
                    }
                }
            }
            finally
            {
                if (folderFileEnum != null)
                {
                    Marshal.Release(folderFileEnumPtr);
                }
            }
        }
        /// <summary>
        /// Returns the item's name relative to its parent folder, or an empty string if
        /// GetDisplayNameOf fails.
        /// </summary>
        private string _GetText(IShellFolder shellFolder, IntPtr pidl)
        {
            // Unmanaged buffer with room for a 4-byte header and 260 two-byte characters, used as
            // the STRRET that GetDisplayNameOf fills.
            IntPtr pStrRet = Marshal.AllocCoTaskMem(260 * 2 + 4);

            string retVal = string.Empty;

            try
            {

                // The first four bytes are cleared before the call so the header starts from zero.
                Marshal.WriteInt32(pStrRet, 0, 0);
                StringBuilder buf = new StringBuilder(260);

                // GetDisplayNameOf returns 0 on success; StrRetToBuf is called only then.
                if (shellFolder.GetDisplayNameOf(pidl, ShellAPI.SHGNO.INFOLDER, pStrRet) == 0)
                {

                    // StrRetToBuf copies at most 260 characters into buf.
                    ShellAPI.StrRetToBuf(pStrRet, pidl, buf, 260);
                    retVal = buf.ToString();

                }
                return (retVal);

            }
            finally
            {
                Marshal.FreeCoTaskMem(pStrRet);
            }
        }
        /// <summary>
        /// Same pattern as _GetText, but asks for the parsing name for the address bar. For file
        /// system items this is a full path, and for other items it may not be a path at all.
        /// </summary>
        private string _GetPath(IShellFolder shellFolder, IntPtr pidl)
        {
            IntPtr pStrRet = Marshal.AllocCoTaskMem(260 * 2 + 4);

            string retVal = string.Empty;

            try
            {

                Marshal.WriteInt32(pStrRet, 0, 0);
                StringBuilder buf = new StringBuilder(260);

                // The two SHGNO flags are combined to request the parsing form as the address bar
                // would show it.
                if (shellFolder.GetDisplayNameOf(pidl, ShellAPI.SHGNO.FORADDRESSBAR | ShellAPI.SHGNO.FORPARSING, pStrRet) == 0)
                {

                    ShellAPI.StrRetToBuf(pStrRet, pidl, buf, 260);
                    retVal = buf.ToString();
                }
                return (retVal);

            }
            finally
            {
                Marshal.FreeCoTaskMem(pStrRet);

            }
        }
        /// <summary>
        /// Walks the desktop's folder children and binds to the first one whose display name
        /// exactly equals folderText. It returns that child's IShellFolder pointer, or IntPtr.Zero
        /// if there is no match.
        /// </summary>
        private IntPtr _GetISellFolder(string folderText)
        {
            IntPtr desktopFolderPtr;
            ShellAPI.SHGetDesktopFolder(out desktopFolderPtr);
            IntPtr pSHellfolder = desktopFolderPtr;
            IShellFolder sellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(pSHellfolder);
            IntPtr folderFileEnumPtr = IntPtr.Zero;
            IEnumIDList folderFileEnum = null;
            IntPtr itemIdList = IntPtr.Zero;
            int itemFetched = 0;
            IntPtr child = IntPtr.Zero;
            ShellAPI.SHCONTF fillter = ShellAPI.SHCONTF.INCLUDEHIDDEN | ShellAPI.SHCONTF.FOLDERS;

            try
            {
                ShellAPI.SHFILEINFO infoInfo = new ShellAPI.SHFILEINFO();

                if (sellFolder.EnumObjects(IntPtr.Zero, fillter, out folderFileEnumPtr) == 0)
                {
                    folderFileEnum = (IEnumIDList)Marshal.GetObjectForIUnknown(folderFileEnumPtr);

                    // Loops until enumeration ends, or returns early on the first match that
                    // binds.
                    while (folderFileEnum.Next(1, out itemIdList, out itemFetched) == 0 && itemFetched == 1)
                    {
                        ShellAPI.SHGetFileInfo(itemIdList, 0, ref infoInfo,
                                                        ShellAPI.cbFileInfo,
                                                        ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SYSICONINDEX |
                                                        ShellAPI.SHGFI.DISPLAYNAME | ShellAPI.SHGFI.TYPENAME
                                                       );

                        // The comparison is exact and case-sensitive against the shell display
                        // name, so a localized name has to be passed as the shell shows it.
                        if (infoInfo.szDisplayName == folderText)
                        {
                            // BindToObject returns 0 on success; if binding fails the loop
                            // continues with later items of the same name.
                            if (sellFolder.BindToObject(itemIdList, IntPtr.Zero, ref ShellAPI.IID_IShellFolder, out child) == 0)
                            {
                                return child;
                            }
                        }
                    }
                }

                // child is still IntPtr.Zero here if nothing matched.
                return child;
            }
            finally
            {
                // The finally block releases the enumerator on both the early return and the
                // normal exit.
                Marshal.Release(folderFileEnumPtr);
            }
        }
        /// <summary>
        /// The move-up entry is shown only for nodes tagged DriveType.Folder; drives, the desktop
        /// and other types get none.
        /// </summary>
        private bool _IsShowMoveUpItem()
        {
            DriveType sType = (DriveType)m_selectedNode.Override.Tag;
            if (sType == DriveType.Folder)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Adds the ".." entry that leads to the parent folder. It appends one small and one large
        /// icon and marks the entry with UP_ITEM so other code can tell it apart from folders and
        /// files.
        /// </summary>
        private void _MakeMoveUpItem()
        {
            UltraListViewItem listItem = m_fileListView.Items.Add(string.Empty);

            ShellAPI.SHFILEINFO sInfo = new ShellAPI.SHFILEINFO();

            // Queried with an empty path; the same shell result also supplies the bitmap kept in
            // m_treeNodeFolderImage.
            ShellAPI.SHGetFileInfo("", 0, ref sInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON);
            Icon smallicon = (Icon)(Icon.FromHandle(sInfo.hIcon)).Clone();
            ShellAPI.DestroyIcon(sInfo.hIcon);

            m_treeNodeFolderImage = DrawUtility.IconToBitmap(smallicon);


            ShellAPI.SHGetFileInfo("", 0, ref sInfo, ShellAPI.cbFileInfo, ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.LARGEICON);
            Icon largeicon = (Icon)(Icon.FromHandle(sInfo.hIcon)).Clone();
            ShellAPI.DestroyIcon(sInfo.hIcon);



            // Like every other entry, the ".." item adds one icon to each list so that the indexes
            // stay aligned.
            m_imageManager.LocalImageSmall.Images.Add(smallicon);
            m_imageManager.LocalImageLarge.Images.Add(largeicon);

            int iImageIdx = m_imageManager.LocalImageLarge.Images.Count - 1;

            // The visible text ".." is set through Value, since the item was added with empty
            // text.
            listItem.Value = "..";
            listItem.Appearance.Image = iImageIdx;
            listItem.Appearance.Tag = iImageIdx;

            listItem.SubItems[0].Value = "";
            listItem.SubItems[1].Value = "";
            // TOP_POSITION_DESC as the sort key and a size tag of -1 give this entry sort values
            // unlike any folder or file.
            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SORT.ToString()].Value = CommonConst.TOP_POSITION_DESC;

            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_SIZE.ToString()].Tag = (int)-1;
            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Value = ListViewConst.ListViewItemType.UP_ITEM.ToString();
            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Tag = ListViewConst.ListViewItemType.UP_ITEM;
            listItem.SubItems[ListViewConst.LocalListViewHeader.COL_DATE.ToString()].Value = "";

        }
        /// <summary>
        /// Builds COL_MAX subitems, each with the key and value set to the enum name at position i
        /// + 1; the array is local to the method.
        /// </summary>
        private void _MakeItemColumn(UltraListViewItem sender)
        {
            UltraListViewSubItem[] colData = new UltraListViewSubItem[(int)ListViewConst.LocalListViewHeader.COL_MAX];
            for (int i = 0; i < (int)ListViewConst.LocalListViewHeader.COL_MAX; i++)
            {
                string name = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), i + 1);
                // The enum name at i + 1 is used, so slot 0 takes the name of the member whose
                // value is 1.
                colData[i] = new UltraListViewSubItem(name, name);
            }
        }

    }
}
