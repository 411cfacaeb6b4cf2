/*
 * Checks whether a path about to be renamed is still named by a row of the transfer queue table.
 * The four public methods choose the directory column (local or host), the separator and
 * folder-or-file mode, then hand off to one private scan. The scan trims trailing separators and
 * walks the rows under the collection's lock. A folder matches a row whose directory is the same
 * or lies beneath it. A file matches the row's directory, separator and file name joined together.
 * Local paths compare without case and server paths compare exactly.
 */
using System;
using System.Data;

using UI_API;

namespace USER_API
{
    /// <summary>
    /// 이름 변경 전 검사 : 전송 큐에 걸린 파일이나 폴더(그 아래 항목 포함)는 이름을 바꾸지 않는다.
    /// </summary>
    internal class CertChangeName
    {
        public bool IsExistsQueueLocalFolder(DataTable queueTable, string localPath)
        {
            return _IsExistsQueue(queueTable, localPath, QUEUEGRIDHEADER.LOCAL_DIR, "\\", true);
        }

        public bool IsExistsQueueLocalFile(DataTable queueTable, string localFile)
        {
            return _IsExistsQueue(queueTable, localFile, QUEUEGRIDHEADER.LOCAL_DIR, "\\", false);
        }

        public bool IsExistsQueueServerFolder(DataTable queueTable, string serverPath)
        {
            return _IsExistsQueue(queueTable, serverPath, QUEUEGRIDHEADER.HOST_DIR, "/", true);
        }

        public bool IsExistsQueueServerFile(DataTable queueTable, string serverFile)
        {
            return _IsExistsQueue(queueTable, serverFile, QUEUEGRIDHEADER.HOST_DIR, "/", false);
        }

        /// <summary>
        /// 폴더 : 큐 항목의 폴더가 같거나 그 아래, 파일 : 폴더 + 파일명이 같음
        /// </summary>
        private bool _IsExistsQueue(DataTable queueTable, string path, QUEUEGRIDHEADER dirColumn, string separator, bool isFolder)
        {
            // Local paths are Windows paths, so they compare without case.
            StringComparison comparison = separator == "\\" ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Trailing separators are dropped on both sides, so "C:\Data\" and "C:\Data" compare
            // the same.
            path = path.TrimEnd(separator[0]);

            // Holding the rows' SyncRoot for the whole loop stops other code that locks the same
            // object from changing rows mid-scan.
            lock (queueTable.Rows.SyncRoot)
            {
                foreach (DataRow row in queueTable.Rows)
                {
                    string dir = row[dirColumn.ToString()].ToString().TrimEnd(separator[0]);
                    if (isFolder)
                    {
                        // Adding the separator to the prefix means folder "/pub" matches a row dir
                        // "/pub/img" but not "/public".
                        if (string.Equals(dir, path, comparison) || dir.StartsWith(path + separator, comparison))
                            return true;
                    }
                    else if (string.Equals(dir + separator + row[QUEUEGRIDHEADER.FILE_NAME.ToString()], path, comparison))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
