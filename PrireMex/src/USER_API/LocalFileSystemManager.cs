/*
 * Deletes, copies and moves local paths by filling an SHFILEOPSTRUCT and passing its function
 * code, source, target and flags to ShellDll.ShellFileOperation.SHFileOperation. The RemoveFolder
 * overloads walk the selected items of an Infragistics or WinForms list view, skip the UP_ITEM
 * entry, and delete localPath\text. DeleteLocalFileSystem picks recycle-bin or permanent deletion,
 * either from EnvironmentConfig or from an explicit mode. Exceptions are caught, logged through
 * AppEventLog and turned into false by RemoveFolder and each delete, copy and move helper.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinListView;
using UI_API;

namespace USER_API
{
    /// <summary>
    /// Local 파일 처리
    /// </summary>
    class LocalFileSystemManager
    {
        #region SHFileOperation Type
        // 이동
        const int FO_MOVE   = 0x0001;
        // 복사
        const int FO_COPY   = 0x0002;
        // 삭제
        const int FO_DELETE = 0x0003;
        // 이름 변경
        const int FO_RENAME = 0x0004;

        // Undo와 같은 기능. Windows의 파일 복사 유틸리티 참조
        const int FOF_ALLOWUNDO         = 0x0040;
        // 모든 확인 대화상자에 '예'로 응답
        const int FOF_NOCONFIRMATION    = 0x0010;
        // 진행 대화 상자 표시 하지 않음
        const int FOF_SILENT            = 0x0004;
        // 파일의 복사/이동/삭제시, 해당 파일명을 숨긴채, 단순히 프로그레스 바만 표시 된다.
        const int FOF_SIMPLEPROGRESS    = 0x0100;
        #endregion

        /// <summary>
        /// shell32 file operation (here the ShellDll stand-in on the file system); a return value of 0 means no error.
        /// </summary>
        private static int SHFileOperation(ref SHFILEOPSTRUCT FileOp)
        {
            // Forwards only the function code, source, target and flags, and returns the call's
            // result unchanged.
            return ShellDll.ShellFileOperation.SHFileOperation(FileOp.wFunc, FileOp.pFrom, FileOp.pTo, FileOp.fFlags);
        }

        /// <summary>
        /// ListView에서 선택된 항목을 삭제한다
        /// </summary>
        public bool RemoveFolder(UltraListView sender, string localPath)
        {
            // Returns true unless an exception is thrown, because DeleteLocalFileSystem's result
            // is not checked. An exception stops the loop, and items deleted before it stay
            // deleted.
            try
            {
                string strCurrentContent = string.Empty;
                foreach(UltraListViewItem item in sender.Items)
                {
                    if(item.IsSelected == true)
                    {
                        // The item type is read from the Tag of the type column, addressed by the
                        // column's key name; the parent-entry item is never deleted.
                        ListViewConst.ListViewItemType listViewType = (ListViewConst.ListViewItemType)item.SubItems[ListViewConst.LocalListViewHeader.COL_TYPE.ToString()].Tag;
                        if(listViewType != ListViewConst.ListViewItemType.UP_ITEM)
                        {
                            strCurrentContent = localPath + @"\" + item.Text;
                            DeleteLocalFileSystem(strCurrentContent);
                        }
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ListView에서 선택된 항목을 삭제한다
        /// </summary>
        public bool RemoveFolder(System.Windows.Forms.ListView sender, string localPath)
        {
            try
            {
                string strCurrentContent = string.Empty;
                // The WinForms overload uses the enum's numeric value as the subitem index, so the
                // type column must be at that position.
                int iTypeIndex = (int)ListViewConst.LocalListViewHeader.COL_TYPE;
                foreach (System.Windows.Forms.ListViewItem item in sender.Items)
                {
                    if (item.Selected == true)
                    {
                        ListViewConst.ListViewItemType listViewType = (ListViewConst.ListViewItemType)item.SubItems[iTypeIndex].Tag;
                        if (listViewType != ListViewConst.ListViewItemType.UP_ITEM)
                        {
                            strCurrentContent = localPath + @"\" + item.Text;
                            DeleteLocalFileSystem(strCurrentContent);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Local File Delete
        /// </summary>
        /// <param name="filePath">삭제할 로컬 파일의 경로</param>
        public bool DeleteLocalFileSystem(string filePath)
        {
            EnvironmentConfig env = EnvironmentConfig.Instance;
            // The user setting decides the mode: false deletes permanently, true sends the path to
            // the recycle bin.
            if (env.FileDeleteSendRecycleBin == false)
            {
                return _Remove_NotSend_RecycleBin(filePath);
            }
            else
            {
                return _Remove_Send_RecycleBin(filePath);
            }
        }

        /// <summary>
        /// Local File Delete
        /// </summary>
        /// <param name="filePath">삭제할 로컬 파일의 경로</param>
        /// <param name="delMode">DELETE_SEND_RECYLEBIN, DELETE_NOTSEND_RECYLEBIN</param>
        public bool DeleteLocalFileSystem(string filePath, FILEDELETEMODE delMode)
        {
            // Any mode other than DELETE_SEND_RECYLEBIN deletes permanently.
            if (delMode != FILEDELETEMODE.DELETE_SEND_RECYLEBIN)
            {
                return _Remove_NotSend_RecycleBin(filePath);
            }
            else
            {
                return _Remove_Send_RecycleBin(filePath);
            }
        }

        private bool _Remove_Send_RecycleBin(string filePath)
        {
            try
            {
                SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
                fileop.wFunc = FO_DELETE;

                // FOF_ALLOWUNDO : Send Recycle Bin               
                fileop.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION;           // 삭제하려는 대상은 pFrom에
                // The shell path list is null-separated and ends with an extra null, so one
                // terminator closes the path and the second closes the list.
                fileop.pFrom = filePath + '\0' + '\0';                                      // 삭제
                // The shell result is not checked here, so true means only that no exception was
                // thrown.
                SHFileOperation(ref fileop);
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }

        private bool _Remove_NotSend_RecycleBin(string filePath)
        {
            try
            {
                SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
                fileop.wFunc = FO_DELETE;
                // Without FOF_ALLOWUNDO the delete does not go to the recycle bin.
                fileop.fFlags = FOF_NOCONFIRMATION;          // 삭제하려는 대상은 pFrom에
                fileop.pFrom = filePath + '\0' + '\0';       // 삭제
                SHFileOperation(ref fileop);
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Local에 파일 복사
        /// </summary>
        /// <param name="source">복사될 Local File 경로</param>
        /// <param name="target">복사할 경로</param>
        /// <returns>확인</returns>
        public bool FileCopy(string source, string target)
        {
            try
            {
                SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
                fileop.wFunc = FO_COPY;
                fileop.fFlags = FOF_ALLOWUNDO;
                fileop.pFrom = source + '\0' + '\0';

                fileop.pTo = target + '\0' + '\0';
                fileop.lpszProgressTitle = "SSS";

                // A nonzero result or an abort flag makes the copy report false; only a zero
                // result with no abort gives true.
                int result = SHFileOperation(ref fileop);

                if (result != 0)
                    return false;
                if (fileop.fAnyOperationsAborted == true)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Local에서 파일 이동
        /// </summary>
        /// <param name="source">이동될 Local File 경로</param>
        /// <param name="target">이동할 경로</param>
        /// <returns>확인</returns>
        public bool FileMove(string source, string target)
        {
            try
            {
                SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
                fileop.wFunc = FO_MOVE;
                // The move suppresses confirmations, unlike FileCopy, which sets only
                // FOF_ALLOWUNDO.
                fileop.fFlags = FOF_NOCONFIRMATION;
                fileop.pFrom = source + '\0' + '\0';

                fileop.pTo = target + '\0' + '\0';
                int result = SHFileOperation(ref fileop);

                if (result != 0)
                    return false;
                if (fileop.fAnyOperationsAborted == true)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalFileSystemManager), ex.Message);
                return false;
            }
        }
    }
}
