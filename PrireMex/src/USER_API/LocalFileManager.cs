using System;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Runtime;
using System.Collections;
using System.Security.Permissions;
using Infragistics.Win.UltraWinListView;
using UI_API;

namespace USER_API
{
	internal class ClipBoardItem
	{
		/// <summary>
		///  Move Path 
		/// </summary>
		public string LocalPath
		{
			get
			{ return m_localPath; }
			set
			{ m_localPath = value; }
		}

		/// <summary>
		/// 파일 아이템 타입 
		/// </summary>
		public UI_API.ListViewConst.ListViewItemType ItemType
		{
			get 
			{ return m_itemType; }
			set 
			{ m_itemType = value; }
		}
				
		/// <summary>
		/// COPY, MOVE의 Flag 값
		/// </summary>
		public EDITMODE EditMode
		{
			get { return m_editMode;}
			set	{ m_editMode = value;}
		}

		/// <summary>
		///  아이템 이름
		/// </summary>
		public string ItemName
		{
			get{ return m_itemName;}
			set{ m_itemName = value;}
		}
		
		private string m_localPath = string.Empty;
		/// <summary>
		/// This field is public, so callers can bypass ItemName.
		/// </summary>
		public string m_itemName = string.Empty;
		private UI_API.ListViewConst.ListViewItemType m_itemType = ListViewConst.ListViewItemType.FILE_ITEM;
		private EDITMODE m_editMode = EDITMODE.NONE;
		
    } //  ClipBoardItem Clss

	/// <summary>
    /// 로컬 클립보드 관리자
	/// </summary>
    internal class LocalClipBoard
	{
		/// <summary>
		///  ClipBoardList 정보 
		/// </summary>
		public System.Collections.ArrayList GetClipBoardList
		{
			get { return m_clipboardList; }
		}

		/// <summary>
		/// Lazy creation is not locked, so the first access must happen from one thread.
		/// </summary>
		private static LocalClipBoard m_instance;
		private System.Collections.ArrayList m_clipboardList = new System.Collections.ArrayList();

