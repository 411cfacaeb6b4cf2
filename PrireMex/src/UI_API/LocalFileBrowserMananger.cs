/*
 * Builds and maintains a folder tree of the local drives that fills itself on demand, mirrored in
 * a navigation bar. The desktop root has a fixed caption, the shell's My Computer node sits below
 * it, and there is one node per drive root. The caller assigns the tree and bar through the two
 * setters, then calls InitializeUI and PopulateRoot, which adds the desktop, My Computer and the
 * drives in that order through shell COM interfaces. Folder children are added only when a node is
 * expanded or a path is selected, and the refresh methods bring the nodes back in line with the
 * disk. Each tree node's Override.Tag holds a DriveType and each navigation location's Tag holds
 * its tree node, which is how the two controls stay linked.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Infragistics.Win.UltraWinTree;
using System.Runtime.InteropServices;
using Infragistics.Win.Misc;
using Infragistics.Win;
using System.Drawing;
using System.IO;
using USER_API;
using ShellDll;

namespace UI_API
{
    /// <summary>
    /// PrireMex 프로그램의 로컬 디스크 컨트롤(Tree) 중 로컬 파일브라우저 을 봉사하는 
    /// 관리자 역할을 구현하는 클래스 이다.
    /// 이 클래스는 윈도우 탐색기를 좀 더 쉽게 프로그램하기 위해 FileBrowser 어셈블리를 사용한다.
    /// </summary>
    class LocalFileBrowserMananger
    {
        #region Member Variable

        /// <summary>
        /// Caption used as both text and key of the root desktop node and of the navigation bar
        /// root; it is also the first segment of every node's FullPath.
        /// </summary>
        string                          m_deskTopName   = String.Empty;
        /// <summary>
        /// Shell display name of My Computer. It serves as the tree node's key and text, as the
        /// navigation location key, and as the name _GetISellFolder matches among the desktop
        /// children, so every lookup depends on it staying unchanged after PopulateRoot.
        /// </summary>
        string                          m_myComputerName= String.Empty;
        /// <summary>
        /// Message of the last exception caught while building the desktop or My Computer nodes;
        /// such a failure leaves the tree partly built instead of reaching the caller.
        /// </summary>
        string                          m_errorMsg      = String.Empty;

        /// <summary>
        /// Both controls are used directly by InitializeUI, PopulateRoot and every later method, so
        /// both setters must run first.
        /// </summary>
        UltraTree                       m_localTree;
        UltraNavigationBar              m_naviBar;
        /// <summary>
        /// Small icon loaded once by InitializeUI and shared by every folder node; folder nodes
        /// added before that get no image.
        /// </summary>
        Bitmap                          m_folderNodeImage        = null;
        /// <summary>
        /// Parent of the drive nodes, set by _GetMyComputerName; GetRealLocalPath and SelectPath
        /// search its children, so PopulateRoot must have completed before they are used.
        /// </summary>
        UltraTreeNode                   m_myComputerNode    = null;             


        #endregion

        #region Public Method

        //-----------------------------------------------------------------------------------
        // OverView : SetTreeComponent() - UltraTree 컴퍼넌트 설정
        // Return Type : void 
        // Argument : UltraTree value - 설정될 UltraTree 컨트롤
        //-----------------------------------------------------------------------------------
        public UltraTree SetTreeComponent
        {
            set
            {
                m_localTree = value;
            }
        }
        
        //-----------------------------------------------------------------------------------
        // OverView : SetNaviBarComponent() - UltraNavigationBar 컴퍼넌트 설정
        //            m_localTree 과 동기화 하여 서로 이동 하는 경로를 유지한다.
        // Return Type : void 
        // Argument : UltraNavigationBar value 설정될 UltraNavigationBar 컨트롤
        //-----------------------------------------------------------------------------------
        public UltraNavigationBar SetNaviBarComponent
        {
            set
            {
                m_naviBar = value;
            }
        }
        
        //-----------------------------------------------------------------------------------
        // OverView : InitializeUI() - 윈도우 탐색기(FileBrowser)를 사용하기 위해
        //                             공통으로 셋팅해야되는 정보를 초기화 한다.
        // Arguments : void
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void InitializeUI()
        {
            // Shows an expander on each node until it has been expanded once, so a folder whose
            // children are loaded on demand by PopulateChildFolders can be opened before any child
            // exists.
            m_localTree.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            // The tree and bar must share this separator: GetRealLocalPath splits FullPath on "/",
            // and navigation locations are looked up with the tree node's FullPath.
            m_localTree.PathSeparator                   = "/";
            m_naviBar.PathSeparator                     = "/";
            // Keeps the selected node highlighted when the tree loses focus.
            m_localTree.HideSelection                   = false;

            // '폴더' 노드에서 사용할 이미지 로드
            _LoadFolderImage();
        }

        //-----------------------------------------------------------------------------------
        // OverView : PopulateRoot() - 데스크탑 및 서브 노드 초기화(필수적 호출 메소드)
        // Arguments : void
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void PopulateRoot()
        {
            // 데스크탑(Root 노드) 초기화 
            _GetDeskTopName();
        }

        /// <summary>
        /// Asks the shell for a small icon and keeps it as the bitmap shared by all folder nodes.
        /// Clone makes an independent copy, so the native handle can be destroyed right away
        /// without invalidating the image.
        /// </summary>
        private void _LoadFolderImage()
        {
            ShellAPI.SHFILEINFO shInfo = new ShellAPI.SHFILEINFO();
            ShellAPI.SHGetFileInfo("", 0, ref shInfo, ShellAPI.cbFileInfo,
                ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON);
            Icon stdIcon = (Icon)Icon.FromHandle(shInfo.hIcon).Clone();
            ShellAPI.DestroyIcon(shInfo.hIcon);
            m_folderNodeImage = DrawUtility.IconToBitmap(stdIcon);
        }

        //-----------------------------------------------------------------------------------
        // OverView : _GetDeskTopName() - 바탕화면 이름을 가져와 Root 노드로 추가
        // Arguments : void
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        private void _GetDeskTopName()
        {
            // Any shell or control failure below is caught and stored in m_errorMsg, leaving the
            // tree with whatever nodes were added before the failure.
            try
            {
                IntPtr pidlMyDesktop = IntPtr.Zero;
            
                // Gets the desktop's item ID list, so SHGetFileInfo can be queried by PIDL for its
                // name and small icon.
                ShellAPI.SHGetSpecialFolderLocation(IntPtr.Zero, ShellAPI.CSIDL.DESKTOP, ref pidlMyDesktop);
                IntPtr pUnknown = IntPtr.Zero;
                ShellAPI.SHGetDesktopFolder(out pUnknown);

                ShellAPI.SHFILEINFO shInfo = new ShellAPI.SHFILEINFO();
            
                //Get this folder's displayName
                ShellAPI.SHGetFileInfo(pidlMyDesktop, 0, ref shInfo,
                                           ShellAPI.cbFileInfo,
                                           ShellAPI.SHGFI.PIDL
                                               | ShellAPI.SHGFI.ICON
                                               | ShellAPI.SHGFI.DISPLAYNAME
                                               | ShellAPI.SHGFI.TYPENAME | ShellAPI.SHGFI.SMALLICON);
                m_deskTopName = shInfo.szDisplayName;
                // The shell's display name is overwritten with a fixed caption, so the root's key,
                // its text and the first FullPath segment are all this caption.
                m_deskTopName = "PrireMex 데스크탑";                
                Icon stdIcon  = (Icon)Icon.FromHandle(shInfo.hIcon).Clone();
                ShellAPI.DestroyIcon(shInfo.hIcon);
                Bitmap stdBitmap = DrawUtility.IconToBitmap(stdIcon);
            
                // TreeNode로 추가
                UltraTreeNode deskTopNode = m_localTree.Nodes.Add(m_deskTopName, m_deskTopName);
                deskTopNode.Override.NodeAppearance.Image           = stdBitmap;
                deskTopNode.Override.ExpandedNodeAppearance.Image   = stdBitmap;
                // Desktop and My Computer nodes carry no DirectoryInfo in Tag; their DriveType in
                // Override.Tag is what IsExplolerDirectory and IsDownloadableDirectory check.
                deskTopNode.Tag                                     = null;
                deskTopNode.Override.Tag                            = DriveType.DeskTop;
                
                // NaviBar 에 Root 데스크탑 노드 추가
                UltraNavigationBarLocation naviBarLoc = m_naviBar.RootLocation;
                // The navigation bar root stands for the desktop; its Tag points back to the tree
                // node, so a navigation choice can be mapped to the tree.
                naviBarLoc.Key                  = m_deskTopName;
                naviBarLoc.Settings.Appearance.Image = stdBitmap;
                naviBarLoc.IncludeTextInFullPath = false;
                naviBarLoc.Tag = deskTopNode;

                // My Computer and the drives are added before ExpandAll, so ExpandAll runs over
                // every node that exists by then.
                _GetMyComputerName(deskTopNode);

                m_localTree.ExpandAll();
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : _GetMyComputerName() - 내컴퓨터 노드를 추가 하고,
        //                                   그에 따른 로컬 디스크의 하위 노드를 추가한다.
        // Arguments : UltraTreeNode parentNode - 부모노드
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        private void _GetMyComputerName(UltraTreeNode parentNode)
        {
            try
            {                
                IntPtr pidlMyComputer = IntPtr.Zero;
                ShellAPI.SHFILEINFO shInfo1 = new ShellAPI.SHFILEINFO();
                pidlMyComputer = IntPtr.Zero;
                
                // The DRIVES folder ID gives the My Computer PIDL, which is needed only for the
                // name and icon query and is freed right after it.
                ShellAPI.SHGetSpecialFolderLocation(
                    IntPtr.Zero, ShellAPI.CSIDL.DRIVES, ref pidlMyComputer);
            
                ShellAPI.SHGetFileInfo(pidlMyComputer, 0, ref shInfo1,
                    ShellAPI.cbFileInfo,
                    ShellAPI.SHGFI.PIDL
                      | ShellAPI.SHGFI.ICON
                      | ShellAPI.SHGFI.DISPLAYNAME
                      | ShellAPI.SHGFI.TYPENAME
                      | ShellAPI.SHGFI.SMALLICON);


                m_myComputerName = shInfo1.szDisplayName;

                // Only the item ID list is freed here; the icon handle from the same query is
                // destroyed separately once it has been copied.
                Marshal.FreeCoTaskMem(pidlMyComputer);
            
                //Add My Computer to the root node collection.
                UltraTreeNode myComputerNode = parentNode.Nodes.Add(
                    m_myComputerName, m_myComputerName);

                Icon icon1            = (Icon)Icon.FromHandle(shInfo1.hIcon).Clone();
                ShellAPI.DestroyIcon(shInfo1.hIcon);
                Bitmap myComputerIcon = DrawUtility.IconToBitmap(icon1);
            
                myComputerNode.Override.NodeAppearance.Image          = myComputerIcon;
                myComputerNode.Override.ExpandedNodeAppearance.Image  = myComputerIcon;

                myComputerNode.Tag                                    = null;
                myComputerNode.Override.Tag                           = DriveType.MyComputer;

                // 내 컴퓨터 노드 멤버 변수 초기화
                m_myComputerNode = myComputerNode;

                // My Computer is added as a child of the navigation root, making it that root's
                // last child, which _GetLocalDiskList relies on to find it.
                UltraNavigationBarLocation rootLocation = m_naviBar.RootLocation;
                UltraNavigationBarLocation location     = rootLocation.Locations.Add(
                    m_myComputerName, m_myComputerName);
                location.Key                            = m_myComputerName;
                location.Settings.Appearance.Image      = myComputerIcon;
                location.IncludeTextInFullPath          = false;
                location.Tag                            = myComputerNode;

                // Called last, so the My Computer navigation location already exists when the
                // drives are attached beneath it; exceptions thrown while listing drives end in
                // the catch below.
                _GetLocalDiskList(myComputerNode);
            }
            catch (Exception e)
            {
                m_errorMsg = e.Message;
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : _GetLocalDiskList() - 로컬 디스크 목록을 파악하여 노드를 추가한다.
        // Arguments : UltraTreeNode parentNode - 부모 노드
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        private void _GetLocalDiskList(UltraTreeNode parentNode)
        {
            // Resolves My Computer by display name; if no desktop child matches, no drive is added.
            IntPtr pidlMyComputer = _GetISellFolder(m_myComputerName);
            if (pidlMyComputer == IntPtr.Zero)
                return;

            // The pointer from _GetISellFolder is an IShellFolder interface pointer, wrapped here
            // so its enumeration methods can be called.
            IShellFolder isfMyComputer 
                = (IShellFolder)Marshal.GetObjectForIUnknown(
                pidlMyComputer);
            IntPtr pUnknown = IntPtr.Zero;
            IEnumIDList peidl = null;
            IntPtr item;
            int numItem;
            // Enumerates folder items including hidden ones; the root-path test below keeps only
            // drive roots among them.
            ShellAPI.SHCONTF shFlags = ShellAPI.SHCONTF.FOLDERS
                                   | ShellAPI.SHCONTF.INCLUDEHIDDEN;
            ShellAPI.SHFILEINFO shInfo = new ShellAPI.SHFILEINFO();
            try
            {
                string name = String.Empty;
                string path = String.Empty;
                bool valid = false;

                // 내 컴퓨터 노드의 가장 마지막 노드

                int idx = m_naviBar.RootLocation.Locations.Count - 1;
                // The My Computer location, added just before this method runs, is the last child
                // of the navigation root, so the drive locations go under it.
                UltraNavigationBarLocation naviLocation = 
                    m_naviBar.RootLocation.Locations[idx];

                // Only a zero result counts as success; any other result adds no drive.
                if (isfMyComputer.EnumObjects(IntPtr.Zero, shFlags, out pUnknown)
                    == 0)
                {
                    peidl = (IEnumIDList)
                        Marshal.GetObjectForIUnknown(pUnknown);
                    // Next is asked for one item at a time; the loop ends when it reports anything
                    // but success or fetches no item.
                    while (peidl.Next(1, out item, out numItem) == 0 && numItem == 1)
                    {
                        // The in-folder display name becomes the node text and navigation key, and
                        // the parsing path, such as "C:\", becomes the node key and the source of
                        // the DirectoryInfo.
                        name = this._GetText(isfMyComputer, item);
                        path = this._GetPath(isfMyComputer, item);

                        if (path != "")
                        {
                            // Only plain drive roots such as "C:\" or "/" (a path that is its own
                            // root) become drive nodes; other My Computer items are skipped.
                            valid = (path == Path.GetPathRoot(path));

                            if (valid)
                            {
                                //Get the folder's small icon
                                ShellAPI.SHGFI flags 
                                    = ShellAPI.SHGFI.SYSICONINDEX 
                                        | ShellAPI.SHGFI.TYPENAME
                                        | ShellAPI.SHGFI.DISPLAYNAME
                                        | ShellAPI.SHGFI.ICON
                                        | ShellAPI.SHGFI.SMALLICON ;

                                // Queried by path to get the drive's own small icon; the handle is
                                // destroyed once a managed copy exists.
                                ShellAPI.SHGetFileInfo(path,
                                               0, ref shInfo,
                                               ShellAPI.cbFileInfo,
                                               flags);

                                Icon stdIcon = (Icon)Icon.FromHandle(shInfo.hIcon).Clone();
                                ShellAPI.DestroyIcon(shInfo.hIcon);
                                Bitmap stdBitmap = DrawUtility.IconToBitmap(stdIcon);

                                // '내 컴퓨터'의 서브 노드는 로컬 드라이브 등록
                                UltraTreeNode localdriveNode = parentNode.Nodes.Add(path, name);
                                // The tree key is the root path while the text is the display
                                // name; _GetLocalDrivePath maps the text back to this key when it
                                // builds disk paths.
                                localdriveNode.Override.NodeAppearance.Image            = stdBitmap;
                                localdriveNode.Override.ExpandedNodeAppearance.Image    = stdBitmap;
                                localdriveNode.Tag                                      = new DirectoryInfo(path);

                                // The drive's category goes into Override.Tag, where
                                // IsExplolerDirectory and IsDownloadableDirectory treat Floppy as
                                // not usable.
                                DriveType driveType     = FileSystemSupport.GetDriveType(path);
                                localdriveNode.Override.Tag                             = driveType;

                                // '내 컴퓨터' 네비게이터 바 서브 노드에 로컬 드라이브 등록
                                UltraNavigationBarLocation location = naviLocation.Locations.Add(
                                    name, name);
                                // Drive navigation locations are keyed by display name, unlike the
                                // tree nodes, which are keyed by root path.
                                location.Key                        = name;
                                location.Settings.Appearance.Image  = stdBitmap;
                                location.IncludeTextInFullPath      = false;
                                location.Tag                        = localdriveNode;
                            }
                        }
                    }
                }
            }
            finally
            {
                // 참조된 모든 ComObject 해제
                if (peidl != null)
                {
                    // The enumerator's pointer is released only when EnumObjects succeeded and the
                    // enumerator was wrapped.
                    Marshal.Release(pUnknown);
                }
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : RefreshMyComputerNode() - '내 컴퓨터' 이하 노드 리프레쉬 
        // Arguments : void
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void RefreshMyComputerNode()
        {
            // Re-enumerates My Computer the same way as _GetLocalDiskList, adds drive roots not
            // yet in the tree and removes drive nodes no longer reported, so drives that appear or
            // disappear show up without rebuilding the tree.
            IntPtr pidlMyComputer = _GetISellFolder(m_myComputerName);
            if (pidlMyComputer == IntPtr.Zero)
                return;

            IShellFolder isfMyComputer 
                = (IShellFolder)Marshal.GetObjectForIUnknown(
                pidlMyComputer);
            IntPtr pUnknown = IntPtr.Zero;
            IEnumIDList peidl = null;
            IntPtr item;
            int numItem;
            ShellAPI.SHCONTF shFlags = ShellAPI.SHCONTF.FOLDERS
                                   | ShellAPI.SHCONTF.INCLUDEHIDDEN;
            ShellAPI.SHFILEINFO shInfo = new ShellAPI.SHFILEINFO();
            try
            {
            
                // 리프레쉬 처리를 위해 내려온 디렉토리목록을 저장해둔다.
                ArrayList pathList = new ArrayList();
            
                // '내 컴퓨터' 경로의 노드를 찾는다.
                UltraTreeNode targetNode = m_localTree.GetNodeByKey(m_myComputerName);
                // GetNodeByKey searches the whole tree by key, and the My Computer node is keyed
                // by its shell display name.
                if (targetNode == null)
                    return;

                string name = String.Empty;
                string path = String.Empty;
                bool valid = false;

            
                // Found through the tree node's FullPath, which depends on both controls using the
                // "/" separator set in InitializeUI.
                UltraNavigationBarLocation rootNaviLocation = 
                    m_naviBar.FromFullPath(targetNode.FullPath);

                // 윈도우 얌색기 목록서 추출해서 설정한다.
                if (isfMyComputer.EnumObjects(IntPtr.Zero, shFlags, out pUnknown)
                    == 0)
                {
                    peidl = (IEnumIDList)Marshal.GetObjectForIUnknown(pUnknown);
                    while (peidl.Next(1, out item, out numItem) == 0 && numItem == 1)
                    {
                        name = this._GetText(isfMyComputer, item);
                        path = this._GetPath(isfMyComputer, item);

                        if (path != "")
                        {
                            valid = (path == Path.GetPathRoot(path));

                            if (valid)
                            {
                                // Every current drive root is recorded, including those already in
                                // the tree, so the removal pass below keeps them.
                                pathList.Add(path);

                                // '내 컴퓨터' 이하 로컬 드라이브 경로 노드가 없을 경우 추가 한다.
                                if (m_localTree.GetNodeByKey(path) == null)
                                {
                                    // Only a drive root with no node of that key anywhere in the
                                    // tree is added, so repeated refreshes create no duplicates.
                                    ShellAPI.SHGFI flags 
                                        = ShellAPI.SHGFI.SYSICONINDEX 
                                            | ShellAPI.SHGFI.TYPENAME
                                            | ShellAPI.SHGFI.DISPLAYNAME
                                            | ShellAPI.SHGFI.ICON
                                            | ShellAPI.SHGFI.SMALLICON ;

                                    ShellAPI.SHGetFileInfo(path,
                                                   0, ref shInfo,
                                                   ShellAPI.cbFileInfo,
                                                   flags);

                                    Icon stdIcon = (Icon)Icon.FromHandle(shInfo.hIcon).Clone();
                                    ShellAPI.DestroyIcon(shInfo.hIcon);
                                    Bitmap stdBitmap = DrawUtility.IconToBitmap(stdIcon);

                                    UltraTreeNode localdriveNode = targetNode.Nodes.Add(path, name);
                                    localdriveNode.Override.NodeAppearance.Image            = stdBitmap;
                                    localdriveNode.Override.ExpandedNodeAppearance.Image    = stdBitmap;
                                    localdriveNode.Tag                                      = new DirectoryInfo(path);

                                    DriveType driveType     = FileSystemSupport.GetDriveType(path);
                                    localdriveNode.Override.Tag                             = driveType;

                                    UltraNavigationBarLocation location 
                                        = rootNaviLocation.Locations.Add(name, name);
                                    location.Key                        = name;
                                    location.Settings.Appearance.Image  = stdBitmap;
                                    location.IncludeTextInFullPath          = false;
                                    location.Tag                        = localdriveNode;
                                }
                            }
                        }
                    }
                }

                // '내 컴퓨터' 노드에 등록되어 있으나
                // 제공 목록에(new enumeration) 없을 경우 노드를 삭제 한다.

                for (int i = targetNode.Nodes.Count-1; i >= 0; i--)
                {
                    // Walks backwards so that removing a node does not shift the indices still to
                    // visit, and keeps a child only if its key appears in pathList. Example: with
                    // "C:\" and "E:\" in the tree and only "C:\" enumerated, "E:\" and its
                    // navigation location are removed.
                    string listBoxItem = targetNode.Nodes[i].Key;
                
                    if (pathList.IndexOf(listBoxItem) == -1)   // -1: Index not Found
                    {
                        UltraNavigationBarLocation naviLocation 
                            = m_naviBar.FromFullPath(
                            targetNode.Nodes[i].FullPath);
                        if (naviLocation != null)
                        {
                            // The navigation location is detached from its parent and disposed
                            // before the tree node is removed, keeping the two controls in step.
                            naviLocation.Parent.Locations.Remove(naviLocation);
                            naviLocation.Dispose();
                        }

                        targetNode.Nodes[i].Remove();
                    }
                }
            }
            finally
            {
                // 참조된 모든 ComObject 해제
                if (peidl != null)
                {
                    Marshal.Release(pUnknown);
                }
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : _GetISellFolder() - 폴더 텍스트로 컨트롤을 찾는다.
        // Arguments : string folderText - 생성된 폴더 텍스트
        // Return Type : IntPtr - 관련 Unknow Pointer
        //-----------------------------------------------------------------------------------
        private IntPtr _GetISellFolder(string folderText)
        {
            // Walks the desktop's child folders, compares each display name with folderText and
            // binds the first match to an IShellFolder, returning that interface pointer.
            // IntPtr.Zero means that no child matched or that binding failed.
            IntPtr pUnknown;
            ShellAPI.SHGetDesktopFolder(out pUnknown);
            IntPtr pidlDesktop = pUnknown;

            //Get the desktop's IShellFolder
            IShellFolder isfDesktop 
                = (IShellFolder)Marshal.GetObjectForIUnknown(pidlDesktop);
            IntPtr pUnknown1 = IntPtr.Zero;
            IEnumIDList peidl1 = null;
            IntPtr item;
            int numItem;
            IntPtr ppsf = IntPtr.Zero;
            ShellAPI.SHCONTF shFlags = ShellAPI.SHCONTF.FOLDERS
                                   | ShellAPI.SHCONTF.INCLUDEHIDDEN;

            try
            {
                ShellAPI.SHFILEINFO shInfo = new ShellAPI.SHFILEINFO();
                if (isfDesktop.EnumObjects(IntPtr.Zero, shFlags, out pUnknown1)
                    == 0)
                {
                    peidl1 = (IEnumIDList)Marshal.GetObjectForIUnknown(pUnknown1);

                    //Loop Until we get the folder
                    while (peidl1.Next(1, out item, out numItem) == 0 && numItem == 1)
                    {
                        //Get this folder's displayName
                        ShellAPI.SHGFI flags = ShellAPI.SHGFI.SYSICONINDEX
                                                | ShellAPI.SHGFI.TYPENAME
                                                | ShellAPI.SHGFI.DISPLAYNAME
                                                | ShellAPI.SHGFI.PIDL;

                        // Queried by PIDL for the display name only; the comparison below is exact
                        // and case-sensitive.
                        ShellAPI.SHGetFileInfo(item,
                            0, ref shInfo,
                            ShellAPI.cbFileInfo,
                            flags);

                        //If we found the Folder
                        if (shInfo.szDisplayName == folderText)
                        {
                            // A zero result means ppsf now holds the folder; a non-zero result
                            // keeps scanning the remaining items.
                            if (isfDesktop.BindToObject(item, IntPtr.Zero,
                                                        ref ShellAPI.IID_IShellFolder, out ppsf) == 0)
                                return ppsf;
                        }
                    }
                }


                // Reached only after the enumeration ends without a successful bind.
                return ppsf;
            }
            finally
            {
                // 참조된 모든 ComObject 해제
                Marshal.Release(pUnknown1);
            }
        }    
    
        //-----------------------------------------------------------------------------------
        // OverView : _GetText() - ShellFolder 로부터 TEXT 정보를 가져온다 
        // Arguments : IShellFolder shellFolder - 쉘 중개자
        //             IntPtr pidl - 쉘폴더 중개자
        // Return Type : string - 텍스트 값 문자열
        //-----------------------------------------------------------------------------------
        private string _GetText(IShellFolder shellFolder, IntPtr pidl)
        {        
            // Allocates 524 bytes for the STRRET that GetDisplayNameOf fills and zeroes its first
            // four bytes; the block is freed in finally whatever happens.
            IntPtr lpName = Marshal.AllocCoTaskMem(260 * 2 + 4);
            string strRet = String.Empty;
            try
            {            
                Marshal.WriteInt32(lpName, 0, 0);
                StringBuilder buffer = new StringBuilder(260);

                // INFOLDER asks for the name relative to the parent folder, and StrRetToBuf
                // converts the STRRET into the 260-character buffer; on failure the empty string
                // is returned.
                if (shellFolder.GetDisplayNameOf(pidl,
                    ShellAPI.SHGNO.INFOLDER, lpName) == 0)
                {
                    ShellAPI.StrRetToBuf(lpName, pidl, buffer, 260);

                    strRet = buffer.ToString();
                }
            
                return strRet;
            }
            finally
            {
                Marshal.FreeCoTaskMem(lpName);
            }
        }
        
        //-----------------------------------------------------------------------------------
        // OverView : _GetPath() - ShellFolder 로부터 PATH 정보를 가져온다 
        // Arguments : IShellFolder shellFolder - 쉘 중개자
        //             IntPtr pidl - 쉘폴더 중개자
        // Return Type : string - PATH 문자열
        //-----------------------------------------------------------------------------------
        private string _GetPath(IShellFolder shellFolder, IntPtr pidl)
        {        
            IntPtr lpName = Marshal.AllocCoTaskMem(260*2+4);
            string strRet = String.Empty;

            try
            {
                Marshal.WriteInt32(lpName, 0, 0);
                StringBuilder buffer = new StringBuilder(260);

                // FORPARSING with FORADDRESSBAR yields the parsing name, which for a drive is its
                // root path such as "C:\"; an empty result means the call failed, and callers skip
                // such items.
                if (shellFolder.GetDisplayNameOf(pidl,
                    ShellAPI.SHGNO.FORADDRESSBAR | ShellAPI.SHGNO.FORPARSING, lpName) == 0)
                {
                    ShellAPI.StrRetToBuf(lpName, pidl, buffer, 260);
                    strRet = buffer.ToString();
                }
                
                return strRet;
            }
            finally
            {
                Marshal.FreeCoTaskMem(lpName);
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : PopulateChildFolders() - 해당 트리 노드의 하위 폴더를 추가 한다.
        //                                     (트리의 노드가 펼쳐질 경우 이벤트로 발생함)
        // Arguments : object sender - 활성화된 UltraTree 개체
        //             CancelableNodeEventArgs e - 넘어온 인수 정보
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void PopulateChildFolders(object sender, CancelableNodeEventArgs e)
         {
             try
             {

                 #region 하위 디렉토리 구축
                 // Children are built only once: a node that already has children, such as the
                 // desktop and My Computer nodes filled by PopulateRoot, is left as is.
                 // RefreshTreeNode empties collapsed nodes, so they are filled again here.
                 if (e.TreeNode.HasNodes)
                     return;

                 // NaviBar 의 해당 콜렉션 항목 찾기
                 UltraNavigationBarLocation naviLocation = 
                     m_naviBar.FromFullPath(e.TreeNode.FullPath);

                 // 해당 노드의 실제 경로를 구함
                 string path            = GetRealLocalPath(e.TreeNode);
                 // GetRealLocalPath turns the node's FullPath into a disk path; an empty result or
                 // an unreadable folder throws, and the error is only logged.
                 DirectoryInfo meDir    = new DirectoryInfo(path);
                 UltraTreeNode childNode;
                 UltraNavigationBarLocation location;

                 // 서브 폴더 추가
                 foreach (DirectoryInfo childDir in meDir.GetDirectories())
                 {
                     // 숨긴 폴더는 추가 하지 않음
                     if ((childDir.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                         continue;

                     // Folder nodes are keyed by full path and show the folder name; Tag keeps the
                     // DirectoryInfo, and Override.Tag marks the node as Folder.
                     childNode = e.TreeNode.Nodes.Add(
                         childDir.FullName, childDir.Name);
                     childNode.Tag = childDir;

                     childNode.Override.Tag = DriveType.Folder;
                     childNode.Override.NodeAppearance.Image = m_folderNodeImage;
                     childNode.Override.ExpandedNodeAppearance.Image = m_folderNodeImage;

                     // The bar is filled only when it has a location for this node; without one,
                     // the tree still gets its children.
                     if (naviLocation != null)
                     {
                         location = naviLocation.Locations.Add(
                             childDir.FullName, childDir.Name);
                         location.Tag = childNode;                                 
                     }
                 }

                 #endregion 하위 디렉토리 구축
             }
             catch (Exception ex)
             {
                 // Errors go to the application log, and the node keeps whatever children were
                 // added before the failure.
                 AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileBrowserMananger),
                     ex.Message);
             }
        }

        //-----------------------------------------------------------------------------------
        // OverView : PopulateChildFolders() - 해당 트리 노드의 하위 폴더를 추가 한다.
        //                                     (트리의 노드가 펼쳐질 경우 이벤트로 발생함)
        // Arguments : UltraTreeNode node - 확장할 노드
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void PopulateChildFolders(UltraTreeNode node)
        {
            try
            {

                #region 하위 디렉토리 구축
                // Same work as the event overload, but takes the node directly; _SelectSubPath
                // uses it to fill nodes on the way down to a selected path.
                if (node.HasNodes)
                    return;

                // NaviBar 의 해당 콜렉션 항목 찾기
                UltraNavigationBarLocation naviLocation = 
                    m_naviBar.FromFullPath(node.FullPath);

                // 해당 노드의 실제 경로를 구함
                string path            = GetRealLocalPath(node);
                DirectoryInfo meDir    = new DirectoryInfo(path);
                UltraTreeNode childNode;
                UltraNavigationBarLocation location;

                // 서브 폴더 추가
                foreach (DirectoryInfo childDir in meDir.GetDirectories())
                {
                    // 숨긴 폴더는 추가 하지 않음
                    if ((childDir.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        continue;

                    childNode = node.Nodes.Add(
                        childDir.FullName, childDir.Name);
                    childNode.Tag = childDir;

                    childNode.Override.Tag = DriveType.Folder;
                    childNode.Override.NodeAppearance.Image = m_folderNodeImage;
                    childNode.Override.ExpandedNodeAppearance.Image = m_folderNodeImage;

                    if (naviLocation != null)
                    {
                        location = naviLocation.Locations.Add(
                            childDir.FullName, childDir.Name);
                        location.Tag = childNode;                                 
                    }
                }

                #endregion 하위 디렉토리 구축
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileBrowserMananger),
                    ex.Message);
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : RefreshTreeNode() - 해당 트리 노드를 새로 고침 한다.
        // Arguments : UltraTreeNode targetNode - 대상 트리 노드
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void RefreshTreeNode(UltraTreeNode targetNode)
        {
            // Brings one node in line with the disk: new subfolders are added, children whose
            // folder vanished are removed, collapsed children are emptied so they reload later,
            // and expanded children are refreshed by recursion. Any exception is swallowed,
            // leaving the tree as far as it got.
            try
            {  

                #region 하위 폴더 리프레쉬
                // 물리적 경로 구하기
                string realPath = GetRealLocalPath(targetNode);

                // If the node's own path is not an existing directory, which includes an empty
                // path, the node is detached from its parent instead.
                if (Directory.Exists(realPath))
                {
                    // 목록에 새로운폴더 항목 추가 사항 검색
                    DirectoryInfo dir = new DirectoryInfo(realPath);
                    foreach (DirectoryInfo subDir in dir.GetDirectories())
                    {
                        // 해당 노드의 하위 디렉토리 노드에 이미 추가 되어 있으면
                        // 처리 하지 않는다.
                        bool hasNode = false;
                        // New folders are detected by name against node text; unlike
                        // PopulateChildFolders, hidden folders are not skipped here.
                        for (int i = 0; i < targetNode.Nodes.Count; i++)
                        {
                            if (targetNode.Nodes[i].Text == subDir.Name)
                            {
                                hasNode = true;
                                break;
                            }
                        }

                        if (!hasNode)
                        {
                            UltraNavigationBarLocation naviLocation 
                                = m_naviBar.FromFullPath(targetNode.FullPath);


                            UltraTreeNode newNode = targetNode.Nodes.Add(
                                subDir.FullName, subDir.Name);
                            newNode.Tag = subDir;

                            newNode.Override.Tag = DriveType.Folder;                         
                            newNode.Override.NodeAppearance.Image = m_folderNodeImage;
                            newNode.Override.ExpandedNodeAppearance.Image = m_folderNodeImage;

                            if (naviLocation != null)
                            {
                                UltraNavigationBarLocation newNaviLocation = 
                                    naviLocation.Locations.Add(
                                    subDir.FullName, subDir.Name);
                                newNaviLocation.Tag = newNode;                                 
                            }
                        }
                    }

                    // 목록에 폴더를 삭제된 사항 검색
                    for (int n = targetNode.Nodes.Count - 1; n >= 0; n--)
                    {
                        // Iterated from the end, so removals do not shift the indices not yet
                        // visited.
                        UltraTreeNode subNode = targetNode.Nodes[n];
                        string path = GetRealLocalPath(subNode);
                    
                        // 물리적으로 삭제됨
                        if (!Directory.Exists(path))
                        {
                            // The tree node is removed and the children of any navigation location
                            // found for it are cleared. Example: if the folder under "Old" was
                            // deleted, the "Old" node disappears from this level.
                            targetNode.Nodes.Remove(subNode);

                            UltraNavigationBarLocation naviLocation = 
                                m_naviBar.FromFullPath(subNode.FullPath);
                            if (naviLocation != null)
                            {
                                naviLocation.Locations.Clear();
                            }
                        }
                        else if (subNode.Expanded == false)
                        {
                            // Emptying a collapsed child makes HasNodes false, so the next
                            // PopulateChildFolders call for it rebuilds it from current disk
                            // contents.
                            subNode.Nodes.Clear();
                            UltraNavigationBarLocation naviLocation = 
                                m_naviBar.FromFullPath(subNode.FullPath);
                            if (naviLocation != null)
                            {
                                naviLocation.Locations.Clear();
                            }
                        }
                        else
                        {
                            // Expanded children are visible, so they are refreshed in place
                            // instead of cleared.
                            RefreshTreeNode(subNode);
                        }                   
                    } 
                }
                else
                {
                    UltraTreeNode parentNode = targetNode.Parent;

                    if (parentNode != null)
                    {
                        parentNode.Nodes.Remove(targetNode);
                    }
                }

                #endregion 하위 폴더 리프레쉬
            }
            catch (Exception)
            {               
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : IsExplolerDirectory() - 일반적 탐색 경로의 경로 타입인지 확인한다.
        // Arguments : UltraTreeNode selectedNode - 확인할 트리 노드
        // Return Type : bool - 확인 여부
        //-----------------------------------------------------------------------------------
        public bool IsExplolerDirectory(UltraTreeNode selectedNode)
        {            
            // Requires Override.Tag to hold a DriveType, which every node built by this class
            // sets; the desktop and floppy drives are rejected, while My Computer counts as
            // browsable.
            DriveType target = (DriveType)selectedNode.Override.Tag;           

            if (target == DriveType.DeskTop)
            {
                return false;
            }

            // '플로피'
            if (target == DriveType.Floppy)
            {
                return false;
            }

            return true;          
        }

        //-----------------------------------------------------------------------------------
        // OverView : IsDownloadableDirectory() - 다운로드 가능한 경로 타입인지 확인한다.
        // Arguments : UltraTreeNode selectedNode - 확인할 트리 노드
        // Return Type : bool - 확인 여부
        //-----------------------------------------------------------------------------------
        public bool IsDownloadableDirectory(UltraTreeNode selectedNode)
        {            
            // Same check as IsExplolerDirectory, but My Computer is rejected too, so drive nodes
            // other than floppies and folder nodes pass.
            DriveType target = (DriveType)selectedNode.Override.Tag;           

            // '데스크탑'
            if (target == DriveType.DeskTop)
            {
                return false;
            }

            // '내 컴퓨터'
            if (target == DriveType.MyComputer)
            {
                return false;
            }

            if (target == DriveType.Floppy)
            {
                return false;
            }

            return true;          
        }
    
        //-----------------------------------------------------------------------------------
        // OverView : GetRealLocalPath() - 로컬 디스크 주소(키)를 구한다.
        // Arguments : UltraTreeNode node - 키를 구할 노드
        // Return Type : string - 구해진 키 문자열
        //-----------------------------------------------------------------------------------
        public string GetRealLocalPath(UltraTreeNode node)
        {
            // Rebuilds a disk path from the tree's text path. Segment 0 is the desktop and segment
            // 1 My Computer, so segment 2 is the drive's display text, which _GetLocalDrivePath
            // maps to its root path; later segments are appended with backslashes. Example:
            // "Desktop/Computer/Disk (C:)/Users/Docs" gives "C:\" + "Users\" + "Docs\", trimmed to
            // "C:\Users\Docs".
            string[] arPath = node.FullPath.Split('/');           
            string path = "";

            // 로컬 드라이브 명칭이 3번째에 있다는 가정하에 작업함
            if (arPath.Length > 2)
            {
                // A drive node alone yields its root with the trailing backslash, such as "C:\";
                // the desktop and My Computer nodes have fewer than three segments and yield the
                // empty string.
                string drivePath = _GetLocalDrivePath(arPath[2]);   
                path = drivePath;

                if (arPath.Length > 3)
                {
                    for (int i = 3; i < arPath.Length; i++)
                    {
                        path += arPath[i] + "\\";
                    }

                    // Drops the backslash added after the last folder name.
                    path = path.Substring(0, path.Length - 1);
                }            
            }

            return path;
        }

        //-----------------------------------------------------------------------------------
        // OverView : _GetLocalDrivePath() - 로컬 디스크 드라이브의 경로를 구한다.
        // Arguments : string displayText - 설명 문자열
        // Return Type : string - 로컬 드라이브 경로
        //-----------------------------------------------------------------------------------
        private string _GetLocalDrivePath(string displayText)
        {
            // Linear search of the drive nodes by display text; the first match's key, the drive
            // root path, is returned, and no match returns the empty string.
            foreach (UltraTreeNode node in m_myComputerNode.Nodes)
            {
                if (node.Text == displayText)
                {
                    return node.Key.ToString();
                }
            }
            return "";
        }
        
        //-----------------------------------------------------------------------------------
        // OverView : SelectPath() - 해당 로컬 디스크의 경로를 활성화 시킨다.
        // Arguments : string localPath - 로컬 기준 경로 문자열
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        public void SelectPath(string localPath)
        {
            // Finds the drive node whose root path equals the path's root, ignoring case, then
            // walks down folder by folder; a path on a drive not in the tree selects nothing.
            UltraTreeNode startNode = null;

            // The path's root is taken as the drive, such as "C:\" or "/".
            string driveLetter = Path.GetPathRoot(localPath);
        
            //Lookup the drive in the My Computer Node and select the children too.
            foreach (UltraTreeNode node in m_myComputerNode.Nodes)
            {
                if (node.Key.ToUpper() == driveLetter.ToUpper())
                {
                    startNode = node;
                    break;
                }
            }

            if (startNode == null)
                return;

            // Backslashes become "/" for _SelectSubPath. Example: "c:\Data\Logs" matches the drive
            // key "C:\", becomes "c:/Data/Logs", and "Data" then "Logs" are matched below the
            // drive.
            string mapPath = localPath.Replace("\\", "/");        
            _SelectSubPath(startNode, mapPath);
            // Expands every loaded node under the drive, including those filled on the way to the
            // selected folder.
            startNode.ExpandAll();
        }
    
        //-----------------------------------------------------------------------------------
        // OverView : _SelectPath() - 해당 트리 경로를 활성화 시킨다(폴더 존재할 경우)
        // Arguments : UltraTreeNode node - 활성화할 트리 노드
        //             string localPath   - 로컬 기준 경로 문자열
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        private void _SelectPath(UltraTreeNode node, string localPath )
        {
            string[] path = localPath.Split('/');
            int level     = node.Level;

            // 기준(root) 트리 관계처럼 반환 
            if (path.Length < level)
            {
                node.Selected = true;
                return;
            }

            string subLocaPath = path[level-1];
            PopulateChildFolders(node);

            foreach (UltraTreeNode subNode in node.Nodes)
            {
                if (subNode.Text == subLocaPath)
                {
                    _SelectPath(subNode, localPath);
    
                    break;
                }
            }
        }
    
        //-----------------------------------------------------------------------------------
        // OverView : _SelectSubPath() - 해당 트리 경로를 활성화 시킨다(폴더 존재할 경우)
        // Arguments : UltraTreeNode node - 활성화할 트리 노드
        //             string localPath   - 로컬 기준 경로 문자열
        // Return Type : void 
        //-----------------------------------------------------------------------------------
        private void _SelectSubPath(UltraTreeNode  node, string localPath)
        {
            // Any exception while loading or matching is swallowed, leaving the tree expanded as
            // far as the walk got.
            try
            {
                // Segment 0 is the drive and is skipped; each later segment is matched by exact,
                // case-sensitive node text among the children, which are filled first if the node
                // has none.
                UltraTreeNode newNode = node;
                string[] path   = localPath.Split('/');            

                // 2 레벨 부터 검색
                bool isEnd = false;
                string pathName = "";

                for (int i = 1; i < path.Length; i++)
                {
                    if (newNode == null)
                    {
                        return;
                    }

                    if (newNode.HasNodes == false)
                    {
                        PopulateChildFolders(newNode);
                    }

                    isEnd = false;
                    pathName = path[i];                

                    for (int j = 0; j < newNode.Nodes.Count; j++)
                    {
                        UltraTreeNode innNode = newNode.Nodes[j];

                        if (innNode.Text == pathName)
                        {
                            newNode = innNode;
                            isEnd = true;

                            // Only the last segment selects: its parent's subtree is expanded and
                            // the node selected. With a trailing separator, the last segment is
                            // empty, matches nothing, and no node is selected.
                            if (i == path.Length - 1)
                            {
                                // 트리의 해당 경로를 펼쳐야 함
                                newNode.Parent.ExpandAll();

                                // 해당 경로를 선택으로 만든다.
                                newNode.Selected = true;
                            }
                            break;
                        }
                    }

                    // A segment with no matching child ends the walk without selecting anything.
                    if (isEnd == false)
                        break;
                }

                return;
            }
            catch
            {
                
            }
        }

        //-----------------------------------------------------------------------------------
        // OverView : MyDocumentPath() - '내 문서' 폴더 경로를 구한다.
        // Arguments : void
        // Return Type : string - 경로 문자열
        //-----------------------------------------------------------------------------------
        public string MyDocumentPath()
        {
            // Asks the shell for the personal documents folder into a 260-character buffer; the
            // buffer starts empty and its content after the call is returned as is.
            StringBuilder myDocumentPath = new StringBuilder(260);
            ShellAPI.SHGetFolderPath(IntPtr.Zero, 
                                     ShellAPI.CSIDL.PERSONAL, 
                                     IntPtr.Zero, 
                                     0, 
                                     myDocumentPath);
            return myDocumentPath.ToString();
        }
        #endregion Public Method
    }
}
