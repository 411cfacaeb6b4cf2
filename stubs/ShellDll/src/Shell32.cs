// Replacement for shell32's SHFileOperation (move, copy, delete), done on the file system; written from its caller in 005_USERAPI (LocalFileSystemManager).
using System;
using System.IO;

namespace ShellDll
{
    public static class Shell32
    {
        const int FO_MOVE = 1, FO_COPY = 2, FO_DELETE = 3;

        /// <summary>
        /// Moves, copies or deletes the first path of pFrom (a double-null-ended list) to the first of
        /// pTo; into pTo when that is a folder. Returns 0 on success. There is no recycle bin: a delete
        /// is final.
        /// </summary>
        public static int SHFileOperation(int wFunc, string pFrom, string pTo)
        {
            string from = pFrom.Split('\0')[0];
            string to = pTo == null ? null : pTo.Split('\0')[0];
            if (to != null && Directory.Exists(to))
                to = Path.Combine(to, from.Substring(from.LastIndexOfAny(new[] { '/', '\\' }) + 1));
            try
            {
                bool folder = Directory.Exists(from);
                if (wFunc == FO_DELETE && folder) Directory.Delete(from, true);
                else if (wFunc == FO_DELETE) File.Delete(from);
                else if (wFunc == FO_MOVE && folder) Directory.Move(from, to);
                else if (wFunc == FO_MOVE) File.Move(from, to);
                else if (wFunc == FO_COPY) Copy(from, to);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        static void Copy(string from, string to)
        {
            if (!Directory.Exists(from))
            {
                File.Copy(from, to, true);
                return;
            }
            Directory.CreateDirectory(to);
            foreach (string entry in Directory.GetFileSystemEntries(from))
                Copy(entry, Path.Combine(to, Path.GetFileName(entry)));
        }
    }
}
