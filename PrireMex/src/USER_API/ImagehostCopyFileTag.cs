/*
 * Copies an HTML snippet that points to the selected server file onto the clipboard, choosing the
 * kind of snippet from the file's extension. CopyTag checks the selection, builds the file's
 * server path, and calls one of three builders. Each builder inserts the main FTP session's user
 * name and that path into a URL template. Failures are reported through a false return and the
 * Error text.
 */
using System;

using System.Windows.Forms;

using UI_API;
using FTP_API;

namespace USER_API
{
	/// <summary>
	/// 이미지호스트 파일에 대한 TAG를 복사 한다
	/// </summary>
	internal class ImagehostCopyFileTag
	{
		private string m_errorMsg = string.Empty;
        private string m_hostPath = string.Empty;
        private string m_fileName = string.Empty;
        private string m_fullPath = string.Empty;

		public string Error
		{
			get { return m_errorMsg; }
		}

		/// <summary>
		/// Only the first selected item is used, and its type column must be tagged as a file;
		/// otherwise the thrown message ends up in Error. Example: hostPath "/img" with "a.jpg"
		/// gives "/img/a.jpg", and hostPath "/" gives "/a.jpg". The three extension checks run in
		/// order, and the first match decides.
		/// </summary>
		public bool CopyTag( ListView sender, string hostPath )
		{
			try
			{
				if ( sender.SelectedItems.Count == 0 )
				{
					throw new Exception("선택된 파일이 없습니다");
				}

				int _index = (int)ListViewConst.FtpListViewHeader.COL_TYPE;

				if ( (ListViewConst.ListViewItemType)sender.SelectedItems[ 0 ].SubItems[ _index ].Tag
					!= ListViewConst.ListViewItemType.FILE_ITEM )
				{
					throw new Exception("선택된 파일이 없습니다");
				}

                m_fileName = sender.SelectedItems[ 0 ].Text;
                m_hostPath = hostPath;

                m_fullPath = ( m_hostPath == "/" ? m_hostPath + m_fileName : m_hostPath + "/" + m_fileName );

                if ( FileUtils.IsImageFileExtension( m_fileName ) )
                {
                    this._makeImageTag();
                }
                else if ( FileUtils.IsFlashFileExtension( m_fileName ) )
                {
                    this._makeFlashTag();
                }
                else if ( FileUtils.IsHtmlFileExtension( m_fileName ) )
                {
                    this._makeHtmlTag();
                }
                else
                {
                    m_errorMsg = "TAG 복사를 지원하지 않는 파일 형식 입니다";
                    return false;
                }

                // True means a builder was called. The builders swallow their own exceptions, so a
                // failed clipboard write still returns true.
                return true;
			}
			catch ( Exception exp__ )
			{
				m_errorMsg = exp__.Message;
				return false;
			}
		}

        private void _makeImageTag()
        {
            try
            {
                FTPSessionManager _ftpSessionMg = FTPSessionManager.Instance;
                string _imagehostId = _ftpSessionMg.MainFtpSession.Username;

                // 이미지 호스트 태그 복사
                string _tag = "<img src=\"http://{0}.imagehost.example{1}\">";
                // {0} takes the main session's user name and {1} takes the file's full server
                // path, which starts with "/".
                _tag = String.Format( _tag, _imagehostId, m_fullPath );

                // Clipboard.SetText throws when it is not called on an STA thread, and that
                // exception is swallowed here as well.
                Clipboard.SetText( _tag ); 
            }
            catch { }
        }

        private void _makeFlashTag()
        {
            try
            {
                FTPSessionManager _ftpSessionMg = FTPSessionManager.Instance;
                string _imagehostId = _ftpSessionMg.MainFtpSession.Username;

                // 이미지 호스트 태그 복사
                string _tag = "<EMBED src=http://{0}.imagehost.example{1} quality=high width= height= "
                            + "TYPE='application/x-shockwave-flash' "
                            + "PLUGINSPAGE='http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash'></EMBED>";

                // Same placeholders as the image tag, placed in an EMBED tag with an empty width
                // and height.
                _tag = String.Format( _tag, _imagehostId, m_fullPath );

                Clipboard.SetText( _tag );
            }
            catch { }
        }

        private void _makeHtmlTag()
        {
            try
            {
                FTPSessionManager _ftpSessionMg = FTPSessionManager.Instance;
                string _imagehostId = _ftpSessionMg.MainFtpSession.Username;

                // 이미지 호스트 태그 복사
                string _tag = "<iframe src=\"http://{0}.imagehost.example{1}\">";
                _tag = String.Format( _tag, _imagehostId, m_fullPath );

                Clipboard.SetText( _tag );
            }
            catch { }
        }
	}
}
