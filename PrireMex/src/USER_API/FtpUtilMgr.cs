using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using UI_API;

namespace USER_API
{
	/// <summary>
	/// ThumbNail 정지에 필요한 값을 설정한다. 
	/// </summary>
	public class ServerThumbnailItem
	{
		/// <summary>
		/// 리스트 뷰 아이템
		/// </summary>
		public System.Windows.Forms.ListViewItem ThumbNailItem
		{
			get { return m_thumbNailItem;}
			set { m_thumbNailItem = value;}
		}
        
		/// <summary>
		/// Cache path를 얻어오는 변수 
		/// </summary>
		public string ThumbNailImagePath
		{
			get	{ return m_thumbNailImagePath;}
			set { m_thumbNailImagePath = value;}
		}
		
		private System.Windows.Forms.ListViewItem m_thumbNailItem;
		private string m_thumbNailImagePath = string.Empty;
			
		/// <summary>
		/// 초기화 한다. 
		/// </summary>
		public ServerThumbnailItem()
		{
		}
	}	
	
	/// <summary>
	/// ThumbNail 정지에 필요한 값을 설정한다. 
	/// </summary>
	internal class ServerThumbnailManager
	{
		/// <summary>
		/// Work Complete List By ThumbNail Downloader 
		/// </summary>
		public DataTable ThumbNailTable
		{
			get	{ return m_thumbNailTable;}
			set { m_thumbNailTable = value;}
		}

		/// <summary>
		///  서버 현재 Stream ListView
		/// </summary>
		public ListView ServerListView
		{
			set
			{
				m_serverListView = value;
			}
		}

		/// <summary>
		/// 현재 서버 Path 정보 
		/// </summary>
		public string ServerPath
		{
			set { m_serverPath = value; }
		}

		/// <summary>
		/// Host Name 정보
		/// </summary>
		public string HostName
		{
			set { m_hostName = value; }
		}
		
		/// <summary>
		/// 이미 추가된 ThumbNail 정보를 관리 
		/// </summary>
		public ArrayList ExistsThumbnailList
		{
			get
			{
				return m_existsFileThumbNailList;
			}
		}
        
		private DataTable m_thumbNailTable;

		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());
		private System.Windows.Forms.ListView m_serverListView;
		private ArrayList m_existsFileThumbNailList = new ArrayList();
		private string	m_serverPath = string.Empty;
		private string	m_hostName = string.Empty;
		private string  m_localCachePath = string.Empty;
		
		/// <summary>
		/// Image File인 여부를 결정한다. 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool IsImageFile(string fileName)
		{

			// An extension check ignoring case; a name with no extension gives an empty string and
			// returns false.
			string ext = Path.GetExtension(fileName);
			ext = ext.ToUpper();
			
			if(ext == ".JPG")
				return true;

			if(ext == ".TIFF")
				return true;

			if(ext == ".BMP")
				return true;

			if(ext == ".GIF")
				return true;

			if(ext == ".TIF")
                return true;

			if(ext == ".TGA")
				return true;

			if(ext == ".JPEG")
				return true;
						
			if(ext == ".JPE")
				return true;

			if(ext == ".PNG")
				return true;

			return false;
		}

