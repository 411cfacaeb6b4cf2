/*
 * Deletes the entries selected in an FTP file ListView from the server, sending each folder or
 * file row to FTPUserCommand according to its type column. FtpListView must be assigned before
 * RemoveSelectedItems, and any failure becomes a false result with its message kept in ErrorMsg.
 */
using System;
using System.Windows.Forms;

namespace USER_API
{
	class FtpCommandList
	{
		private ListView	m_serverListView;
		private string		m_serverPath		= string.Empty;
		private string		m_errorMsg			= string.Empty;

		public ListView FtpListView
		{
			set
			{
				m_serverListView = value;
			}
		}

		#region 파라메타
		public string ErrorMsg
		{
			get
			{
				return m_errorMsg;
			}
		}
		#endregion

		/// <summary>
		/// 선택된 아이템들을 삭제 합니다
		/// </summary>
		public bool RemoveSelectedItems(string serverPath)
		{
			try
			{
				FTP_API.FTPUserCommand ftpUserCmd = new FTP_API.FTPUserCommand();

				m_serverPath = serverPath;

				int itemTypeIndex = (int)UI_API.ListViewConst.FtpListViewHeader.COL_TYPE;

				foreach(ListViewItem listItem in m_serverListView.Items)
				{
					if(listItem.Selected)
					{
						string itemType = listItem.SubItems[itemTypeIndex].Text;
						if(itemType == UI_API.ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
						{
							// Avoids a double slash at the root: "/" with "img" gives "/img",
							// while "/a" gives "/a/img".
							string selectedPath = serverPath == "/" ? serverPath + listItem.Text : serverPath + '/' + listItem.Text; 
							ftpUserCmd.RemoveDir(selectedPath);
						}
						else if(itemType == UI_API.ListViewConst.ListViewItemType.FILE_ITEM.ToString())
						{
							ftpUserCmd.RemoveFile(serverPath, listItem.Text);
						}
					}
				}

				// True also when nothing was selected; rows whose type is neither folder nor file
				// are skipped.
				return true;
			}
			catch(Exception e)
			{
				// The first failure ends the loop, so items deleted before it stay deleted.
				m_errorMsg = e.Message;
				return false;
			}
		}

		/// <summary>
		/// 선택된 폴더아이템들을 삭제 합니다
		/// </summary>
		public bool RemoveSelectedFolder(string deletePath)
		{
			try
			{
				FTP_API.FTPUserCommand ftpUserCmd = new FTP_API.FTPUserCommand();

				ftpUserCmd.RemoveDir(deletePath);

				return true;
			}
			catch(Exception e)
			{
				m_errorMsg = e.Message;
				return false;
			}
		}
	}
}
