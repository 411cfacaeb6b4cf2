/*
 * Expands selected FTP files and folders into download queue entries. Each file becomes both a row
 * in the shared queue DataTable and an item in the main form's queue list view, and both carry the
 * file's server path as their key. Callers set the connection, paths, selection, table and image
 * list first, then call GetDownLoadList. That method walks the selected folders recursively
 * through server listings, then adds the selected top-level files, then creates local copies of
 * empty server folders. Any entry whose local target resolves outside the local folder is skipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using Dart.PowerTCP.Ftp;
using UI_API;
using FTP_API;
using USER_API;
using PrireMex;

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Dart.PowerTCP.Sockets;

using ShellDll;

namespace USER_API
{
    internal class FtpDownLoadList
    {
        private ResourceManager m_Resource = new ResourceManager( "PrireMex.Resource.Resource", Assembly.GetExecutingAssembly() );
        private Ftp m_connectedFTP;
        private ArrayList m_downLoadList = new ArrayList();
        /// <summary>
        /// Local folders, each ending in a separator, to create for server folders whose listing
        /// holds no real entries. The recursive walk fills it, only _MakeEmptyFolder reads it, and
        /// nothing in this class clears it.
        /// </summary>
        private ArrayList m_emptyFolderList = new ArrayList();
        private string m_ftpPath;
        private string m_localPath;
        private DataTable m_logTable;

        private EnvironmentConfig m_envConfig = EnvironmentConfig.Instance;
        private string m_ftpServerName;
        private string m_ftpServerIP;
        /// <summary>
        /// Number of '/'-separated pieces in m_ftpPath, counting the empty piece before the leading
        /// slash. _GetDownloadPath drops that many leading pieces from a server path to get the
        /// part that maps under m_localPath. Example: "/home/user" splits into "", "home" and
        /// "user", so the value is 3.
        /// </summary>
        private int m_serverPathStep;
        private ImageList m_imageList;
        /// <summary>
        /// Set to true only when _MakeEmptyFolder finishes without an exception; nothing here sets
        /// it back to false.
        /// </summary>
        private bool m_makeFolder;
        /// <summary>
        /// Queue list view of the open frm_FTPMain form. Each item added to it mirrors a row added
        /// to m_logTable and uses the same key.
        /// </summary>
        private UltraListView m_lsvTransfer;

        public Ftp ConnectedFTP
        {
            set { this.m_connectedFTP = value; }
        }

        public string CurrentFtpPath
        {
            set { this.m_ftpPath = value; }
        }

        public string CurrentLocalPath
        {
            set { this.m_localPath = value; }
        }

        public ArrayList DownLoadList
        {
            set { this.m_downLoadList = value; }
        }

        public DataTable WriteTable
        {
            set { this.m_logTable = value; }
        }

        public ImageList StatusImage
        {
            set { this.m_imageList = value; }
        }

        public bool MakeFolder
        {
            get { return m_makeFolder; }
        }

        /// <summary>
        /// The order matters. The list view must be fetched before any item is added.
        /// m_serverPathStep must be computed before the folder walk, because _GetDownloadPath reads
        /// it. Folder contents are queued before the top-level files, so they come first in both
        /// the table and the list.
        /// </summary>
        public void GetDownLoadList()
        {
            this._GetTransferListView();

            this.m_ftpServerName = this.m_connectedFTP.Account;
            this.m_ftpServerIP = this.m_connectedFTP.Server;
            this._SplitServerPath();
            this._InsertFolderFileList();
            this._InsertFileList();
            
            if ( m_emptyFolderList.Count > 0 )
            {
                this._MakeEmptyFolder();
            }
        }

        /// <summary>
        /// Queue Listview를 가져 온다
        /// </summary>
        private void _GetTransferListView()
        {
            // Application.OpenForms returns null for a form name that is not open, so the next
            // line throws if the main form is closed.
            frm_FTPMain frmMain = (frm_FTPMain)Application.OpenForms["frm_FTPMain"];

            this.m_lsvTransfer = frmMain.GetQueueListView();
        }

        private void _SplitServerPath()
        {
            // The root is a special case because splitting "/" yields two empty pieces. A step of
            // 1 drops only the leading empty piece, so "/a/b" maps to "a\b" under the local
            // folder.
            if ( m_ftpPath == "/" )
            {
                this.m_serverPathStep = 1;
            }
            else
            {
                string[] _ftpPath = this.m_ftpPath.Split( '/' );
                this.m_serverPathStep = _ftpPath.Length;
            }
        }

        private void _InsertFolderFileList()
        {
            FTPUserCommand _ftpCommand = new FTPUserCommand();

            for ( int i = 0; i < m_downLoadList.Count; i++ )
            {
                FtpCacheMeta _meta = m_downLoadList[i] as FtpCacheMeta;

                if ( _meta.FtpMetaType == MetaType.FTP_FOLDER )
                {
                    string _path = null;

                    // 폴더가 "/" 경로이고 디스플레이 명이 "/" 일 경우 전체 선택한 경우 이므로 전체로 넘김
                    if ( _meta.FtpFullPath == "/" && _meta.DisplayName == "/" )
                    {
                        Listing _ftpServerList = _ftpCommand.GetFtpServerListing( "/" );

                        if ( _ftpServerList != null )
                        {
                            this._GetAllFileList( "/", _ftpServerList );
                        }
                    }
                    else
                    {
                        // The "/" separator is added only when the parent is not the root, which
                        // avoids a double slash. Parent "/" with name "pub" gives "/pub", and
                        // parent "/pub" with name "img" gives "/pub/img".
                        if ( _meta.FtpFullPath == "/" )
                        {
                            _path = _meta.FtpFullPath + _meta.DisplayName;
                        }
                        else
                        {
                            _path = _meta.FtpFullPath + "/" + _meta.DisplayName;
                        }

                        Listing _ftpServerList = _ftpCommand.GetFtpServerListing( _path );

                        if ( _ftpServerList != null )
                        {
                            this._GetAllFileList( _path, _ftpServerList );
                        }
                    }
                }
            }
        }

        private void _InsertFileList()
        {
            string _ftpPath = m_ftpPath;

            for ( int i = 0; i < m_downLoadList.Count; i++ )
            {
                FtpCacheMeta _meta = m_downLoadList[i] as FtpCacheMeta;

                // Only file entries are queued here, under the current server folder. The local
                // target is m_localPath plus the name, and a name that resolves outside
                // m_localPath, such as one containing "..", is skipped.
                if ( _meta.FtpMetaType == MetaType.FTP_FILE &&
                     this._IsInsideLocalPath( this.m_localPath + "\\" + _meta.DisplayName ) )
                {
                    // The row and its matching list item are added inside one locked section on
                    // the table rows.
                    lock ( m_logTable.Rows.SyncRoot )
                    {
                        DataRow _DataRow = m_logTable.NewRow();
                        _DataRow[ QUEUEGRIDHEADER.ROW_CHECK.ToString() ] = false;
                        // FILE_KEY is the file's server path, and it equals the list item's Key
                        // set below. FTPCompletedList matches rows on FILE_KEY, and FtpQueueCancel
                        // cancels by FILE_KEY or by the item's Key.
                        _DataRow[ QUEUEGRIDHEADER.FILE_KEY.ToString() ] = _ftpPath + "/" + _meta.DisplayName;
                        // SERVER_NAME starts empty. FtpQueueCancel reads this column as the
                        // session id, so a row that is still waiting has no session to abort.
                        _DataRow[ QUEUEGRIDHEADER.SERVER_NAME.ToString() ] = "";
                        _DataRow[ QUEUEGRIDHEADER.SERVER_IP.ToString() ] = this.m_ftpServerIP;
                        _DataRow[ QUEUEGRIDHEADER.FILE_NAME.ToString() ] = _meta.DisplayName;

                        // Sizes below 1024 bytes are raised to 1024 so the KB column shows at
                        // least 1 KB, because the "#,###" format prints nothing for zero. This
                        // also changes the size stored in the selection entry. Example: 300 bytes
                        // shows "1 KB", 2048 shows "2 KB" and 1048576 shows "1,024 KB".
                        if ( _meta.Size < 1024 )
                        {
                            _meta.Size = 1024;
                        }

                        _DataRow[ QUEUEGRIDHEADER.FILE_SIZE.ToString() ] = String.Format( "{0:#,###} KB", _meta.Size / 1024 );
                        _DataRow[ QUEUEGRIDHEADER.HOST_DIR.ToString() ] = this.m_ftpPath;
                        _DataRow[ QUEUEGRIDHEADER.LOCAL_DIR.ToString() ] = this.m_localPath;

                        _DataRow[ QUEUEGRIDHEADER.FILE_WORK.ToString() ] = TRANSFERMODE.FILE_DOWNLOAD;
                        _DataRow[ QUEUEGRIDHEADER.FILE_STATUS.ToString() ] = m_Resource.GetString( "UI_TRANSFER_WAIT" );
                        // Image index 0 is used for every new entry, both in this row and as the
                        // list item's appearance image.
                        _DataRow[ QUEUEGRIDHEADER.WORK_STATUS.ToString() ] = m_imageList.Images[ 0 ];
                        _DataRow[ QUEUEGRIDHEADER.TRANSFER_STATE.ToString() ] = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                        _DataRow[ QUEUEGRIDHEADER.EXISTS_WORK.ToString() ] = "";

                        m_logTable.Rows.Add( _DataRow );
                        // Listview 에 Insert 추가
                        UltraListViewItem _SubItem = this.m_lsvTransfer.Items.Add( string.Empty );
                        _SubItem.Value = _meta.DisplayName;
                        _SubItem.Key = _ftpPath + "/" + _meta.DisplayName;
                        _SubItem.Appearance.Image = 0;

                        _SubItem.SubItems[ QUEUELISTHEADER.FILE_SIZE.ToString() ].Value = string.Format( "{0:#,###} KB", _meta.Size / 1024 );
                        _SubItem.SubItems[ QUEUELISTHEADER.FILE_SIZE.ToString() ].Appearance.TextHAlign = HAlign.Center;

                        _SubItem.SubItems[ QUEUELISTHEADER.HOST_DIR.ToString() ].Value = this.m_ftpPath;
                        _SubItem.SubItems[ QUEUELISTHEADER.LOCAL_DIR.ToString() ].Value = this.m_localPath;

                        _SubItem.SubItems[ QUEUELISTHEADER.FILE_WORK.ToString() ].Value = TRANSFERMODE.FILE_DOWNLOAD;
                        _SubItem.SubItems[ QUEUELISTHEADER.FILE_STATUS.ToString() ].Value = m_Resource.GetString( "UI_TRANSFER_WAIT" );
                        _SubItem.SubItems[ QUEUELISTHEADER.TRANSFER_STATE.ToString() ].Value = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Queues every file below curPath from a listing the caller has already fetched. It
        /// fetches the listing of each subfolder and calls itself on it. A folder whose listing has
        /// no real entries is recorded for creation instead. The recursion goes as deep as the
        /// server folder tree.
        /// </summary>
        private void _GetAllFileList( string curPath, Listing serverFileList )
        {
            // 전체 파일 및 폴더를 가져 오기 위한 클래스(FTP 파일 폴더 정보를 가져 온다)
            FTPUserCommand _ftpCommand = new FTPUserCommand();
            bool _isUnixType = false;
            // The root becomes an empty prefix, so child paths come out as "/name" rather than
            // "//name".
            if ( curPath == "/" )
            {
                curPath = "";
            }

            string _localPath = "";

            // UNIX listings also hold "." and "..", which do not count as folder contents.
            int _entryCount = 0;
            foreach ( ListEntry _countEntry in serverFileList )
            {
                if ( serverFileList.Format != ListingFormat.Unix ||
                     ( _countEntry.Name != "." && _countEntry.Name != ".." ) )
                {
                    _entryCount++;
                }
            }

            // An empty UNIX folder lists only "." and "..", which gives a count of 0. Appending
            // "/" adds an empty last piece, so the local path ends in a separator. With a step of
            // 2, "/home/a/" maps to m_localPath + "\a\".
            if ( _entryCount == 0 )
            {
                _localPath = this._GetDownloadPath( curPath + "/" );
                if ( this._IsInsideLocalPath( _localPath ) )
                {
                    m_emptyFolderList.Add( _localPath );
                }

                return;
            }

            // A listing whose format the library did not recognise is skipped entirely, so none of
            // its files are queued.
            if ( serverFileList.Format != ListingFormat.Unknown )
            {
                // UNIX 형태의 리스트는 부모 디렉토리와 .을 리스팅 한다
                if ( serverFileList.Format == ListingFormat.Unix )
                {
                    _isUnixType = true;
                }

                foreach ( ListEntry _entry in serverFileList )
                {
                    switch ( _entry.Type )
                    {
                        case EntryType.File:
                            _localPath = this._GetDownloadPath( curPath );
                            // The local folder follows the server folder. With m_ftpPath "/pub"
                            // (step 2) and curPath "/pub/img", the file "x.png" maps to
                            // m_localPath + "\img\x.png". A target outside m_localPath is skipped.
                            if ( !this._IsInsideLocalPath( _localPath + "\\" + _entry.Name ) )
                            {
                                break;
                            }

                            lock ( m_logTable.Rows.SyncRoot )
                            {
                                DataRow _DataRow = m_logTable.NewRow();
                                _DataRow[ QUEUEGRIDHEADER.ROW_CHECK.ToString() ] = false;
                                _DataRow[ QUEUEGRIDHEADER.FILE_KEY.ToString() ] = curPath + "/" + _entry.Name;
                                _DataRow[ QUEUEGRIDHEADER.SERVER_NAME.ToString() ] = "";
                                _DataRow[ QUEUEGRIDHEADER.SERVER_IP.ToString() ] = this.m_ftpServerIP;
                                _DataRow[ QUEUEGRIDHEADER.FILE_NAME.ToString() ] = _entry.Name;

                                if ( _entry.Size < 1024 )
                                {
                                    _entry.Size = 1024;
                                }

                                _DataRow[ QUEUEGRIDHEADER.FILE_SIZE.ToString() ] = String.Format( "{0:#,###} KB", _entry.Size / 1024 );
                                
                                // The empty root prefix is shown as "/" again in the row.
                                _DataRow[ QUEUEGRIDHEADER.HOST_DIR.ToString() ] = ( curPath == "" ? "/" : curPath );

                                _localPath = this._GetDownloadPath( curPath );

                                _DataRow[ QUEUEGRIDHEADER.LOCAL_DIR.ToString() ] = _localPath;
                                _DataRow[ QUEUEGRIDHEADER.FILE_WORK.ToString() ] = TRANSFERMODE.FILE_DOWNLOAD;
                                _DataRow[ QUEUEGRIDHEADER.FILE_STATUS.ToString() ] = m_Resource.GetString( "UI_TRANSFER_WAIT" );
                                _DataRow[ QUEUEGRIDHEADER.TRANSFER_STATE.ToString() ] = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                                _DataRow[ QUEUEGRIDHEADER.WORK_STATUS.ToString() ] = m_imageList.Images[ 0 ];
                                _DataRow[ QUEUEGRIDHEADER.EXISTS_WORK.ToString() ] = "";

                                m_logTable.Rows.Add( _DataRow );

                                //Listview에 Item을 추가
                                UltraListViewItem _SubItem = this.m_lsvTransfer.Items.Add( string.Empty );
                                _SubItem.Value = _entry.Name;
                                _SubItem.Key = curPath + "/" + _entry.Name;
                                _SubItem.Appearance.Image = 0;

                                _SubItem.SubItems[ QUEUELISTHEADER.FILE_SIZE.ToString() ].Value = String.Format( "{0:#,###} KB", _entry.Size / 1024 );
                                _SubItem.SubItems[ QUEUELISTHEADER.FILE_SIZE.ToString() ].Appearance.TextHAlign = HAlign.Center;
                                // The list item's directory columns show the starting server and
                                // local folders, while the table row holds this file's own nested
                                // folders.
                                _SubItem.SubItems[ QUEUELISTHEADER.HOST_DIR.ToString() ].Value = this.m_ftpPath;
                                _SubItem.SubItems[ QUEUELISTHEADER.LOCAL_DIR.ToString() ].Value = this.m_localPath;

                                _SubItem.SubItems[ QUEUELISTHEADER.FILE_WORK.ToString() ].Value = TRANSFERMODE.FILE_DOWNLOAD;
                                _SubItem.SubItems[ QUEUELISTHEADER.FILE_STATUS.ToString() ].Value = m_Resource.GetString( "UI_TRANSFER_WAIT" );

                                _SubItem.SubItems[ QUEUELISTHEADER.TRANSFER_STATE.ToString() ].Value = TRANSFERSTATE.TRANSFER_WAIT.ToString();
                            }
                            break;

                        case EntryType.Directory:
                            // UNIX 타입일 경우는 부모 디렉토리나 .을 체크 한다
                            if ( _isUnixType == false ||
                                 ( _entry.Name != "." &&
                                   _entry.Name != ".." ) )
                            {
                                string _folderPath = ( curPath == "/" ? "/" + _entry.Name : curPath + "/" + _entry.Name );
                                Listing _ftpFileList = _ftpCommand.GetFtpServerListing( _folderPath );

                                // A subfolder whose listing is null or of unknown format is
                                // skipped, together with everything below it.
                                if ( _ftpFileList != null &&
                                     _ftpFileList.Format != ListingFormat.Unknown )
                                {
                                    this._GetAllFileList( _folderPath, _ftpFileList );
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a server path to a local folder. It drops the first m_serverPathStep '/'-separated
        /// pieces and joins the rest with backslashes under m_localPath. Example: with step 2 (from
        /// "/home"), "/home/a/b" splits into "", "home", "a" and "b", so the result is m_localPath
        /// + "\a\b". A path with no more pieces than the step, such as "" for root files, gives
        /// m_localPath + "\".
        /// </summary>
        private string _GetDownloadPath( string currPath )
        {
            string _currPath = "";
            string[] _ftpPath = currPath.Split( '/' ); 
            
            for ( int i=0; i < _ftpPath.Length - m_serverPathStep; i++ )
            {
                if ( _currPath == "" )
                {
                    _currPath = _ftpPath[ i + m_serverPathStep ];
                }
                else
                {
                    _currPath = _currPath + "\\" + _ftpPath[ i + m_serverPathStep ];
                }
            }

            return m_localPath + "\\" + _currPath ;
        }

        /// <summary>
        /// Returns true when path resolves to m_localPath itself or to a place below it.
        /// Path.GetFullPath resolves "." and ".." first, so "C:\dl\a\..\..\x" becomes "C:\x" and
        /// fails against the base "C:\dl". An empty local path is compared against the root of the
        /// current drive. Any path that GetFullPath rejects returns false.
        /// </summary>
        private bool _IsInsideLocalPath( string path )
        {
            try
            {
                // Both paths get one trailing separator so that "C:\dl" does not match "C:\dl2\x". The
                // comparison ignores case, as Windows paths do.
                string _base = Path.GetFullPath( string.IsNullOrEmpty( m_localPath ) ? "\\" : m_localPath ).TrimEnd( '\\', '/' ) + Path.DirectorySeparatorChar;
                string _full = Path.GetFullPath( path ).TrimEnd( '\\', '/' ) + Path.DirectorySeparatorChar;
                return _full.StartsWith( _base, StringComparison.OrdinalIgnoreCase );
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Creates each recorded folder that does not exist yet, and Directory.CreateDirectory also
        /// creates any missing parents. The first failure is logged, ends the loop and leaves
        /// MakeFolder false.
        /// </summary>
        private void _MakeEmptyFolder()
        {
            try
            {
                foreach ( string _folder in m_emptyFolderList )
                {
                    if ( !Directory.Exists( _folder ) )
                    {
                        Directory.CreateDirectory( _folder );
                    }
                }

                m_makeFolder = true;
            }
            catch ( Exception exp__ )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( FtpDownLoadList ), exp__.Message );
            }
        }
    }
}
