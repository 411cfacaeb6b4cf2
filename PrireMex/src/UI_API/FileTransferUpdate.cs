/*
 * Applies FTP progress events to rows of a shared transfer queue table. A caller sets QueueTable,
 * FtpSession and EventParameter, then calls UpdateState or UpdateProgressState. Each works out
 * from the event's session id whether the transfer carries files or thumbnails, finds the queue
 * row keyed by the event's file name, and rewrites its progress, status, state and speed columns
 * under a lock on the row collection. Rows already cancelled or complete are left alone;
 * UpdateState also logs successful completions, and both methods log any exception instead of
 * throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Resources;
using Dart.PowerTCP.Ftp;
using System.Windows.Forms;

namespace UI_API
{
	/// <summary>
	/// File Transfer시 상태를 갱신한다.
	/// </summary>
	internal class FileTransferUpdate
	{
		/// <summary>
		/// 전송 Queue
		/// </summary>
		private DataTable m_queueTable = null;

		/// <summary>
		/// 수신된 이벤트 변수
		/// </summary>
		private USER_API.FtpProgressEventParameter m_eventParameter = null;

		/// <summary>
		/// Ftp Session Manager
		/// </summary>
		private FTP_API.FTPSessionManager m_ftpSession = null;

		/// <summary>
		/// Resource Manager
		/// </summary>
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());
		//----------------------------------------------//
		// Properties
		//----------------------------------------------//
		/// <summary>
		/// Q Table정보를 설정한다.
		/// </summary>
		public DataTable QueueTable
		{
			get { return m_queueTable; }
			set { m_queueTable = value; }
		}

		/// <summary>
		/// USER_API.FtpProgressEventParameter
		/// </summary>
		public USER_API.FtpProgressEventParameter EventParameter
		{
			get { return m_eventParameter; }
			set { m_eventParameter = value; }
		}

		/// <summary>
		/// FtpSession Class
		/// </summary>
		public FTP_API.FTPSessionManager FtpSession
		{
			// Write-only; both update methods dereference it, so it must be set first, or the
			// resulting exception is caught and logged.
			set { m_ftpSession = value; }
		}
		//////////////////////////////////////////////////

		public void UpdateState()
		{
			try
			{
				string sessionId = m_eventParameter.FtpSessionId;
				string fileName  = m_eventParameter.EventArgs.FileName;
				FTP_API.FTPTRANSFERDISTINCTION transferDistinction = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
				// Thumbnail이 아닐경우에만 파일명으로 검색한다.
				DataRow  findRow = null;
				// The main session is recognised by comparing the event's session id with its
				// account; any other id is looked up in the session manager to learn whether it
				// carries files or thumbnails.
				if(sessionId == m_ftpSession.MainFtpSession.Account)
				{
					transferDistinction = m_ftpSession.MainFtpDistinction;
				}
				else
				{
					transferDistinction = m_ftpSession.GetFtpDistinction(sessionId);	
				}

				if(transferDistinction == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
				{
					// Thumbnail transfers have no queue row, so findRow stays null for them.
					// Rows.Find needs a primary key on the queue table; without one it throws and
					// the catch below logs it.
					findRow = m_queueTable.Rows.Find(fileName);
				}

				// 진행 상태.
				#region ==== FtpFileStatus.Progress ====
				if(m_eventParameter.EventArgs.Status == FtpFileStatus.Progress)
				{
					if(transferDistinction == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER && findRow != null)
					{
						// Locking the row collection's SyncRoot serialises this write with other
						// code locking the same object; the row here was found before the lock was
						// taken.
						lock(this.m_queueTable.Rows.SyncRoot)
						{
							string state = findRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString();
							// 취소 또는 완료된 작업은 무시
							if(state != TRANSFERSTATE.TRANSFER_CANCEL.ToString() && state != TRANSFERSTATE.TRANSFER_COMPLETE.ToString())
							{
								// Progress is derived from bytes transferred against total length,
								// the row moves to TRANSFER_START, and the status text comes from
								// the resource file.
								findRow[QUEUEGRIDHEADER.FILE_PROGRESS.ToString()] = USER_API.CommonFunc.GetPercentage(m_eventParameter.EventArgs.Position,m_eventParameter.EventArgs.Length);
								findRow[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_START");
								findRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_START.ToString();
								findRow[QUEUEGRIDHEADER.SEND_SPEED.ToString()]   = USER_API.CommonFunc.GetTransferRate(m_eventParameter.EventArgs.TransferRate);
							}
						}
					}
				}
				#endregion
				else if(m_eventParameter.EventArgs.Status == FtpFileStatus.Successful)
				{
					// A successful event only writes a log entry, worded for a file or a
					// thumbnail; the queue row is not changed.
					string completeMsg = string.Empty;
					if(transferDistinction == FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER)
						completeMsg = "File Get Completed{0}";
					else
						completeMsg = "ThumbNail Get Completed{0}";

					USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_INFO,typeof(FileTransferUpdate),string.Format(completeMsg,fileName));
				}
			}
			catch (Exception e)
			{
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR,typeof(FileTransferUpdate),e.Message);
			}
		}

		/// <summary>
		/// 전송 진행상황을 갱신한다.
		/// </summary>
		public void UpdateProgressState()
		{
			try
			{
				string sessionId = m_eventParameter.FtpSessionId;
				string fileName  = m_eventParameter.EventArgs.FileName;
				FTP_API.FTPTRANSFERDISTINCTION transferDistinction = FTP_API.FTPTRANSFERDISTINCTION.FILE_TRANSFER;
				// Thumbnail이 아닐경우에만 파일명으로 검색한다.
				DataRow  findRow = null;

				// Thumbnail일 경우 작업갱신을 하지 않는다.
				if(sessionId == m_ftpSession.MainFtpSession.Account)
				{
					transferDistinction = m_ftpSession.MainFtpDistinction;
				}
				else
				{
					transferDistinction = m_ftpSession.GetFtpDistinction(sessionId);	
				}

				// 파일전송일 경우에만 표시함.
				if(transferDistinction == FTP_API.FTPTRANSFERDISTINCTION.THUMBNAIL_TRANSFER)
				{
					return;
				}

				// 진행 상태.
				#region ==== FtpFileStatus.Progress ====
				if(m_eventParameter.EventArgs.Status != FtpFileStatus.Progress)
				{
					// Any other status, Successful included, returns without change, whereas
					// UpdateState logs it.
					return;
				}

				lock(this.m_queueTable.Rows.SyncRoot)
				{
					// Here the lookup runs inside the lock, so the find, the state checks and the
					// writes all see the same row state.
					findRow = m_queueTable.Rows.Find(fileName);
					if(findRow == null)
						return;

					string state = findRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString();
					// 전송이 취소된 작업은 무시
					if(state == TRANSFERSTATE.TRANSFER_CANCEL.ToString())
					{
						return;
					}
					// 전송이 완료된 작업은 무시
					if(state == TRANSFERSTATE.TRANSFER_COMPLETE.ToString())
					{
						return;
					}

					findRow[QUEUEGRIDHEADER.FILE_PROGRESS.ToString()] = USER_API.CommonFunc.GetPercentage(m_eventParameter.EventArgs.Position,m_eventParameter.EventArgs.Length);
					// The status is a fixed literal here, where UpdateState uses the
					// UI_TRANSFER_START resource string.
					findRow[QUEUEGRIDHEADER.FILE_STATUS.ToString()]   = "전송중";
					findRow[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_START.ToString();
					findRow[QUEUEGRIDHEADER.SEND_SPEED.ToString()]   = USER_API.CommonFunc.GetTransferRate(m_eventParameter.EventArgs.TransferRate);
				}
				#endregion
			}
			catch (Exception e)
			{
				// The method name prefixes the message so these errors can be told apart from
				// UpdateState's.
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR,typeof(FileTransferUpdate),"UpdateProgressState :" + e.Message);
			}
		}
	}
}
