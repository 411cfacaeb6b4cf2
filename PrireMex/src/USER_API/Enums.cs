/*
 * Enumerations for column positions, settings keys and operating modes, plus one structure
 * marshalled for the Win32 shell file-operation call. Every enum member has its value written out,
 * and each enum starts at 0 and counts up by one. The structure's field order, sizes and
 * marshalling attributes must match the native layout, because the shell reads it as raw memory.
 */
using System;
using System.Runtime.InteropServices;

namespace USER_API
{
	internal enum APPENVIRMENTFIELD
	{
		FIELD_KEY = 0,
		FIELD_VALUE = 1,
	}

	internal enum APPENVIRMENTKEY
	{
		START_PATH = 0,
		IMAGE_HOSTID = 1,
	}

	internal enum CACHEHEADER
	{
		FILE_KEY = 0,
		FILE_LOCAL_PATH = 1,
		CACHE_DATE = 2,
	}

	public enum CACHELOGHEADER
	{
		SERVER_FILE = 0,
		LOCAL_FILE = 1,
	}

	/// <summary>
	/// Tells a missing file apart from a missing directory, so a caller can react differently to
	/// each.
	/// </summary>
	internal enum CHECKFILERESULT
	{
		FILE_EXISTS = 0,
		FILE_NOTEXISTS = 1,
		DIR_NOTEXISTS = 2,
	}

	internal enum EDITMODE
	{
		FILE_COPY = 0,
		FILE_MOVE = 1,
		NONE = 2,
	}

	internal enum ENVIRMENTFIELD
	{
		FIELD_KEY = 0,
		FIELD_VALUE = 1,
	}

	/// <summary>
	/// Eighteen keys, with values running from 0 to 17.
	/// </summary>
	internal enum ENVIRMENTKEY
	{
		FILE_DELETE_MODE = 0,
		HIDDEN_FILE_SHOW = 1,
		SITEMAP_SHOW = 2,
		WRITE_LOG = 3,
		THUMBNAIL_SAVE_DAY = 4,
		UI_LAYOUT = 5,
		FILE_TRANSFER_TYPE = 6,
		FILE_ASCII_LIST = 7,
		FTP_CONNECTION_KEEP = 8,
		FTP_ANONYMOUS_PASS = 9,
		FTP_SESSION_COUNT = 10,
		FTP_RETRY_CONNECTION = 11,
		FTP_RETRY_TRANSFER = 12,
		EXISTS_FILE_WORK = 13,
		LAST_SITE = 14,
		LANGUAGE_PACK = 15,
		IMAGEHOST_FTP_SERVER = 16,
		IMAGEHOST_FTP_PORT = 17,
	}

	internal enum ERRORWORK
	{
		DOWNLOAD_ERROR = 0,
		UPLOAD_ERROR = 1,
	}

	internal enum FILEDELETEMODE
	{
		DELETE_SEND_RECYLEBIN = 0,
		DELETE_NOTSEND_RECYLEBIN = 1,
	}

	internal enum FTPTRANSFERMODE
	{
		FTP_ASCII_MODE = 0,
		FTP_BINARY_MODE = 1,
		FTP_AUTO_MODE = 2,
	}

	internal enum FTPUILAYOUT
	{
		LAYOUT_VERTICAL = 0,
		LAYOUT_HORIZONTAL = 1,
	}

	internal enum LANGUAGEPACK
	{
		KOR = 0,
		US = 1,
		JAP = 2,
		CHI = 3,
	}

	internal enum LOGMSG_TYPE
	{
		MSG_INFO = 0,
		MSG_ERROR = 1,
	}

	public enum OVERLAPMODE
	{
		OVERWRITE_MODE = 0,
		SKIP_MODE = 1,
		SUCCEED_MODE = 2,
		SHOW_DIALOG = 3,
		NONE_MODE = 4,
		RETRY_TRANSFER = 5,
	}

	/// <summary>
	/// Default packing aligns fields as the native structure does in a 64-bit process. The layout the shell receives depends on this
	/// attribute as much as on field order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SHFILEOPSTRUCT
	{
		public IntPtr hwnd;
		/// <summary>
		/// wFunc is marshalled as a 4-byte unsigned value, as the Win32 structure expects.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)]
		public int wFunc;
		/// <summary>
		/// The shell reads pFrom and pTo as lists ended by two null characters, so a single path
		/// needs an extra '\0' appended.
		/// </summary>
		public string pFrom;
		public string pTo;
		/// <summary>
		/// The native flags field is 16 bits wide, which is why this is a short.
		/// </summary>
		public short fFlags;
		/// <summary>
		/// A Win32 BOOL is a 4-byte integer, not a one-byte managed bool.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		/// <summary>
		/// With CharSet.Auto the strings marshal as Unicode on current Windows, to match the
		/// wide-character version of the call.
		/// </summary>
		public string lpszProgressTitle;
	}

	public enum WORKMODE
	{
		UPLOAD_MODE = 0,
		DOWNLODE_MODE = 1,
		NONE_NODE = 2,
	}

	public enum WORKSTATE
	{
		WORK_RUN = 0,
		WORK_NONE = 1,
	}
}
