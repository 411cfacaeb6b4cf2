/*
 * Decides, for the image files shown in a server folder listing, whether each thumbnail can come
 * from the local image cache or must be downloaded. GetThumbNailDownLoadList filters the list
 * view's rows and builds each remote path. It then either loads an existing cached file straight
 * into the row with _UpdateImage or adds a waiting download row to the shared thumbnail table
 * through _InsertThumbNailQueue. ServerListView, ServerPath and ThumbNailTable must be set before
 * the call, since all three are read without checks.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;

using System.Data;

using USER_API;

using Dart.PowerTCP.Ftp;

using UI_API;

using PrireMex;

namespace USER_API
{
    //THUMBNAIL DOWNLOAD LIST
    internal class ThumbnailDownloadList
    {
        private System.Resources.ResourceManager m_Resource =
            new System.Resources.ResourceManager("PrireMex.Resource.Resource",
            System.Reflection.Assembly.GetExecutingAssembly());
        private DataTable m_thumbNailTable = null;
        private Infragistics.Win.UltraWinListView.UltraListView m_serverListView = null;
        private string m_serverPath = string.Empty;
        private string m_hostName = string.Empty;
        private string m_localCachePath = string.Empty;
        //THUMBNAIL QUEUE
        public System.Data.DataTable ThumbNailTable
        {
            get { return m_thumbNailTable; }
            set { m_thumbNailTable = value; }
        }
        //SERVER LIST VIEW
        public Infragistics.Win.UltraWinListView.UltraListView ServerListView
        {
            set { m_serverListView = value; }
        }
        //SERVER PATH
        public string ServerPath
        {
            set { m_serverPath = value; }
        }
        //HOST NAME
        public string HostName
        {
            set { m_hostName = value; }
        }

        //IS LISTED IMAGE FILE
        public bool IsImageFile(string fileName)
        {
            // The comparison uses the upper-cased extension, so "a.Jpg" matches; a name with no
            // extension yields an empty string and returns false.
            string extName = Path.GetExtension(fileName);
            extName = extName.ToUpper();
            if (extName == ".JPG") return true;
            if (extName == ".TIFF") return true;
            if (extName == ".BMP") return true;
            if (extName == ".GIF") return true;
            if (extName == ".TIF") return true;
            if (extName == ".TGA") return true;
            if (extName == ".JPEG") return true;
            if (extName == ".JPE") return true;
            if (extName == ".PNG") return true;
            return false;
        }

        //GET THUMBNAIL DOWNLOAD
        public void GetThumbNailDownLoadList()
        {
            // The cache is loaded first so that GetCachePath below can map remote paths to local
            // files, and its root becomes the LOCAL_DIR of every queued row.
            ImageCacheData cacheData = new ImageCacheData();
            cacheData.LoadCache();
            m_localCachePath = cacheData.GetLocalCachePath();
            FtpAppSetting appSetting = FtpAppSetting.Instance;

            foreach ( Infragistics.Win.UltraWinListView.UltraListViewItem item in
                m_serverListView.Items )
            {
                string gridType = item.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Text;
                if (gridType == ListViewConst.ListViewItemType.UP_ITEM.ToString())
                {
                    continue;
                }
                if (gridType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    continue;
                }
                if ( IsImageFile( item.Text ) == false )
                {
                    continue;
                }
                string remoteFile = null;
                // Avoids a doubled slash at the root: "/" with "a.jpg" gives "/a.jpg", while
                // "/pics" gives "/pics/a.jpg".
                if ( m_serverPath == "/" )
                {
                    remoteFile = m_serverPath + item.Text;
                }
                else
                {
                    remoteFile = m_serverPath + "/" + item.Text;
                }
                string localCachePath = cacheData.GetCachePath(remoteFile);
                // An empty result means the file is not cached, so it falls through to the
                // download queue.
                if (localCachePath != "")
                {
                    string thumnailPath = string.Empty;
                    // With the small-size setting the row shows the separate thumbnail file
                    // derived from the cached path, otherwise the cached full image itself; if
                    // that file is missing, the image is queued for download.
                    if (appSetting.UseSmallSizeThumbNail)
                    {
                        thumnailPath = ThumbNaileCompletedManager.GetThumbnailFileName(localCachePath);
                    }
                    else
                    {
                        thumnailPath = localCachePath;
                    }
                    if (File.Exists(thumnailPath))
                    {
                        m_serverListView.BeginUpdate();
                        _UpdateImage(item, thumnailPath);
                        m_serverListView.EndUpdate();
                        continue;
                    }
                }
                _InsertThumbNailQueue(remoteFile);
            }
        }
        //INSERT THUMBNAIL QUEUE
        private void _InsertThumbNailQueue( string fullFilePath )
        {
            try
            {
                // Locking the rows' SyncRoot serializes this insert with any other code that locks
                // the same object while reading or changing the table.
                lock (m_thumbNailTable.Rows.SyncRoot)
                {
                    DataRow row = m_thumbNailTable.NewRow();
                    row[QUEUEGRIDHEADER.ROW_CHECK.ToString()] = false;
                    row[QUEUEGRIDHEADER.FILE_KEY.ToString()] = fullFilePath;
                    row[QUEUEGRIDHEADER.SERVER_NAME.ToString()] = "";
                    row[QUEUEGRIDHEADER.SERVER_IP.ToString()] = "";
                    // Each queued file gets a generated hex name with the .cimg extension rather
                    // than its remote name; the remote path is kept in FILE_KEY.
                    row[QUEUEGRIDHEADER.FILE_NAME.ToString()] = _GetFileId() + ".cimg";
                    row[QUEUEGRIDHEADER.HOST_DIR.ToString()] = m_serverPath;
                    row[QUEUEGRIDHEADER.LOCAL_DIR.ToString()] = m_localCachePath;
                    row[QUEUEGRIDHEADER.FILE_WORK.ToString()] = TRANSFERMODE.FILE_DOWNLOAD;
                    row[QUEUEGRIDHEADER.FILE_STATUS.ToString()] = m_Resource.GetString( "UI_TRANSFER_WAIT" );
                    row[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()] = TRANSFERSTATE.TRANSFER_WAIT;
                    m_thumbNailTable.Rows.Add( row );
                }
            }
            catch ( Exception ex )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( ThumbnailDownloadList ),
                    ex.Message );            
            }
        }
        private string _GetFileId()
        {
            // Multiplies the sixteen GUID bytes, each plus one so no factor is zero, then
            // subtracts the current tick count and formats the result as lowercase hex.
            long tick = 1;
            Guid guid = Guid.NewGuid();

            foreach ( byte b in guid.ToByteArray() )
            {
                tick *= b + 1;
            }
            return string.Format( "{0:x}", tick - DateTime.Now.Ticks );
        }
        //CONVERT IMAGE FILE TO LIST VIEW IMAGE
        private void _UpdateImage( Infragistics.Win.UltraWinListView.UltraListViewItem folderItem,
            string fileName )
        {
            try
            {
                // The loaded image becomes the row's picture, and Tag then receives its size
                // scaled to fit a 100-pixel box with the aspect ratio kept.
                Image loadImage = Image.FromFile(fileName);
                folderItem.Appearance.Image = loadImage;

                int width = loadImage.Size.Width;
                int height = loadImage.Size.Height;
                // Integer division truncates: 640x480 gives 100x75, 300x600 gives 50x100, and a
                // square image gives 100x100.
                if (height > width)
                {
                    width = (100 * width) / height;
                    height = 100;
                }
                else if (width > height)
                {
                    height = (100 * height) / width;
                    width = 100;
                }
                else
                {
                    width = 100;
                    height = 100;
                }
                folderItem.Tag = new Size(width, height);
            }
            catch( Exception ex )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( ThumbnailDownloadList ),
                    ex.Message );
            }
        }
    }
}
