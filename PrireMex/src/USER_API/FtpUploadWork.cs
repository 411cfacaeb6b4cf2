using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;
using FTP_API;
using UI_API;
using SUB_FORM;
using System.Data;
using Infragistics.Win.UltraWinListView;
using PrireMex;

namespace USER_API
{
    /// <summary>
    /// Starts one queued upload on an already connected Ftp; UpLoadRow, FtpUploadQueue and
    /// ConnectedFtp must all be set before StartUpLoad.
    /// </summary>
    class FtpUploadWork
    {
        DataRow m_uploadRow;
        FtpWorkQueueState m_ftpQueue;
        Ftp m_connectedFtp;

        bool m_IsSkipUpLoad = false;
        string m_errorMsg;

        #region 프로퍼티

        /// <summary>
        /// 전송할 파일 정보를 담은 DataRow 를 설정
        /// </summary>
        public DataRow UpLoadRow
        {
            set { m_uploadRow = value; }
        }

        /// <summary>
        /// 전송중인 FtpWorkQueueState 개체를 설정.
        /// </summary>
        public FtpWorkQueueState FtpUploadQueue
        {
            set { m_ftpQueue = value; }
        }

        /// <summary>
        /// FTP 서버에 접속된 Ftp 개체를 설정.
        /// </summary>
        public Ftp ConnectedFtp
        {
            set { m_connectedFtp = value; }
        }

        /// <summary>
        /// 업로드 작업을 skip 했는가?
        /// </summary>
        public bool IsSkipUpload
        {
            get { return m_IsSkipUpLoad; }
        }

        #endregion

