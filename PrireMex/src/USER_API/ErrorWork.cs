/*
 * ErrorWork records one failed queue job: its id, host and local file names, error text, time and
 * work type. FtpErrorWork keeps these records in a single ArrayList reached through Instance,
 * which callers empty with InitError before a run, fill with AddError and test with ErrorExists.
 */
using System;
using System.Collections;

namespace USER_API {
	/// <summary>
	/// Queue실행에서 발생한 Error대한 목록 클래스.
	/// </summary>
	internal class ErrorWork {
		private ERRORWORK m_errorWork;
		private string m_workId = string.Empty;
		private string m_hostFileName = string.Empty;
		private string m_LocalFileName = string.Empty;
		private string m_errorInfo = string.Empty;
		private string m_errorTime = string.Empty;

		public string WorkId {
			get { return m_workId; }
			set { m_workId = value; }
		}
		public string HostFileName {
			get { return m_hostFileName; }
			set { m_hostFileName = value; }
		}
		public string LocalFileName {
			get { return m_LocalFileName; }
			set { m_LocalFileName = value; }
		}
		public string ErrorInfo {
			get { return m_errorInfo; }
			set { m_errorInfo = value; }
		}
		public string ErrorTime {
			get { return m_errorTime; }
			set { m_errorTime = value; }
		}
		public ERRORWORK WorkType {
			get { return m_errorWork; }
			set { m_errorWork = value; }
		}
	}

	/// <summary>
	/// Queue실행에서 발생한 Error정보 클래스.
	/// </summary>
	internal class FtpErrorWork {
		private ArrayList m_ftpErrorList = new ArrayList();
		/// <summary>
		/// Created on the first read of Instance and then reused for every caller.
		/// </summary>
		private static FtpErrorWork m_instance;

		public ArrayList ErrorList {
			get { return m_ftpErrorList; }
		}

		public static FtpErrorWork Instance {
			get {
				if (m_instance == null) {
					m_instance = new FtpErrorWork();
				}
				return m_instance;
			}
		}

		/// <summary>
		/// 에러항목 추가.
		/// </summary>
		public void AddError(ErrorWork sender) {
			m_ftpErrorList.Add(sender);
		}

		/// <summary>
		/// 에러항목 초기화.
		/// </summary>
		public void InitError() {
			m_ftpErrorList.Clear();
		}

		/// <summary>
		/// 에러항목이 존재하는지 여부.
		/// </summary>
		public bool ErrorExists() {
			// An empty list means no job has failed since the last InitError.
			if (m_ftpErrorList.Count <= 0) {
				return false;
			}
			return true;
		}
	}
}