		/// <summary>
		/// 로컬 클립보드 관리자 인스턴스를 얻어온다. 
		/// </summary>
		public static LocalClipBoard Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new LocalClipBoard();
				}
				return m_instance;
			}
		}

		/// <summary>
		/// Clip Board 옵션을 설정한다. 
		/// </summary>
		/// <param name="localPath"></param>
		/// <param name="itemType"></param>
		/// <param name="editMode"></param>
		public void AddClipBoard(string localPath, ListViewConst.ListViewItemType itemType, EDITMODE editMode)
		{
			ClipBoardItem item = new ClipBoardItem();

			item.LocalPath = localPath;
			item.ItemType = itemType;
			item.EditMode = editMode;
			
			m_clipboardList.Add(item);
		}

		/// <summary>
		/// 클립보드 정보를 설정한다. 
		/// </summary>
		/// <param name="item"></param>
		public void AddClipBoard(ClipBoardItem item)
		{
			m_clipboardList.Add(item);
		}
		
		/// <summary>
		/// ClipBoard에 Item이 있는지 조사한다. 
		/// </summary>
		/// <returns></returns>
		public bool ExistsCblipBoard()
		{
			// A negative count is impossible, so this is the same as checking Count == 0.
			if(m_clipboardList.Count <= 0)
				return false;

			return true;
		}
		
		/// <summary>
		/// Clip Board를 초기화 한다. 
		/// </summary>
		public void ReSet()
		{
			lock(m_clipboardList.SyncRoot)
			{
				m_clipboardList.Clear();
			}
		}
		
		/// <summary>
		/// UltraListView 
		/// </summary>
		/// <param name="sender"></param>
		public void InsertClipBoard(Infragistics.Win.UltraWinListView.UltraListView sender, EDITMODE editMode, string localPath)
		{
			// Each InsertClipBoard overload replaces the clipboard contents instead of appending
			// to them.
			lock(m_clipboardList.SyncRoot)
			{

				// List Item 개수만큼 체크하여 해당 Item에 보낸다. 
				m_clipboardList.Clear();

				foreach(UltraListViewItem item in sender.Items)
				{

					if(item.IsSelected)
					{
						// Every selected item must have a COL_TYPE subitem whose Tag is a
						// ListViewItemType, or the cast throws.
						ListViewConst.ListViewItemType orgItemType = (ListViewConst.ListViewItemType)item.SubItems["COL_TYPE"].Tag;

						// Up Foler, Root Folder 제외 
						if(orgItemType != ListViewConst.ListViewItemType.UP_ITEM)
						{
							ClipBoardItem clip = new ClipBoardItem();
							
							clip.EditMode = editMode;
							clip.LocalPath = localPath;
							clip.ItemName = item.Text;
						
							if(orgItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
							{
								clip.ItemType = ListViewConst.ListViewItemType.FOLDER_ITEM;
							}
							else
							{
								clip.ItemType = ListViewConst.ListViewItemType.FILE_ITEM;
							}
						
							// Add Clip Item 
							AddClipBoard( clip );
						}
					}
				}
			}
		}
		
		/// <summary>
		/// ListView에 설정한다. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="editMode"></param>
		/// <param name="localPath"></param>
		public void InsertClipBoard(System.Windows.Forms.ListView sender, EDITMODE editMode, string localPath)
		{
			// Subitem 6 must carry the ListViewItemType in its Tag for this view's column layout.
			int nColIndex = (int)ListViewConst.LocalListViewHeader.COL_TYPE;
			lock(m_clipboardList.SyncRoot)
			{
				// List Item 개수만큼 체크하여 해당 Item에 보낸다. 
				m_clipboardList.Clear();

				foreach( ListViewItem item in sender.Items )
				{
					if(item.Selected == true)
					{
						ListViewConst.ListViewItemType orgItemType = (ListViewConst.ListViewItemType)item.SubItems[nColIndex].Tag;

						// Up Foler, Root Folder 제외 
						if(orgItemType != ListViewConst.ListViewItemType.UP_ITEM)
						{
							ClipBoardItem clip = new ClipBoardItem();
							
							clip.EditMode = editMode;
							clip.LocalPath = localPath;
							clip.ItemName = item.Text;
						
							if(orgItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
							{
								clip.ItemType = ListViewConst.ListViewItemType.FOLDER_ITEM;
							}
							else
							{
								clip.ItemType = ListViewConst.ListViewItemType.FILE_ITEM;
							}
						
							// Add Clip Item 
							AddClipBoard(clip);
						}
					}
				}
			}
		}

		/// <summary>
		/// 하위 폴더를 붙여넣을 수 없음. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="editMode"></param>
		/// <param name="targetFolder"></param>
		/// <param name="localPath"></param>
		public void InsertClipBoard(ListView sender, EDITMODE editMode, string targetFolder,  string localPath)
		{
			int nColIndex = (int)ListViewConst.LocalListViewHeader.COL_TYPE;
			lock(m_clipboardList.SyncRoot)
			{
				// List Item 개수만큼 체크하여 해당 Item에 보낸다. 
				m_clipboardList.Clear();

				foreach( ListViewItem item in sender.Items )
				{
					if(item.Selected == true)
					{
						ListViewConst.ListViewItemType orgItemType = (ListViewConst.ListViewItemType)item.SubItems[nColIndex].Tag;

						// Up Foler, Root Folder 제외 
						if(orgItemType != ListViewConst.ListViewItemType.UP_ITEM)
						{
							// 자기 자신 폴더에 넣을 수 없다. 
							if(orgItemType == ListViewConst.ListViewItemType.FOLDER_ITEM && targetFolder == item.Text)
								continue;
							
							// Clip Board
							ClipBoardItem clip = new ClipBoardItem();
							
							clip.EditMode = editMode;
							clip.LocalPath = localPath;
							clip.ItemName = item.Text;
						
							if(orgItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
							{
								clip.ItemType = ListViewConst.ListViewItemType.FOLDER_ITEM;
							}
							else
							{
								clip.ItemType = ListViewConst.ListViewItemType.FILE_ITEM;
							}
						
							// Add Clip Item 
							AddClipBoard(clip);
						}
					}
				}
			}
		}

		/// <summary>
		/// UltraTree <-> ListView 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="editMode"></param>
		/// <param name="localPath"></param>
		public void InsertClipBoard(Infragistics.Win.UltraWinTree.UltraTree sender, EDITMODE editMode, string localPath)
		{
			lock( this.m_clipboardList.SyncRoot )
			{
				// List Item 개수만큼 체크하여 해당 Item에 보낸다. 
				m_clipboardList.Clear();


				// An empty selection still leaves the clipboard cleared, since Clear runs first.
				if(sender.SelectedNodes.Count == 0)
					return;

				UI_API.DriveType type = (UI_API.DriveType)sender.SelectedNodes[0].Override.Tag;
				

				// Desktop, My Computer and Unknown nodes are not real folders, so they are not
				// copied.
				if(type == UI_API.DriveType.DeskTop)
					return;

				if(type == UI_API.DriveType.MyComputer)
					return;

				if(type == UI_API.DriveType.Unknown)
					return;

				
				ClipBoardItem clip = new ClipBoardItem();
							
				clip.EditMode = editMode;
				clip.LocalPath = localPath;
				clip.ItemType = ListViewConst.ListViewItemType.FOLDER_ITEM;
				// An empty ItemName marks a whole tree folder; EditPasteClipBoard then uses
				// LocalPath itself as the source.
				clip.ItemName = "";
						
				// Add Clip Item 
				AddClipBoard(clip);
			}
		}
		
		/// <summary>
		/// Clip Board에 설정된 Orginal Path를 얻어온다. 
		/// </summary>
		/// <returns></returns>
		public string GetOrignalPath()
		{
			// Every item added by one InsertClipBoard call shares the same path and mode, so the
			// first item stands for the whole list.
			if(m_clipboardList.Count > 0)
			{
				ClipBoardItem item = (ClipBoardItem)m_clipboardList[0];
				return item.LocalPath;
			}
			return "";
		}

		/// <summary>
		/// Clip Board에 설정된 Edit Mode 정보를 얻어온다. 
		/// </summary>
		/// <returns></returns>
		public EDITMODE GetEditMode()
		{
			if(m_clipboardList.Count > 0)
			{
				ClipBoardItem item = (ClipBoardItem)m_clipboardList[0];
				return item.EditMode;
			}
			return EDITMODE.NONE;
		}

		/// <summary>
		/// Clip Board 정보를 받아 EditMode에 따라 Copy, Move를 수행한다. 
		/// </summary>
		/// <param name="targetPath"></param>
		public bool EditPasteClipBoard(string targetPath)
		{
			try
			{
				bool isSuccess = false;
				lock(m_clipboardList.SyncRoot)
				{
					LocalFileSystemManager manager = new LocalFileSystemManager();

					string typeFullPath = string.Empty;
					string targetFullPath = string.Empty;

					// isSuccess becomes true if any single item succeeds, so a partial failure
					// still returns true.
					foreach(ClipBoardItem item in m_clipboardList)
					{
						// 하위 폴더를 상위폴더로 이동시키는 경우 처리 
						if(item.ItemName == "")
						{
							typeFullPath = item.LocalPath;
							// For a tree folder the target is the target path plus the source's
							// last name part, e.g. C:\a\b into D:\x gives D:\x\b.
							targetFullPath = targetPath + "\\" + Path.GetFileName(typeFullPath);
						}
						else
						{
							typeFullPath = item.LocalPath + "\\" + item.ItemName;
							targetFullPath = targetPath + "\\" + item.ItemName;
						}

						// 같은 폴더에서 이동, 복사 처리 제외 
						if( targetFullPath == typeFullPath)
							continue;
					
						if(item.EditMode == EDITMODE.FILE_COPY)
						{
							// Copy
							if(manager.FileCopy(typeFullPath, targetFullPath) == true)
								isSuccess = true;
						}
						else
						{
							// Move
							if(manager.FileMove(typeFullPath, targetFullPath) == true)
								isSuccess = true;
						}
					}
				}
				return isSuccess;
			}
			catch 
			{
				return false;

			}
		}
		
		/// <summary>
		/// 붙여넣기 체크 
		/// </summary>
		/// <param name="targetPath"></param>
		/// <returns></returns>
		public string CheckPasteEnable(string targetPath)
		{
			try
			{
				if(m_clipboardList.Count == 0)
					return "MSG_PASTE_SUBFOLDER";

                // Only a copied folder can hold the target: a tree folder is LocalPath itself (empty
                // ItemName), a list item is LocalPath + "\\" + ItemName.
                foreach(ClipBoardItem item in m_clipboardList)
                {
                    if(item.ItemType != ListViewConst.ListViewItemType.FOLDER_ITEM)
                        continue;

                    string orgPath = (item.ItemName == "") ? item.LocalPath : item.LocalPath + "\\" + item.ItemName;
			
                    // This searches every subdirectory of the source; a large tree makes the paste
                    // check slow.
                    string[] directories = Directory.GetDirectories(orgPath + "\\", "*", SearchOption.AllDirectories);
                    for(int i=0; i<directories.Length; i++)
                    {
                        // The exact string must match what Directory.GetDirectories returns, including
                        // case and a trailing slash.
                        if( targetPath == directories[i])
                        {
                            return "MSG_PASTE_SUBFOLDER";
                        }
                    }
                }
			
                return "";
			
			}
			catch(Exception ex)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR,typeof(LocalClipBoard), ex.Message);
				// On an I/O error, such as a deleted source, an empty string is returned, meaning
				// the paste is allowed.
				return "";
			}
		}
	} // Class End 
} // Namespace End 
