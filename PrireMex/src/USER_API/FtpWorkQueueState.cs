/*
 * Keeps one shared object that tracks FTP transfer jobs as rows of two DataTables, a main work
 * queue and a thumbnail queue, both supplied by the caller through write-only setters. A session
 * claims a free row with SetWorkSession, SetThumbNailWorkSession or GetWorkRow by writing its
 * session id into SERVER_NAME. The completion, error and cancel helpers later rewrite FILE_STATUS
 * and TRANSFER_STATE and clear SERVER_NAME, which releases the row. A row counts as free only
 * while SERVER_NAME is empty and TRANSFER_STATE is TRANSFER_WAIT. Most lookups use Rows.Find,
 * which throws unless the table has a primary key, and most methods catch exceptions and log them
 * instead of rethrowing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Text;

namespace USER_API
{
	class FtpWorkQueueState
	{
		/// <summary>
		/// Supplies the localized status text that GetWorkRow writes when it claims a row.
		/// </summary>
		private ResourceManager	m_Resource			= new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		/// <summary>
		/// Backing field for Instance; stays null until Instance is first read.
		/// </summary>
		private static FtpWorkQueueState		m_instance;

		/// <summary>
		/// Holds whatever mode a caller assigns; it starts at NONE_NODE and nothing in this class
		/// reads it.
		/// </summary>
		private WORKMODE				m_workMode			= WORKMODE.NONE_NODE;

		/// <summary>
		/// Main queue. It must be assigned through WorkTable before the queue methods are used, or
		/// they fail with a null reference, which is usually caught and logged.
		/// </summary>
		private DataTable							m_workTable;
		/// <summary>
		/// Thumbnail queue, assigned through ThumbNailTable and read only by the ThumbNail methods.
		/// </summary>
		private DataTable							m_thumbNailTable;

		private string								m_workid;

		public static OVERLAPMODE TRANSFER_MODE = OVERLAPMODE.NONE_MODE;

		public WORKMODE	FtpWorkMode
		{
			get
			{
				return m_workMode;
			}
			set
			{
				m_workMode = value;
			}
		}
		
		public DataTable WorkTable
		{
			set
			{
				m_workTable = value;
			}
		}

		public DataTable ThumbNailTable
		{
			set
			{
				m_thumbNailTable = value;
			}
		}

		public string WorkId
		{
			get
			{
				return m_workid;
			}
			set
			{
				m_workid = value;
			}
		}

		/// <summary>
		/// Creates the object on first access and returns that same object on every later access.
		/// </summary>
		public static FtpWorkQueueState Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new FtpWorkQueueState();
				}

				return m_instance;
			}
		}

		public FtpWorkQueueState()
		{
		}		

		/// <summary>
		/// Looks the row up by primary key and marks it complete without checking its owner or its
		/// current state. An unknown key returns silently.
		/// </summary>
		public void	WorkCompleted(string keyValue)
		{
			try
			{
				DataRow dRow = m_workTable.Rows.Find(keyValue);

				if(dRow == null)
				{
					return;
				}

				_SetCompleteRow(dRow);
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		public void TransferCancel(string keyValue)
		{
			try
			{
				DataRow dRow = m_workTable.Rows.Find(keyValue);

				if (dRow != null)
				{
					_SetCancelRow(dRow);
				}
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}
		
		/// <summary>
		/// Completes the row only when it exists, is owned by ftpSessionId, and is neither complete
		/// nor cancelled, and it logs the reason for each skip. _SetCompleteRow clears SERVER_NAME,
		/// so a repeated call for a completed row is caught by the session check. For example,
		/// SERVER_NAME is "" and the caller passes "S1", so the call logs a skip.
		/// </summary>
		public void WorkCompleted(string keyValue, string ftpSessionId)
		{
			try
			{
				DataRow dRow = m_workTable.Rows.Find(keyValue);

				if(dRow == null)
				{
					AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FtpWorkQueueState), ftpSessionId + "-" + keyValue + ":완료처리작업 해당ROW가 없어 SKIP");
					return;
				}

				if(dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() != ftpSessionId)
				{
					AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FtpWorkQueueState), ftpSessionId + "-" + keyValue + ":SESSIONID 가 달라 SKIP");
					return;
				}

				if(dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString() == UI_API.TRANSFERSTATE.TRANSFER_COMPLETE.ToString())
				{
					AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FtpWorkQueueState), ftpSessionId + "-" + keyValue + ":이미 전송이 완료된 파일 입니다");
					return;
				}

				if(dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString() == UI_API.TRANSFERSTATE.TRANSFER_CANCEL.ToString())
				{
					AppEventLog.WriteLog(LOGMSG_TYPE.MSG_INFO, typeof(FtpWorkQueueState), ftpSessionId + "-" + keyValue + ":전송이 취소된 파일 입니다");
					return;
				}

				_SetCompleteRow(dRow);
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Marks the given row complete without checking which table it belongs to. The only guard
		/// is that the work table exists and is not empty.
		/// </summary>
		public void	WorkCompleted(DataRow completedRow)
		{
			try
			{
				if(m_workTable == null)
				{
					return;
				}

				if(m_workTable.Rows.Count == 0)
				{
					return;
				}

				_SetCompleteRow(completedRow);
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);		
			}
		}

		/// <summary>
		/// Moves a row into the in-progress state under the rows' SyncRoot lock. Every exception,
		/// including an unset table, is swallowed without logging.
		/// </summary>
		public void SetTransfer(string filekey)
		{
			try
			{
				lock(m_workTable.Rows.SyncRoot)
				{
					DataRow dRow = m_workTable.Rows.Find(filekey);

					if(dRow == null)
					{
						return;
					}
					dRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송중";
					dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_START.ToString();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Records the file key in FTPCompletedList before it updates the row, so an exception from
		/// that insert leaves the row unchanged. Clearing SERVER_NAME releases the session's claim
		/// on the row.
		/// </summary>
		private void	_SetCompleteRow(DataRow completedRow)
		{
			try
			{
				if (completedRow == null)
				{
					return;
				}

				FTP_API.FTPCompletedList fcObj = FTP_API.FTPCompletedList.Instance;
				fcObj.InsertComplete(completedRow[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString());

				if (completedRow == null) return;

				lock (m_workTable.Rows.SyncRoot)
				{
					completedRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송완료";
					completedRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_COMPLETE.ToString();
					completedRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), "_SetCompleteRow:"+e.Message);
			}
		}

		/// <summary>
		/// Writes the error state and releases the row. The SyncRoot lock is taken only when
		/// USE_DBLOCK is set.
		/// </summary>
		private void _SetErrorRow(DataRow errorRow)
		{
			try
			{
				if (FtpAppSetting.USE_DBLOCK)
				{
					lock (m_workTable.Rows.SyncRoot)
					{
						errorRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송오류";
						errorRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_ERROR.ToString();
						errorRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
					}
				}
				else
				{
					errorRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송오류";
					errorRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_ERROR.ToString();
					errorRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), "_SetErrorRow:"+e.Message);
			}
		}

		/// <summary>
		/// Same as _SetErrorRow but writes the cancelled state. A row cancelled this way is not
		/// workable again, because its TRANSFER_STATE is no longer TRANSFER_WAIT.
		/// </summary>
		private void _SetCancelRow(DataRow errorRow)
		{
			try
			{
				if (FtpAppSetting.USE_DBLOCK)
				{
					lock (m_workTable.Rows.SyncRoot)
					{
						errorRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송취소";
						errorRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_CANCEL.ToString();
						errorRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
					}
				}
				else
				{
					errorRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송취소";
					errorRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_CANCEL.ToString();
					errorRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
				}
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), "_SetCancelRow:" + e.Message);
			}
		}

		/// <summary>
		/// Marks only the first row that matches both the session id and the file key, then stops
		/// scanning.
		/// </summary>
		public void	FileTransferWorkErrorEnd(string sessionId, string fileKey)
		{
			try
			{
				if(m_workTable.Rows.Count == 0)
				{
					return;
				}

				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() == sessionId && dRow[UI_API.QUEUEGRIDHEADER.FILE_KEY.ToString()].ToString() == fileKey)
					{
						_SetErrorRow(dRow);
						break;
					}
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Returns the first row currently owned by sessionId, or null if there is none. Rows
		/// released by completion, error or cancel never match, because their SERVER_NAME is empty.
		/// </summary>
		public DataRow GetFileTransferData(string sessionId)
		{
			try
			{
				DataRow rtnFileRow = null;

				if(m_workTable.Rows.Count == 0)
				{
					return rtnFileRow;
				}

				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() == sessionId)
					{
						string sSrcDir = dRow[UI_API.QUEUEGRIDHEADER.HOST_DIR.ToString()].ToString();
						string sSrcFile = dRow[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();
                        rtnFileRow = dRow;
						break;
					}
				}

				return rtnFileRow;
			}
			catch(Exception e)
			{	
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
				return null;
			}
		}

		/// <summary>
		/// Thumbnail counterpart of GetFileTransferData, with the same first-match rule.
		/// </summary>
		public DataRow GetThumbNailFileTransferData(string sessionId)
		{
			try
			{
				DataRow rtnFileRow = null;

				if (m_thumbNailTable.Rows.Count == 0)
				{
					return rtnFileRow;
				}

				foreach (DataRow dRow in m_thumbNailTable.Rows)
				{
					if (dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() == sessionId)
					{
						string sSrcDir = dRow[UI_API.QUEUEGRIDHEADER.HOST_DIR.ToString()].ToString();
						string sSrcFile = dRow[UI_API.QUEUEGRIDHEADER.FILE_NAME.ToString()].ToString();
						rtnFileRow = dRow;
						break;
					}
				}

				return rtnFileRow;
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
				return null;
			}
		}

		/// <summary>
		/// Has no try block, so an unset thumbnail table or a bad column raises the exception to
		/// the caller. Only the first row owned by the session is marked as an error.
		/// </summary>
		public void ThumbNailTransferWorkErrorEnd(string sessionId)
		{
			if (m_thumbNailTable.Rows.Count == 0)
			{
				return;
			}

			foreach (DataRow dRow in m_thumbNailTable.Rows)
			{
				if (dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() == sessionId)
				{
					_SetErrorRow(dRow);
					break;
				}
			}
		}

		/// <summary>
		/// Checks that the thumbnail table is not empty before Find, then completes the row
		/// regardless of its owner.
		/// </summary>
		public void ThumbNailWorkCompleted(string keyValue)
		{
			try
			{
				if (m_thumbNailTable.Rows.Count == 0)
				{
					return;
				}

				DataRow dRow = m_thumbNailTable.Rows.Find(keyValue);

				if (dRow == null)
				{
					return;
				}

				_SetCompleteRow(dRow);
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Checks only that the session owns the row. It does not test whether the row is already
		/// complete or cancelled, unlike the work-queue overload.
		/// </summary>
		public void ThumbNailWorkCompleted(string keyValue, string ftpSessionId)
		{
			try
			{
				DataRow dRow = m_thumbNailTable.Rows.Find(keyValue);

				if (dRow == null)
				{
					return;
				}

				if (dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() != ftpSessionId)
				{
					return;
				}
				
				_SetCompleteRow(dRow);
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Marks every row cancelled and releases it, whatever its current state, including rows
		/// already complete. It walks the rows by index and changes only column values, so the row
		/// count stays the same during the loop.
		/// </summary>
		public void	AllCancelQueue()
		{
			try
			{
				if(FtpAppSetting.USE_DBLOCK)
				{
					lock(m_workTable.Rows.SyncRoot)
					{
						for(int i = 0; i < m_workTable.Rows.Count; i++)
						{
							DataRow dRow = m_workTable.Rows[i];

							if(dRow != null)
							{
								dRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송취소";
								dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_CANCEL.ToString();
								dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
							}
						}
					}
				}
				else
				{
					for(int i = 0; i < m_workTable.Rows.Count; i++)
					{
						DataRow dRow = m_workTable.Rows[i];

						if(dRow != null)
						{
							dRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = "전송취소";
							dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_CANCEL.ToString();
							dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
						}
					}
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Removes all thumbnail rows outright rather than marking them cancelled, so later Finds
		/// on those keys return null.
		/// </summary>
		public void	ThumbNailCancelQueue()
		{
			if (FtpAppSetting.USE_DBLOCK)
			{
				lock (m_workTable)
				{
					m_thumbNailTable.Rows.Clear();
				}
			}
			else
			{
				m_thumbNailTable.Rows.Clear();
			}
		}

		/// <summary>
		/// Claims the first workable row for ftpSessionId and fills in its owner, status text,
		/// start state and icon. The icon is Images[1] for FILE_DOWNLOAD and Images[2] for anything
		/// else, so sender needs at least three images. The method has no try block, so exceptions
		/// reach the caller. It returns null when no row is free.
		/// </summary>
		public DataRow GetWorkRow(string ftpSessionId, ImageList sender)
		{
			if(m_workTable == null)
			{
				return null;
			}

			if(m_workTable.Rows.Count == 0)
			{
				return null;
			}
			
			if(FtpAppSetting.USE_DBLOCK)
			{
				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(_isWorkableRow(dRow))
					{
						// In this branch the lock is taken on the row object itself while its
						// columns are written.
						lock(dRow)
						{
							dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = ftpSessionId;
							dRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_START");
							dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_START.ToString();
							if(dRow[UI_API.QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString() == UI_API.TRANSFERMODE.FILE_DOWNLOAD.ToString())
							{
								dRow[UI_API.QUEUEGRIDHEADER.WORK_STATUS.ToString()] = sender.Images[1];
							}
							else
							{
								dRow[UI_API.QUEUEGRIDHEADER.WORK_STATUS.ToString()] = sender.Images[2];
							}
							return dRow;
						}
					}
				}
			}
			else
			{
				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(_isWorkableRow(dRow))
					{
						dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = ftpSessionId;
						dRow[UI_API.QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString("UI_TRANSFER_START");
						dRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = UI_API.TRANSFERSTATE.TRANSFER_START;
						if(dRow[UI_API.QUEUEGRIDHEADER.FILE_WORK.ToString()].ToString() == UI_API.TRANSFERMODE.FILE_DOWNLOAD.ToString())
						{
							dRow[UI_API.QUEUEGRIDHEADER.WORK_STATUS.ToString()] = sender.Images[1];
						}
						else
						{
							dRow[UI_API.QUEUEGRIDHEADER.WORK_STATUS.ToString()] = sender.Images[2];
						}
						return dRow;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Claims a row by setting only SERVER_NAME and leaves TRANSFER_STATE at wait. SetTransfer
		/// is the method here that later moves the row to started.
		/// </summary>
		public DataRow SetWorkSession(string ftpSessionId)
		{
			try
			{
				if(m_workTable == null)
				{
					return null;
				}

				if(m_workTable.Rows.Count == 0)
				{
					return null;
				}

				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(_isWorkableRow(dRow))
					{
						// Tests the row again after taking the lock, because another session may
						// have claimed it between the unlocked check and the lock. Without this
						// second check, both sessions could write their id to the same row.
						lock(m_workTable.Rows.SyncRoot)
						{
							if(_isWorkableRow(dRow))
							{
								dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = ftpSessionId;
								return dRow;
							}
						}
					}
				}

				return null;
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), "SetWorkSession:"+e.Message);
				return null;
			}
		}

		/// <summary>
		/// Holds the SyncRoot lock for the whole scan, so concurrent callers cannot claim the same
		/// thumbnail row.
		/// </summary>
		public DataRow SetThumbNailWorkSession(string ftpSessionId)
		{
			try
			{
				if (m_thumbNailTable == null)
				{
					return null;
				}

				if (m_thumbNailTable.Rows.Count == 0)
				{
					return null;
				}

				lock (m_thumbNailTable.Rows.SyncRoot)
				{
					foreach (DataRow dRow in m_thumbNailTable.Rows)
					{
						if (_isWorkableRow(dRow))
						{
							dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()] = ftpSessionId;
							return dRow;

						}
					}
				}
				return null;
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), "SetThumbNailWorkSession:"+e.Message);
				return null;
			}
		}

		/// <summary>
		/// True when at least one row is still unclaimed and waiting. A row that has been claimed,
		/// finished or cancelled does not count.
		/// </summary>
		public bool	ExistsWorkQueue()
		{
			try
			{
				if(m_workTable == null)
				{
					return false;
				}

				if(m_workTable.Rows.Count == 0)
				{
					return false;
				}

				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(_isWorkableRow(dRow))
					{
						return true;
					}
				}

				return false;
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
				return false;
			}
		}

		/// <summary>
		/// True when any row still names this session as owner, in any state. Finished, failed and
		/// cancelled rows have an empty owner, so in practice this means claimed and not yet
		/// finished.
		/// </summary>
		public bool ExistsPreemptiveWork(string ftpSessionId)
		{
			if(m_workTable == null)
			{
				return false;
			}

			if(m_workTable.Rows.Count == 0)
			{
				return false;
			}

			foreach(DataRow dRow in m_workTable.Rows)
			{
				if(dRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() == ftpSessionId)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A row is workable only when it has no owner and is in TRANSFER_WAIT. A missing column or
		/// an unreadable row raises an exception here, which counts as not workable.
		/// </summary>
		private bool _isWorkableRow(DataRow hRow)
		{
			try
			{
				if(hRow[UI_API.QUEUEGRIDHEADER.SERVER_NAME.ToString()].ToString() != "")
				{
					return false;
				}

				if(hRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString() != UI_API.TRANSFERSTATE.TRANSFER_WAIT.ToString())
				{
					return false;
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Clears the whole work table only once every row has left wait and start. For example,
		/// states COMPLETE, ERROR and CANCEL clear the table, while a single WAIT row keeps every
		/// row. An empty table leaves bComplete true, and Clear then does nothing.
		/// </summary>
		public void CheckTransferAll()
		{
			try
			{
				bool bComplete = true;

				foreach(DataRow dRow in m_workTable.Rows)
				{
					if(!_IsCompletedRow(dRow))
					{
						bComplete = false;
						break;
					}
				}
					
				if(bComplete)
				{
					lock(m_workTable.Rows.SyncRoot)
					{
						m_workTable.Rows.Clear();
					}
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}

		/// <summary>
		/// Any state other than TRANSFER_WAIT or TRANSFER_START counts as finished, so error and
		/// cancel rows count as done as well.
		/// </summary>
		private bool _IsCompletedRow(DataRow hRow)
		{
			if(hRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString() == UI_API.TRANSFERSTATE.TRANSFER_WAIT.ToString())
			{
				return false;
			}

			if(hRow[UI_API.QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].ToString() == UI_API.TRANSFERSTATE.TRANSFER_START.ToString())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes workMode into EXISTS_WORK on every row except rows already set to RETRY_TRANSFER,
		/// which keep that value. For example, rows holding RETRY_TRANSFER and NONE_MODE, given a
		/// new mode X, become RETRY_TRANSFER and X.
		/// </summary>
		public void SetExistsFileWork(OVERLAPMODE workMode)
		{
			try
			{
				lock(m_workTable)
				{
					foreach(DataRow dRow in m_workTable.Rows)
					{
						if(dRow[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()].ToString() != OVERLAPMODE.RETRY_TRANSFER.ToString())
						{
							dRow[UI_API.QUEUEGRIDHEADER.EXISTS_WORK.ToString()] = workMode.ToString();
						}
					}
				}
			}
			catch(Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpWorkQueueState), e.Message);
			}
		}
	}
}
