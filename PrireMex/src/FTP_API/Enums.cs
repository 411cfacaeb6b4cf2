/*
 * Declares the FTP layer's enumerations: cache state, internal directory and file commands, file
 * versus thumbnail transfers, and entry kinds.
 */
namespace FTP_API
{
	public enum CacheState
	{
		CACHE_EXISTS = 0,
		CACHE_EXISTS_EMPTY = 1,
		CACHE_NONE = 2,
	}

	internal enum FTPCOMMANDTYPE
	{
		CREATE_DIR = 0,
		REMOVE_DIR = 1,
		REMOVE_FILE = 2,
		MOVE_DIR = 3,
		MOVE_FILE = 4,
	}

	public enum FTPTRANSFERDISTINCTION
	{
		FILE_TRANSFER = 0,
		THUMBNAIL_TRANSFER = 1,
	}

	public enum MetaType
	{
		FTP_FOLDER = 0,
		FTP_FILE = 1,
		FTP_NONE = 2,
	}
}