        /// <summary>
        /// DataRow 에 명시된 파일을 전송한다.
        /// </summary>
        /// <returns>전송 일어남/발생하지 않음</returns>
        public bool StartUpLoad()
        {
            // Requires the main form to be open under the name "frm_FTPMain"; otherwise the cast
            // result is null and the next line throws outside the try block.
            frm_FTPMain form = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
            UltraListView wndListView = form.GetQueueListView();
            string localDir = m_uploadRow[QUEUEGRIDHEADER.LOCAL_DIR.ToString()].ToString();
            string hostDir = m_uploadRow[QUEUEGRIDHEADER.HOST_DIR.ToString()].ToString();
            string fileName = m_uploadRow[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();
            string existsWork = m_uploadRow[QUEUEGRIDHEADER.EXISTS_WORK.ToString()].ToString();
            string fileKey = m_uploadRow[QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();

            // Local paths are joined with a backslash and server paths with a slash, so LOCAL_DIR
            // and HOST_DIR must not end with a separator.
            string localUploadFile = localDir + "\\" + fileName;
            string serverUploadFile = hostDir + "/" + fileName;

            try
            {
                // Resume Flag Reset
                m_connectedFtp.Restart = false;

                // 서버에 업로드 대상 파일이 있는지 확인한다.
                CHECKFILERESULT checkResult = _ExistsFile(hostDir, fileName);

                // 전송 대상 경로에 파일이 이미 존재하면 overlap 처리.
                if (checkResult == CHECKFILERESULT.FILE_EXISTS)
                {
                    EnvironmentConfig env = EnvironmentConfig.Instance;
                    OVERLAPMODE mode = OVERLAPMODE.NONE_MODE;
                    // An empty EXISTS_WORK uses the global overlap setting and asks the user only
                    // when that setting is SHOW_DIALOG; otherwise the row's stored choice wins.
                    if (existsWork == "")
                    {
                        mode = env.OverlapMode;
                        if (mode == OVERLAPMODE.SHOW_DIALOG)
                        {
                            mode = _SelectOverlapMode(localDir + "\\" + fileName);
                        }
                    }
                    else
                    {
                        if (existsWork == OVERLAPMODE.OVERWRITE_MODE.ToString()) { mode = OVERLAPMODE.OVERWRITE_MODE; }
                        else if (existsWork == OVERLAPMODE.SKIP_MODE.ToString()) { mode = OVERLAPMODE.SKIP_MODE; }
                        else if (existsWork == OVERLAPMODE.SUCCEED_MODE.ToString()) { mode = OVERLAPMODE.SUCCEED_MODE; }
                        else if (existsWork == OVERLAPMODE.RETRY_TRANSFER.ToString())
                        {
                            // 재전송은 이어받기로 처리한다.
                            mode = OVERLAPMODE.SUCCEED_MODE;
                        }
                        else
                        {
                            // Any unrecognised EXISTS_WORK text falls back to overwriting.
                            mode = OVERLAPMODE.OVERWRITE_MODE;
                        }
                    }

                    if (mode == OVERLAPMODE.SKIP_MODE)
                    {
                        // A skipped file is marked complete in both the queue and the list view,
                        // and the true result with IsSkipUpload set tells the caller no transfer
                        // was started.
                        m_ftpQueue.WorkCompleted(m_uploadRow);
                        UpdateTransferState.TransferComplete(wndListView, fileKey, "");
                        m_IsSkipUpLoad = true;
                        return true;
                    }
                    else if (mode ==  OVERLAPMODE.SUCCEED_MODE)
                    {
                        m_connectedFtp.Restart = true;
                    }
                    else if (mode == OVERLAPMODE.NONE_MODE)
                    {
                        // NONE_MODE comes from a cancelled overlap dialog; it returns without
                        // starting a transfer, and the session asks for work again so the
                        // cancelled queue is cleared.
                        m_IsSkipUpLoad = true;
                        return true;
                    }
                }
                // 전송 대상 경로의 디렉토리가 존재 하지 않는 경우.
                else if (checkResult == CHECKFILERESULT.DIR_NOTEXISTS)
                {
                    // The directory is created only when the existence check reported
                    // DIR_NOTEXISTS; a failed MKD marks the row complete and goes to the catch
                    // below with the stored message.
                    if (_CreateDir(hostDir) == false)
                    {
                        m_ftpQueue.WorkCompleted(m_uploadRow);
                        m_IsSkipUpLoad = true;
                        throw new Exception(m_errorMsg);
                    }
                }

                // DataRow 가 가리키는 파일 확장자를 분석하여 ASCII 인지 BINARY 모드 인지 검사 하는 함수 호출
                _SetTransferType(localUploadFile);

                // The queue and the list view are updated before BeginPut, so the UI shows the
                // transfer as started even if BeginPut then throws.
                m_ftpQueue.SetTransfer(fileKey);

                // UI 상 파일 전송 시작 현황 보여줌
                string serverName = m_uploadRow[QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString();
                UpdateTransferState.SetStartTransfer(wndListView, fileKey, TRANSFERMODE.FILE_UPLOAD, serverName);

                // Upload 를 위한 Ftp Command Start
                m_connectedFtp.BeginPut(localUploadFile, serverUploadFile, null);

                FTPTransferLog ftpLog = FTPTransferLog.Instance;
                ftpLog.UPLOAD = true;
                return true;
            }
            catch (Exception ex)
            {
                m_errorMsg = ex.Message;

                // Every failure path marks the row complete and skipped so the queue moves on
                // instead of retrying this file.
                m_ftpQueue.WorkCompleted(m_uploadRow);
                UpdateTransferState.TransferComplete(wndListView, fileKey, "");
                m_IsSkipUpLoad = true;

                FTPTransferLog ftpLog = FTPTransferLog.Instance;
                ftpLog.InsertLog("[UPLOAD ERROR] " + fileName);
                return false;
            }
        }

        // FTP 전송 시작 Step , 서버 소켓 리셋
        private void _ClearPreWork(Ftp workFtp)
        {
            try
            {
                // Checks the Busy state of m_connectedFtp but aborts workFtp; both are the same
                // object at the only call site.
                if (m_connectedFtp.Busy == true)
                {
                    workFtp.Abort();
                    workFtp.AbortTransfer();
                }
            }
            catch { }
        }

        // 전송모드 설정 및 확장자 Config 옵션에 따라 동작한다.
        private void _SetTransferType(string fileName)
        {
            try
            {
                EnvironmentConfig env = EnvironmentConfig.Instance;
                if (env.FtpTransMode == FTPTRANSFERMODE.FTP_ASCII_MODE)
                {
                    m_connectedFtp.FileType = FileType.Ascii;
                }
                else if (env.FtpTransMode == FTPTRANSFERMODE.FTP_BINARY_MODE)
                {
                    m_connectedFtp.FileType = FileType.Image;
                }
                else if (env.FtpTransMode == FTPTRANSFERMODE.FTP_AUTO_MODE)
                {
                    // AsciiList entries must be upper case with the leading dot (e.g. ".TXT") to
                    // match; a file with no extension gives "" here.
                    string extension = Path.GetExtension(fileName).ToUpper();
                    if (env.AsciiList.Contains(extension) == true)
                    {
                        m_connectedFtp.FileType = FileType.Ascii;
                    }
                    else
                    {
                        m_connectedFtp.FileType = FileType.Image;
                    }
                }
            }
            catch
            {
                // Any error while reading the settings falls back to binary transfer.
                m_connectedFtp.FileType = FileType.Image;
            }
        }

        // 해당 파일이 현재 작업중인 FTP 에 서버에 존재하는지 확인하는 메서드
        private CHECKFILERESULT _ExistsFile(string serverPath, string uploadFileName)
        {
            CHECKFILERESULT result = CHECKFILERESULT.FILE_NOTEXISTS;
            string dirPath = serverPath;
            try
            {
                _ClearPreWork(m_connectedFtp);

                // Avoids a double slash at the root: "/" plus "a.txt" gives "/a.txt", and "/pub"
                // plus "a.txt" gives "/pub/a.txt".
                serverPath = serverPath == "/" ? serverPath + uploadFileName : serverPath + "/" + uploadFileName;

                // 서버에서 해당 파일 리스팅을 시도.
                Listing listing = m_connectedFtp.List(serverPath, false);

                // 리스팅 정보가 있으면 파일이 존재.
                if (listing != null && listing.Count > 0)
                {
                    result = CHECKFILERESULT.FILE_EXISTS;
                }
                else if (_ExistsDir(dirPath) == false)
                {
                    // No such file: a folder the server cannot enter is made before the upload.
                    result = CHECKFILERESULT.DIR_NOTEXISTS;
                }

                return result;
            }
            catch (Exception ex)
            {
                m_errorMsg = ex.Message;
                // A failed listing is reported as FILE_NOTEXISTS when the server can enter the
                // folder, so the upload goes ahead without asking about overlap; else the folder is made.
                if (_ExistsDir(dirPath) == false)
                {
                    result = CHECKFILERESULT.DIR_NOTEXISTS;
                }
                return result;
            }
        }

        // 서버에 해당 디렉토리가 존재하는지 확인하는 메서드
        private bool _ExistsDir(string hostDir)
        {
            try
            {
                m_connectedFtp.Invoke(FtpCommand.Cwd, hostDir);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 업로드 대상 디렉토리가 존재하지 않을시 생성하는 메서드
        private bool _CreateDir(string hostDir)
        {
            try
            {
                // 디렉터리 생성
                Invoke invoke = m_connectedFtp.Invoke(FtpCommand.Mkd, hostDir);

                int response = invoke.Response.Code;
                // 명령이 성공 했을때
                if (response == 257)
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                m_errorMsg = ex.Message;
                return false;
            }
        }

        // 덮어쓰기 방식 선택 다이얼로그 출력
        private OVERLAPMODE _SelectOverlapMode(string fileName)
        {
            frm_SelectOverlapMode form = new frm_SelectOverlapMode();
            form.SetFileName(fileName);
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                int mode = form.SelectedMode();
                // SelectedMode's integer must match the OVERLAPMODE enum values.
                OVERLAPMODE selectMode = (OVERLAPMODE)mode;
                if (form.IsApplyAll() == true)
                {
                    // "Apply to all" saves the choice on the queue so that later files do not
                    // prompt again.
                    m_ftpQueue.SetExistsFileWork(selectMode);
                }
                return selectMode;
            }
            else if (result == DialogResult.Cancel)
            {

                // Cancel stops the whole queue, not just this file.
                m_ftpQueue.AllCancelQueue();
                return OVERLAPMODE.NONE_MODE;
            }
            else
            {
                // Any other dialog result clears the static queue-wide mode and overwrites this
                // file.
                FtpWorkQueueState.TRANSFER_MODE = OVERLAPMODE.NONE_MODE;
                return OVERLAPMODE.OVERWRITE_MODE;
            }
        }
    }

}
