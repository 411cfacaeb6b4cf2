/*
 * Turns files and folders dropped from outside the program into upload jobs. The caller sets
 * DropData and then calls GetFileList, which stores the queue table and target server. It then
 * builds one FtpCacheMeta per dropped path, holding the display name, target server path, folder
 * or file type and file size. FtpUploadList turns these into rows in the queue table, after which
 * the shared work-queue state is put into upload mode and the shared error list is cleared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using FTP_API;

namespace USER_API {
	/// <summary>
	/// 외부로 드래그앤드랍시 아이템 검색 및 큐테이블값 설정.
	/// </summary>
	internal class GetFileListExplolrerDragDrop {
		/// <summary>
		/// Must be set before GetFileList is called, because _SplitFolderFile reads the dropped
		/// file list from it.
		/// </summary>
		private IDataObject m_dropData = null;

		private DataTable m_ftpQueueTable = null;
		private string m_localPath = string.Empty;
		private string m_serverPath = string.Empty;
		private string m_serverName = string.Empty;
		private ArrayList m_uploadItems = new ArrayList();

		/// <summary>
		/// 드래그 이벤트 데이터 설정.
		/// </summary>
		public IDataObject DropData {
			set { m_dropData = value; }
		}

		/// <summary>
		/// 파일 리스트 Get
		/// </summary>
		public bool GetFileList(DataTable queueTable, string serverName, string serverPath) {
			m_ftpQueueTable = queueTable;

			m_serverName = serverName;
			m_serverPath = serverPath;

			_SplitFolderFile();

			_InsertItemsToQueueTable();

			// Always returns true; failures surface only as exceptions from the steps above.
			return true;
		}

		/// <summary>
		/// 드래그된 폴더와 파일정보.
		/// </summary>
		private void _SplitFolderFile() {
			// The FileDrop format gives the full local paths of the dropped items.
			string[] fileNames = (string[])m_dropData.GetData(DataFormats.FileDrop);

			if (fileNames.Length > 0) {
				// The local base folder is taken from the first dropped path only.
				_GetLocalFolder(fileNames[0]);

				foreach (string fileName in fileNames) {
					FtpCacheMeta fileItem = new FtpCacheMeta();
					fileItem.DisplayName = _GetDisplayName(fileName);
					fileItem.FtpFullPath = m_serverPath;
					// A path that is neither an existing folder nor an existing file keeps the
					// default meta type and is still added to the upload list.
					if (Directory.Exists(fileName)) {
						fileItem.FtpMetaType = MetaType.FTP_FOLDER;
					}
					else if (File.Exists(fileName)) {
						fileItem.FtpMetaType = MetaType.FTP_FILE;
						FileInfo info = new FileInfo(fileName);
						fileItem.Size = info.Length;
					}
					fileItem.FtpServer = m_serverName;

					m_uploadItems.Add(fileItem);
				}
			}
		}

		/// <summary>
		/// 큐테이블에 아이템 추가.
		/// </summary>
		private void _InsertItemsToQueueTable() {
			FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;

			FtpUploadList uploadList = new FtpUploadList();
			uploadList.ConnectedFTP = ftpSessionManager.MainFtpSession;
			uploadList.CurrentFtpPath = m_serverPath;
			uploadList.CurrentLocalPath = m_localPath;
			uploadList.WriteTable = m_ftpQueueTable;
			// Requires the main form to be open under the name frm_FTPMain, because the status
			// images come from its queue list view.
			uploadList.StatusImage = ((PrireMex.frm_FTPMain)Application.OpenForms["frm_FTPMain"]).GetQueueListView().ViewSettingsDetails.ImageList;
			uploadList.UpLoadList = m_uploadItems;
			uploadList.GetUpLoadList();

			//큐 모드 설정.
			FtpWorkQueueState workQueue = FtpWorkQueueState.Instance;
			workQueue.WorkTable = m_ftpQueueTable;
			// Upload mode and the table are set on the shared work-queue state after the rows are
			// written.
			workQueue.FtpWorkMode = WORKMODE.UPLOAD_MODE;

			FtpErrorWork errorWork = FtpErrorWork.Instance;
			// The shared error list is emptied, so errors from this upload are not mixed with
			// those of an earlier run.
			errorWork.InitError();
		}

		/// <summary>
		/// FTP 리스트 파일의 크기를 리스트 형태로.
		/// </summary>
		private string _GetFileSize(long fileSize) {
			// Size text, for example: 500 gives "500", and 1536 gives 1.5 KB, formatted as
			// "1.5KB".
			if (fileSize < 1024) {
				return fileSize.ToString();
			}
			else if (fileSize < 1024 * 1024) {
				return string.Format("{0:###.##}KB", fileSize / 1024f);
			}
			else if (fileSize < 1024 * 1024 * 1024) {
				return string.Format("{0:###.##}MB", fileSize / 1048576f);
			}
			return string.Format("{0:###.##}GB", fileSize / 1073741824f);
		}

		/// <summary>
		/// 드래그된 위치의 로컬 폴더값.
		/// </summary>
		private void _GetLocalFolder(string fileName) {
			// For example, C:\docs\a.txt gives C:\docs; for a drive root GetParent returns null
			// and the next line throws.
			DirectoryInfo parent = Directory.GetParent(fileName);
			m_localPath = parent.FullName;
		}

		private string _GetDisplayName(string fileName) {
			// Backslashes become slashes and the last segment is kept, so C:\docs\pics gives
			// "pics"; a trailing separator gives an empty name.
			string[] directorys = fileName.Replace("\\", "/").Split('/');
			return directorys[directorys.Length - 1];
		}
	}
}
