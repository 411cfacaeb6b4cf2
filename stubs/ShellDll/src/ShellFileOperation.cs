// Stand-in for the Windows shell's SHFileOperation (shell32.dll: delete, copy, move), done on the file system; written
// from its caller in PrireMex (USER_API/LocalFileSystemManager.cs). The recycle bin is the user's freedesktop.org
// trash (~/.local/share/Trash: files/ and info/*.trashinfo), where desktop file managers find and restore items.
using System;
using System.IO;

namespace ShellDll
{
    public static class ShellFileOperation
    {
        const int FO_MOVE = 0x1, FO_COPY = 0x2, FO_DELETE = 0x3, FOF_ALLOWUNDO = 0x40;

        /// <summary>Does func on the first path of the null-ended list from (to the first of to); 0 on success.</summary>
        public static int SHFileOperation(int func, string from, string to, int flags)
        {
            try
            {
                string source = Local(from), target = Local(to);
                if (!File.Exists(source) && !Directory.Exists(source))
                    return 2;
                if (target != null && target.StartsWith(source.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    return 3; // a folder into itself
                if (func == FO_DELETE && (flags & FOF_ALLOWUNDO) != 0)
                    Trash(source);
                else if (func == FO_DELETE && Directory.Exists(source))
                    Directory.Delete(source, true);
                else if (func == FO_DELETE)
                    File.Delete(source);
                else if (func == FO_COPY)
                    Copy(source, target);
                else if (func == FO_MOVE)
                    Move(source, target);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        static string Local(string paths)
        {
            return paths == null ? null : paths.Split('\0')[0].Replace('\\', Path.DirectorySeparatorChar);
        }

        static void Copy(string source, string target)
        {
            if (!Directory.Exists(source))
            {
                File.Copy(source, target, true);
                return;
            }
            Directory.CreateDirectory(target);
            foreach (string entry in Directory.GetFileSystemEntries(source))
                Copy(entry, Path.Combine(target, Path.GetFileName(entry)));
        }

        static void Move(string source, string target)
        {
            if (!Directory.Exists(source))
                File.Move(source, target);
            else
            {
                try { Directory.Move(source, target); }
                catch (IOException) // another file system, or the folder there already: copy, then delete
                {
                    Copy(source, target);
                    Directory.Delete(source, true);
                }
            }
        }

        static void Trash(string source)
        {
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash");
            Directory.CreateDirectory(Path.Combine(trash, "files"));
            Directory.CreateDirectory(Path.Combine(trash, "info"));
            string name = Path.GetFileName(source);
            for (int n = 2; File.Exists(Path.Combine(trash, "info", name + ".trashinfo")); n++)
                name = Path.GetFileName(source) + "." + n;
            File.WriteAllText(Path.Combine(trash, "info", name + ".trashinfo"), "[Trash Info]\nPath="
                + Uri.EscapeUriString(Path.GetFullPath(source)) + "\nDeletionDate=" + DateTime.Now.ToString("s") + "\n");
            Move(source, Path.Combine(trash, "files", name));
        }
    }
}
