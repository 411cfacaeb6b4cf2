/*
 * Starts one queued FTP download described by a DataRow. The write-only setters supply the row,
 * the queue state and the connected Ftp, and they must be set before StartDownLoad or
 * ThumbNailStartDownLoad is called, since both read them directly. StartDownLoad reads the folders
 * and names from the row and checks that the local path stays inside its folder. It then decides
 * what to do with an existing local file, sets the transfer type and starts an asynchronous get.
 * IsSkipDownLoad tells the caller when StartDownLoad ended without starting a transfer: the file
 * was skipped, no overlap mode was chosen, or an error occurred.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;
using Infragistics.Win.UltraWinListView;
using UI_API;
using PrireMex;

namespace USER_API
{
    class FtpDownLoadWork
    {
        private DataRow m_downloadRow;
        /// <summary>
        /// Queue state that this class notifies when a transfer starts or a row is finished, and
        /// where apply-to-all overlap choices are recorded.
        /// </summary>
        private FtpWorkQueueState m_ftpQueue;
        private Ftp m_connectedFtp;
        /// <summary>
        /// Set to true by StartDownLoad on skip, on no-mode and on error. Nothing in this class
        /// sets it back to false.
        /// </summary>
        private bool m_IsSkipDownLoad = false;
        private string m_errorMsg = string.Empty;

        public DataRow DownLoadRow
        {
            set { m_downloadRow = value; }
        }

        public FtpWorkQueueState FtpDownloadQueue 
        {
            set { m_ftpQueue = value; }
        }

        public Ftp ConnectedFtp
        {
            set { m_connectedFtp = value; }
        }

        public bool IsSkipDownLoad
        {
            get { return m_IsSkipDownLoad; }
        }

        /// <summary>
        /// Returns true both when a transfer was started and when the file was deliberately not
        /// transferred. It returns false only when an exception was caught, after the row is marked
        /// complete and an error line is logged.
        /// </summary>
        public bool StartDownLoad()
        {
            // The main form is looked up by name. If it is not open, frmMain is null and the next
            // line throws before the try block, so the exception reaches the caller rather than
            // the catch below.
            frm_FTPMain frmMain = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];
            Infragistics.Win.UltraWinListView.UltraListView queueListView = frmMain.GetQueueListView();

            string localFolder = m_downloadRow[ QUEUEGRIDHEADER.LOCAL_DIR.ToString() ].ToString();
            string hostFolder = m_downloadRow[ QUEUEGRIDHEADER.HOST_DIR.ToString() ].ToString();
            string fileName = m_downloadRow[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();
            string existsWork = m_downloadRow[QUEUEGRIDHEADER.EXISTS_WORK.ToString()].ToString();

            string queueKey = m_downloadRow[QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();

            // Remote paths are joined with '/' and local paths with '\\'. For example, host folder
            // "/pub" and file "a.txt" give "/pub/a.txt".
            string hostFileName = hostFolder + "/" + fileName;
            string localFileName = localFolder + "\\" + fileName;

            try
            {
                // Rejects file names that resolve outside the local folder, such as one containing
                // "..\", before anything is written.
                if (!_IsInsideFolder(localFolder, localFileName))
                {
                    // The thrown IOException is handled by the catch below, so an escaping name is
                    // treated like any other failed download.
                    throw new IOException(localFileName);
                }

                // Restart is reset for every file so a resume chosen for an earlier file does not
                // carry over to this one.
                m_connectedFtp.Restart = false;

                //로컬 폴더가 없다면, 폴더를 생성 합니다.
                if (Directory.Exists(localFolder))
                {
                    // Only an existing local file needs an overlap decision. A new file goes
                    // straight to the transfer setup with Restart false.
                    if(File.Exists( localFolder + "\\" + fileName ))
                    {
                        EnvironmentConfig envConfig = EnvironmentConfig.Instance;
                        OVERLAPMODE overlapMode = OVERLAPMODE.NONE_MODE;
                        // An empty EXISTS_WORK means no apply-to-all choice is stored on the
                        // queue, so the configured mode or the dialog decides.
                        if( existsWork == "" )
                        {
                            overlapMode = envConfig.OverlapMode;
                            if( overlapMode == OVERLAPMODE.SHOW_DIALOG )
                            {
                                overlapMode = _SelectOverlapMode( localFolder + "\\" + fileName );
                            }
                        }
                        else
                        {
                            // The stored text is matched against enum names. RETRY_TRANSFER is
                            // treated like SUCCEED_MODE, and any unrecognized text falls back to
                            // overwrite.
                            if( existsWork == OVERLAPMODE.OVERWRITE_MODE.ToString())
                            {
                                overlapMode = OVERLAPMODE.OVERWRITE_MODE;
                            }
                            else if( existsWork == OVERLAPMODE.SKIP_MODE.ToString() )
                            {
                                overlapMode = OVERLAPMODE.SKIP_MODE;
                            }
                            else if( existsWork == OVERLAPMODE.SUCCEED_MODE.ToString() )
                            {
                                overlapMode = OVERLAPMODE.SUCCEED_MODE;
                            }
                            else if (existsWork == OVERLAPMODE.RETRY_TRANSFER.ToString())
                            {
                                overlapMode = OVERLAPMODE.SUCCEED_MODE;
                            }
                            else 
                            {
                                overlapMode = OVERLAPMODE.OVERWRITE_MODE;
                            }
                        }

                        // A skipped file is marked complete in the queue and the list so the queue
                        // moves on without a transfer.
                        if (overlapMode == OVERLAPMODE.SKIP_MODE)
                        {
                            m_ftpQueue.WorkCompleted(m_downloadRow);
                            UpdateTransferState.TransferComplete(queueListView, queueKey, "");

                            m_IsSkipDownLoad = true;
                            return true;
                        }
                        else if (overlapMode == OVERLAPMODE.SUCCEED_MODE)
                        {
                            // Restart set to true makes the following get a resumed transfer for
                            // the existing local file instead of a fresh one.
                            m_connectedFtp.Restart = true;
                        }
                        else if( overlapMode == OVERLAPMODE.NONE_MODE )
                        {
                            // NONE_MODE ends without a transfer and without marking the row
                            // complete. OVERWRITE_MODE matches none of these branches and falls
                            // through to the download with Restart still false.
                            m_IsSkipDownLoad = true;
                            return true;
                        }
                    }
                }
                else
                {
                    // The folder is created only in this branch, so the existing-file check above
                    // is skipped when the folder did not exist.
                    System.IO.Directory.CreateDirectory(localFolder);
                }

                // The file type must be set before BeginGet, since the transfer uses whatever type
                // the connection holds at that moment.
                _SetTransferType(localFileName);
                
                // The queue marks this key as the active transfer before the list view is updated
                // to show the transfer starting.
                m_ftpQueue.SetTransfer( queueKey );
                string hostName = m_downloadRow[QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString();
                UpdateTransferState.SetStartTransfer(queueListView, queueKey, TRANSFERMODE.FILE_DOWNLOAD, hostName);

                // BeginGet returns at once; completion is reported asynchronously, so a true
                // result only means the transfer was started.
                m_connectedFtp.BeginGet(hostFileName, localFileName, null);

                FTP_API.FTPTransferLog transferLog = FTP_API.FTPTransferLog.Instance;
                // The DOWNLOAD flag on the shared transfer log is set only after BeginGet has been
                // called without throwing.
                transferLog.DOWNLOAD = true;

                return true;
            }
            catch (Exception)
            {
                m_ftpQueue.WorkCompleted(m_downloadRow);

                UpdateTransferState.TransferComplete(queueListView, queueKey, "");

                m_IsSkipDownLoad = true;

                FTP_API.FTPTransferLog transferLog = FTP_API.FTPTransferLog.Instance;
                transferLog.InsertLog("[DOWNLOAD ERROR] " + hostFileName);

                return false;
            }
        }

        /// <summary>
        /// Any exception, such as a failure reading the configuration, leaves the connection in
        /// binary mode. A mode value matching no branch leaves FileType as it was. For example, in
        /// auto mode "report.txt" gives ".TXT", which is ASCII only if AsciiList contains ".TXT".
        /// </summary>
        private void _SetTransferType(string fileName)
        {
            try
            {
                EnvironmentConfig environmentConfg = EnvironmentConfig.Instance;
                if (environmentConfg.FtpTransMode == FTPTRANSFERMODE.FTP_ASCII_MODE)
                {
                    m_connectedFtp.FileType = FileType.Ascii;
                }
                else if (environmentConfg.FtpTransMode == FTPTRANSFERMODE.FTP_BINARY_MODE)
                {
                    m_connectedFtp.FileType = FileType.Binary;
                }
                else if (environmentConfg.FtpTransMode == FTPTRANSFERMODE.FTP_AUTO_MODE)
                {
                    // Extensions are compared upper-case, so AsciiList entries must be stored
                    // upper-case with the leading dot, as in ".TXT".
                    string ext = System.IO.Path.GetExtension(fileName).ToUpper();
                    if (environmentConfg.AsciiList.Contains(ext))
                    {
                        m_connectedFtp.FileType = FileType.Ascii;
                    }
                    else
                    {
                        m_connectedFtp.FileType = FileType.Binary;
                    }
                }
            }
            catch
            {
                m_connectedFtp.FileType = FileType.Binary;
            }
        }

        /// <summary>
        /// A lighter download path that always uses binary mode. It does not update the queue
        /// state, the list view or IsSkipDownLoad, and it returns false without logging when the
        /// path escapes the folder or an exception occurs.
        /// </summary>
        public bool ThumbNailStartDownLoad()
        {
            string localFolder = m_downloadRow[QUEUEGRIDHEADER.LOCAL_DIR.ToString()].ToString();
            string queueKey = m_downloadRow[QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString();
            string fileName = m_downloadRow[QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();

            string localFileName = localFolder + "\\" + fileName;

            try
            {
                if (!_IsInsideFolder(localFolder, localFileName))
                {
                    return false;
                }

                if (!Directory.Exists(localFolder))
                {
                    System.IO.Directory.CreateDirectory(localFolder);
                }

                m_connectedFtp.FileType = FileType.Binary;
                // Here the queue key itself is passed as the remote path, unlike StartDownLoad
                // which joins the host folder and file name.
                m_connectedFtp.BeginGet(queueKey, localFileName, null);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Both paths are normalized before comparing. For example, folder "C:\data" and file
        /// "C:\data\..\x.txt" resolve to "C:\data\" and "C:\x.txt", which fails the prefix test and
        /// returns false. GetFullPath throws on invalid path characters, and both callers handle
        /// that inside their try blocks.
        /// </summary>
        private static bool _IsInsideFolder(string folder, string filePath)
        {
            // The trailing separator stops a sibling such as "C:\data2\x" matching base "C:\data";
            // the length test rejects the folder itself.
            string baseFull = Path.GetFullPath(folder + "\\");
            string fileFull = Path.GetFullPath(filePath);
            return fileFull.Length > baseFull.Length
                && fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks the user how to treat an existing local file. OK returns the chosen mode, Cancel
        /// cancels the whole queue and returns NONE_MODE, and any other dialog result returns
        /// OVERWRITE_MODE.
        /// </summary>
        private OVERLAPMODE _SelectOverlapMode( string fileName )
        {
            SUB_FORM.frm_SelectOverlapMode selectOverlapform = new SUB_FORM.frm_SelectOverlapMode();
            selectOverlapform.SetFileName( fileName );
            DialogResult dRet = selectOverlapform.ShowDialog();

            if ( dRet == DialogResult.OK )
            {
                int selectMode = selectOverlapform.SelectedMode();
                // The option index maps to OVERLAPMODE by value: 0, 1 and 2 must match the enum's
                // numeric order.
                OVERLAPMODE selectedModeEnum = (OVERLAPMODE)Enum.ToObject(typeof(OVERLAPMODE), selectMode);
                if (selectOverlapform.IsApplyAll())
                {
                    // With apply-to-all ticked, the choice is recorded on the queue so later files
                    // need not ask again.
                    m_ftpQueue.SetExistsFileWork(selectedModeEnum);
                }
                return selectedModeEnum;
            }
            else if (dRet == DialogResult.Cancel)
            {
                m_ftpQueue.AllCancelQueue();
                return OVERLAPMODE.NONE_MODE;
            }
            else
            {
                return OVERLAPMODE.OVERWRITE_MODE;
            }
        }
    }
}
