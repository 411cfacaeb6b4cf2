// Replacement for the shell library ShellDll (Windows shell calls), answered from the file system; written from its callers in PrireMex.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ShellDll
{
    /// <summary>
    /// The shell calls the program makes. A pidl is a CoTaskMem copy (Marshal.FreeCoTaskMem frees it) of a
    /// name: a file-system path, or DesktopName / ComputerName for the two virtual folders. The desktop is
    /// the home folder; My Computer holds the drives (mount points); icons are blank stock icons.
    /// </summary>
    public static class ShellAPI
    {
        [Flags]
        public enum SHGFI
        {
            LARGEICON         = 0x0,
            SMALLICON         = 0x1,
            OPENICON          = 0x2,
            PIDL              = 0x8,
            USEFILEATTRIBUTES = 0x10,
            ICON              = 0x100,
            DISPLAYNAME       = 0x200,
            TYPENAME          = 0x400,
            SYSICONINDEX      = 0x4000
        }

        [Flags]
        public enum SHCONTF
        {
            FOLDERS       = 0x20,
            NONFOLDERS    = 0x40,
            INCLUDEHIDDEN = 0x80
        }

        [Flags]
        public enum SHGNO
        {
            INFOLDER      = 0x1,
            FORADDRESSBAR = 0x4000,
            FORPARSING    = 0x8000
        }

        public enum CSIDL
        {
            DESKTOP  = 0x0,
            PERSONAL = 0x5,
            DRIVES   = 0x11,
            APPDATA  = 0x1a
        }

        /// <summary>
        /// Unlike Windows' SHFILEINFO, this struct has no iIcon or dwAttributes field, so
        /// SYSICONINDEX fills nothing and cbFileInfo is not the Windows size.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public string szDisplayName;
            public string szTypeName;
        }

        public static readonly int cbFileInfo = Marshal.SizeOf(typeof(SHFILEINFO));
        public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");

        internal const string DesktopName = "::Desktop";
        internal const string ComputerName = "::MyComputer";
        internal const int S_OK = 0, S_FALSE = 1;
        internal const int E_FAIL = unchecked((int)0x80004005), E_NOINTERFACE = unchecked((int)0x80004002);
        const int MAX_PATH = 260, STRRET_INLINE = 1, FILE_ATTRIBUTE_DIRECTORY = 0x10;

        static readonly IntPtr s_smallIcon = new Bitmap(16, 16).GetHicon();
        static readonly IntPtr s_largeIcon = new Bitmap(32, 32).GetHicon();

        public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags)
        {
            // USEFILEATTRIBUTES: the name and dwFileAttributes are taken as given, the disk is not read.
            bool given = (uFlags & SHGFI.USEFILEATTRIBUTES) != 0;
            bool isFolder = given ? (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0 : IsFolder(pszPath);

            // OPENICON is ignored here, where Windows gives a folder's open icon.
            if ((uFlags & SHGFI.ICON) != 0)
                psfi.hIcon = (uFlags & SHGFI.SMALLICON) != 0 ? s_smallIcon : s_largeIcon;
            if ((uFlags & SHGFI.DISPLAYNAME) != 0)
                psfi.szDisplayName = DisplayName(pszPath);
            if ((uFlags & SHGFI.TYPENAME) != 0)
                psfi.szTypeName = TypeName(pszPath, isFolder);

            // Success is 1, never the system image list handle that Windows returns for
            // SYSICONINDEX.
            return (given || isFolder || File.Exists(pszPath)) ? (IntPtr)1 : IntPtr.Zero;
        }

        public static IntPtr SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags)
        {
            return SHGetFileInfo(Marshal.PtrToStringUni(pidl), dwFileAttributes, ref psfi, cbFileInfo, uFlags);
        }

        /// <summary>The blank icons are shared stock icons: there is nothing to free.</summary>
        public static bool DestroyIcon(IntPtr hIcon)
        {
            // Nothing is destroyed; any other handle gives false, where Windows destroys the icon
            // it is given.
            return hIcon == s_smallIcon || hIcon == s_largeIcon;
        }

        public static int SHGetDesktopFolder(out IntPtr ppshf)
        {
            ppshf = Marshal.GetIUnknownForObject(new ShellFolder(DesktopName));
            return S_OK;
        }

        public static int SHGetSpecialFolderLocation(IntPtr hwndOwner, CSIDL nFolder, ref IntPtr ppidl)
        {
            ppidl = Marshal.StringToCoTaskMemUni(SpecialName(nFolder));
            return S_OK;
        }

        public static bool SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath)
        {
            return SHGetPathFromName(Marshal.PtrToStringUni(pidl), pszPath);
        }

        public static int SHGetFolderPath(IntPtr hwndOwner, CSIDL nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath)
        {
            return SHGetPathFromName(SpecialName(nFolder), pszPath) ? S_OK : E_FAIL;
        }

        /// <summary>Copies the text GetDisplayNameOf wrote (at most cchBuf - 1 characters).</summary>
        public static int StrRetToBuf(IntPtr pstr, IntPtr pidl, StringBuilder pszBuf, int cchBuf)
        {
            // Only the inline form that WriteStrRet writes is read; Windows also reads
            // wide-string, ANSI and pidl-offset STRRETs and frees the wide string.
            if (Marshal.ReadInt32(pstr) != STRRET_INLINE)
                return E_FAIL;
            string text = Marshal.PtrToStringUni(pstr + 4);
            pszBuf.Length = 0;
            pszBuf.Append(text, 0, Math.Min(text.Length, cchBuf - 1));
            return S_OK;
        }

        /// <summary>Writes text into a STRRET the caller allocated (an int type, then MAX_PATH UTF-16 characters).</summary>
        internal static void WriteStrRet(IntPtr strRet, string text)
        {
            char[] chars = (text.Length < MAX_PATH ? text : text.Substring(0, MAX_PATH - 1)).ToCharArray();
            Marshal.WriteInt32(strRet, STRRET_INLINE);
            Marshal.Copy(chars, 0, strRet + 4, chars.Length);
            Marshal.WriteInt16(strRet + 4 + chars.Length * 2, 0);
        }

        /// <summary>The items of a folder: My Computer holds the drives, the desktop My Computer and the home folder's items.</summary>
        internal static List<string> Children(string name, SHCONTF flags)
        {
            List<string> items = new List<string>();
            bool folders = (flags & SHCONTF.FOLDERS) != 0;
            bool hidden = (flags & SHCONTF.INCLUDEHIDDEN) != 0;

            if (name == ComputerName)
            {
                if (folders)
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                        if (Directory.Exists(drive.Name))
                            items.Add(drive.Name);
                return items;
            }

            if (name == DesktopName && folders)
                items.Add(ComputerName);

            DirectoryInfo dir = new DirectoryInfo(PathOf(name));
            List<FileSystemInfo> entries = new List<FileSystemInfo>();
            if (folders)
                entries.AddRange(dir.GetDirectories());
            if ((flags & SHCONTF.NONFOLDERS) != 0)
                entries.AddRange(dir.GetFiles());
            foreach (FileSystemInfo entry in entries)
                if (hidden || (entry.Attributes & FileAttributes.Hidden) == 0)
                    items.Add(entry.FullName);
            return items;
        }

        internal static bool IsFolder(string name)
        {
            return name == DesktopName || name == ComputerName || Directory.Exists(name);
        }

        /// <summary>The file-system path of a name; null for My Computer, which has none.</summary>
        internal static string PathOf(string name)
        {
            if (name == DesktopName)
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return name == ComputerName ? null : name;
        }

        internal static string DisplayName(string name)
        {
            if (name == DesktopName)
                return "Desktop";
            if (name == ComputerName)
                return "My Computer";
            // A drive root such as "/" has no name of its own.
            return IsRoot(name) ? "Local Disk" : Path.GetFileName(name.TrimEnd('/', '\\'));
        }

        static string TypeName(string name, bool isFolder)
        {
            if (name == DesktopName || name == ComputerName)
                return "System Folder";
            if (isFolder)
                return IsRoot(name) ? "Local Disk" : "File Folder";
            string ext = Path.GetExtension(name);
            return ext == "" ? "File" : ext.Substring(1).ToUpper() + " File";
        }

        static bool IsRoot(string name)
        {
            return name != "" && Path.GetPathRoot(name) == name;
        }

        static string SpecialName(CSIDL csidl)
        {
            switch (csidl)
            {
                case CSIDL.DESKTOP:  return DesktopName;
                case CSIDL.DRIVES:   return ComputerName;
                case CSIDL.PERSONAL: return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Every CSIDL other than the three above gives the application-data folder, where
                // Windows gives that CSIDL's own folder.
                default:             return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        static bool SHGetPathFromName(string name, StringBuilder pszPath)
        {
            string path = PathOf(name);
            pszPath.Length = 0;
            if (path == null)
                return false;
            pszPath.Append(path);
            return true;
        }
    }
}