		/// <summary>
		/// 현재 이미지 파일이 캐쉬파일에 있는지 확인한다. 
		/// </summary>
		public void GetThumbNailDownLoadList()
		{
			// Image를 해당 Local에 다운로드 처리한다. 
			ImageCacheData cacheData = new ImageCacheData();
			cacheData.LoadCache();
			
			m_localCachePath = cacheData.GetLocalCachePath();
			
			FtpAppSetting setting = FtpAppSetting.Instance;

			foreach ( ListViewItem item in m_serverListView.Items )
			{
				// Column 9 holds the item type as text; every row must have at least ten subitems
				// or this indexer throws.
				string subItemKey = item.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;

				// Up Folder Pass 
				if( subItemKey == ListViewConst.ListViewItemType.UP_ITEM.ToString() )
					continue;

				// Folder Pass
				if( subItemKey == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString() )
					continue;

				// Image File 이외는 Pass 
				if(!IsImageFile(item.Text))
					continue;
				
				string fullFilePath = null;

				// Root "/" already ends in a slash, so only other paths get a separator, e.g.
				// "/pub" + "/" + "a.jpg".
				if(m_serverPath == "/" )
					fullFilePath = m_serverPath + item.Text;
				else
					fullFilePath = m_serverPath + "/" + item.Text;
				
				string cachePath = cacheData.GetCachePath(fullFilePath);
				
				// Cache에 있는지 확인 
				if(cachePath != "" && System.IO.File.Exists(cachePath))
				{
					ServerThumbnailItem serverThumbnailItem = new ServerThumbnailItem();

					serverThumbnailItem.ThumbNailItem = item;
					serverThumbnailItem.ThumbNailImagePath = cachePath;

					// Hits are appended and never removed here, so calling this twice for the same
					// listing adds duplicates.
					m_existsFileThumbNailList.Add(serverThumbnailItem);
				}
				else
				{
					// Cache에 정보가 없으면 넣어준다. 
					_InsertThumbNailQueue(fullFilePath);
				}
			}
		} // GetThumbNailDownLoadList

		/// <summary>
		/// ThumbNail 다운로드 큐에 추가한다. 
		/// </summary>
		/// <param name="fullFilePath"></param>
		private void _InsertThumbNailQueue(string fullFilePath)
		{
			try
			{
				// aaa.jpg -> aaa.cimg
				string extension = ".cimg";

				DataRow row;
				
				// Rows are added under the table's row sync root, so the thumbnail downloader must
				// read the table under the same lock.
				lock( m_thumbNailTable.Rows.SyncRoot )
				{
					row = m_thumbNailTable.NewRow();
	
					row[( QUEUEGRIDHEADER.ROW_CHECK ).ToString()] = false;
					row[( QUEUEGRIDHEADER.FILE_KEY ).ToString()] = fullFilePath;		// FilePath
					row[( QUEUEGRIDHEADER.SERVER_NAME ).ToString()] = "";
					row[( QUEUEGRIDHEADER.SERVER_IP ).ToString()] = "";	// Server IP
					// The local file name is a generated id plus ".cimg", not the server file
					// name, so two images with the same name never collide in the cache folder.
					row[( QUEUEGRIDHEADER.FILE_NAME ).ToString()] = this._GetFileId() + extension;		// FileName
					row[( QUEUEGRIDHEADER.HOST_DIR ).ToString()] = m_serverPath;		// Server PATH
					row[( QUEUEGRIDHEADER.LOCAL_DIR ).ToString()] = m_localCachePath;		// Local FilePath
					row[( QUEUEGRIDHEADER.FILE_WORK ).ToString()] = TRANSFERMODE.FILE_DOWNLOAD;			// Type
					row[( QUEUEGRIDHEADER.FILE_STATUS ).ToString()] = m_Resource.GetString( "UI_TRANSFER_WAIT" );
					row[( QUEUEGRIDHEADER.TRANSFER_STATE ).ToString()] = TRANSFERSTATE.TRANSFER_WAIT;

					m_thumbNailTable.Rows.Add(row);
				}

			}
			catch(Exception ex)
			{
				// Any failure, including a null ThumbNailTable, is only logged and that image is
				// skipped.
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(ThumbnailDownloadList), ex.Message);
			}
		} // _InsertThumbNailQueue


		/// <summary>
		/// 파일 ID를 유니크하게 발생시킴. 
		/// </summary>
		/// <returns></returns>
		private string _GetFileId()
		{
			// The product of (byte + 1) over the sixteen GUID bytes overflows long and wraps
			// silently, since the code is unchecked by default.
			long fileHash = 1;
			Guid guid = Guid.NewGuid();
			
			foreach( byte b in guid.ToByteArray())
				fileHash *= b+1;

			// Subtracting the current ticks and printing as hex gives a text id; a negative result
			// prints as sixteen hex digits in two's complement.
			return String.Format("{0:x}", fileHash - DateTime.Now.Ticks);

		} // _GetFileId

		

		/// <summary>
		/// 초기화 
		/// </summary>
		public ServerThumbnailManager()
		{
		}
		
    } //class END
    
} // NameSpace end 
