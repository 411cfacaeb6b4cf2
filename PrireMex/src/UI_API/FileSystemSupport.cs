using System.IO;

namespace UI_API
{
    /// <summary>
    /// 로컬 드라이브의 종류를 구한다.
    /// </summary>
    public static class FileSystemSupport
    {
        /// <summary>
        /// The drive type of a drive root such as "C:\" or "/"; A: and B: removable drives are floppies.
        /// </summary>
        public static DriveType GetDriveType(string path)
        {
            DriveInfo drive = new DriveInfo(path);
            if (drive.DriveType == System.IO.DriveType.Removable && (drive.Name.StartsWith("A:") || drive.Name.StartsWith("B:")))
                return DriveType.Floppy;
            return (DriveType)drive.DriveType;
        }
    }
}
