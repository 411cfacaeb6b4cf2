/*
 * Declares the UI layer's enumerations and one interop struct. Several enums are used by name, not
 * value: their member names become DataTable column names or stored strings in the queue, site and
 * account tables, so renaming a member changes a column or stored text. Others mirror Win32 list
 * view messages and extended styles.
 */
using System;
using System.Runtime.InteropServices;

namespace UI_API
{
	internal enum CAMERAINFOHEADER
	{
		TAG_NAME = 0,
		TAG_VALUE = 1,
	}

	internal enum COMMONPOPUPITEM
	{
		TOOLBUTTON_FTP_UPLOAD = 0,
		TOOLBUTTON_FTP_DOWNLOAD = 1,
		TOOLBUTTON_NEWFOLDER = 2,
		TOOLBUTTON_RENAME = 3,
		TOOLBUTTON_DELETE = 4,
		TOOLBUTTON_REFRESH = 5,
		TOOLBUTTON_PERMISSION = 6,
		TOOLBUTTON_MOVE = 7,
		TOOLBUTTON_EDIT_COPY = 8,
		TOOLBUTTON_EDIT_CUT = 9,
		TOOLBUTTON_EDIT_PASTE = 10,
		TOOLBUTTON_COPYTAG = 11,
	}

	public enum DriveType
	{
		Unknown = 0,
		Removable = 2,
		Fixed = 3,
		Remote = 4,
		CDRom = 5,
		Folder = 10,
		DeskTop = 11,
		MyComputer = 12,
		Floppy = 13,
	}

	internal enum ERRORGRIDHEADER
	{
		FTP_WORK = 0,
		LOCAL_FILE_NAME = 1,
		HOST_FILE_NAME = 2,
		ERROR_INFO = 3,
		ERROR_DATE = 4,
	}

	public enum IconSize : uint
	{
		Large = 0,
		Small = 1,
	}

	public enum LVM
	{
		/// <summary>
		/// The two style messages are offsets from LVM_FIRST: 4096 + 54 = 4150 sets and 4096 + 55 =
		/// 4151 gets.
		/// </summary>
		LVM_FIRST = 4096,
		LVM_SETEXTENDEDLISTVIEWSTYLE = 4150,
		LVM_GETEXTENDEDLISTVIEWSTYLE = 4151,
	}

	public enum LVS_EX
	{
		/// <summary>
		/// Each value is a distinct power of two, so styles combine with bitwise OR: GRIDLINES |
		/// FULLROWSELECT = 1 + 32 = 33.
		/// </summary>
		LVS_EX_GRIDLINES = 1,
		LVS_EX_SUBITEMIMAGES = 2,
		LVS_EX_CHECKBOXES = 4,
		LVS_EX_TRACKSELECT = 8,
		LVS_EX_HEADERDRAGDROP = 16,
		LVS_EX_FULLROWSELECT = 32,
		LVS_EX_ONECLICKACTIVATE = 64,
		LVS_EX_TWOCLICKACTIVATE = 128,
		LVS_EX_FLATSB = 256,
		LVS_EX_REGIONAL = 512,
		LVS_EX_INFOTIP = 1024,
		LVS_EX_UNDERLINEHOT = 2048,
		LVS_EX_UNDERLINECOLD = 4096,
		LVS_EX_MULTIWORKAREAS = 8192,
		LVS_EX_LABELTIP = 16384,
		LVS_EX_BORDERSELECT = 32768,
		LVS_EX_DOUBLEBUFFER = 65536,
		LVS_EX_HIDELABELS = 131072,
		LVS_EX_SINGLEROW = 262144,
		LVS_EX_SNAPTOGRID = 524288,
		LVS_EX_SIMPLESELECT = 1048576,
	}

	internal enum NODETYPE
	{
		GROUP_NODE = 0,
		SITE_NODE = 1,
	}

	internal enum POPUPFTPQUEUE
	{
		TOOLBUTTON_TRANSFER_CANCEL = 0,
		TOOLBUTTON_TRANSFER_ALLCANCEL = 1,
	}

	internal enum POPUPSOURCE
	{
		POPUP_DOWNLOAD = 0,
		POPUP_UPLOAD = 1,
	}

	/// <summary>
	/// ToString of these members names the queue table's columns, which FileTransferUpdate reads
	/// and writes.
	/// </summary>
	public enum QUEUEGRIDHEADER
	{
		ROW_CHECK = 0,
		FILE_KEY = 1,
		SERVER_NAME = 2,
		SERVER_IP = 3,
		FILE_NAME = 4,
		FILE_SIZE = 5,
		HOST_DIR = 6,
		LOCAL_DIR = 7,
		FILE_WORK = 8,
		FILE_PROGRESS = 9,
		FILE_STATUS = 10,
		WORK_STATUS = 11,
		SEND_SPEED = 12,
		TRANSFER_STATE = 13,
		EXISTS_WORK = 14,
	}

	public enum QUEUELISTHEADER
	{
		FILE_NAME = 0,
		FILE_SIZE = 1,
		HOST_DIR = 2,
		LOCAL_DIR = 3,
		FILE_WORK = 4,
		FILE_PROGRESS = 5,
		FILE_STATUS = 6,
		SEND_SPEED = 7,
		TRANSFER_STATE = 8,
		FTP_SESSIONID = 9,
	}

	/// <summary>
	/// ByValTStr marshals each string as a fixed inline buffer of 260 or 80 characters, giving the
	/// struct a fixed native size.
	/// </summary>
	internal struct SHFILEINFO
	{
		public IntPtr hIcon;
		public IntPtr iIcon;
		public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	}

	/// <summary>
	/// FtpSiteManager makes one account column per member via Enum.GetName on 0 to count-1, so
	/// values must stay contiguous from zero; SITE_KEY becomes the primary key.
	/// </summary>
	internal enum SITEACCOUNT
	{
		SITE_KEY = 0,
		SITE_NAME = 1,
		SITE_IP = 2,
		USER_ID = 3,
		USER_PASS = 4,
		REMOTE_PATH = 5,
		LOCAL_PATH = 6,
		PORT_NUM = 7,
		LIMIT_TIME = 8,
		PASSIVE_MODE = 9,
		ANONYMOUS_CONNECT = 10,
		SAVE_PASS = 11,
		FTP_PROTOCOL = 12,
	}

	internal enum SITEHEADER
	{
		SITE_PATH = 0,
		SITE_NAME = 1,
	}

	public enum TRANSFERMODE
	{
		FILE_UPLOAD = 0,
		FILE_DOWNLOAD = 1,
	}

	/// <summary>
	/// Queue rows hold these names as text in TRANSFER_STATE, and updates compare against that
	/// text.
	/// </summary>
	public enum TRANSFERSTATE
	{
		TRANSFER_WAIT = 0,
		TRANSFER_START = 1,
		TRANSFER_COMPLETE = 2,
		TRANSFER_ERROR = 3,
		TRANSFER_CANCEL = 4,
	}
}
