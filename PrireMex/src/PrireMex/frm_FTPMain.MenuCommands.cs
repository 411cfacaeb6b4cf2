/*
 * Routes toolbar, popup-menu and main-menu clicks to the form's file and FTP operations by
 * comparing the clicked tool's Key string. Toolbar and popup commands choose their target pane
 * from the Tag of the shared "POPUPTOOL_COMMON_UI" popup, which the code compares with control
 * names. Main-menu commands instead compare the focused control's Name, so the same action can
 * resolve to a different pane depending on how it was invoked. Shared state touched here includes
 * the transfer mode in m_envConfig, the LocalClipBoard and ImageListManager singletons, and the
 * transfer queue table m_ftpQueueTable. Copy and cut only fill the clipboard; _EditPaste later
 * performs the copy or move and tidies the local tree.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Collections.Generic;
using System.Data;

using USER_API;
using UI_API;

using Dart.PowerTCP.Ftp;


using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;

namespace PrireMex
{
	public partial class frm_FTPMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Central handler for the main toolbar and its popup menus. The branches are an if/else
		/// chain on e.Tool.Key, so only the first matching key runs and an unknown key does
		/// nothing.
		/// </summary>
		private void ToolbarsManager_Main_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "TOOLBUTTON_LISTVIEW_LIST")
			{
				// Every non-thumbnail view switch calls _ThumbNailFreeRelease first, before either
				// list view changes its View or image list.
				_ThumbNailFreeRelease();

				// View is only assigned when it differs, so a pane already in List view is left
				// untouched.
				if (lsv_Local.View != System.Windows.Forms.View.List)
				{
					this.lsv_Local.View = System.Windows.Forms.View.List;
				}
				if (this.lsv_Server.View != System.Windows.Forms.View.List)
				{
					this.lsv_Server.View = System.Windows.Forms.View.List;
				}
			}
			else if (e.Tool.Key == "TOOLBUTTON_LISTVIEW_ICON")
			{
				_ThumbNailFreeRelease();

				// Icon view binds the large local and FTP image lists from the ImageListManager
				// singleton to the two panes.
				ImageListManager mgr = ImageListManager.Instance;
				this.lsv_Local.LargeImageList = mgr.LocalImageLarge;
				if (this.lsv_Local.View != System.Windows.Forms.View.LargeIcon)
				{
					this.lsv_Local.View = System.Windows.Forms.View.LargeIcon;
				}
				this.lsv_Server.LargeImageList = mgr.FtpImageLarge;
				if (this.lsv_Server.View != System.Windows.Forms.View.LargeIcon)
				{
					this.lsv_Server.View = System.Windows.Forms.View.LargeIcon;
				}
			}
			else if (e.Tool.Key == "TOOLBUTTON_LISTVIEW_DETAIL")
			{
				_ThumbNailFreeRelease();

				// Detail view assigns the small image lists to LargeImageList, so each pane's
				// LargeImageList always changes when this view is chosen.
				ImageListManager mgr = ImageListManager.Instance;
				this.lsv_Local.LargeImageList = mgr.LocalImageSmall;
				if (this.lsv_Local.View != System.Windows.Forms.View.Details)
				{
					this.lsv_Local.View = System.Windows.Forms.View.Details;
				}
				this.lsv_Server.LargeImageList = mgr.FtpImageSmall;
				if (this.lsv_Server.View != System.Windows.Forms.View.Details)
				{
					this.lsv_Server.View = System.Windows.Forms.View.Details;
				}
			}
			else if (e.Tool.Key == "TOOLBUTTON_THUMBNAIL_LIST")
			{
				// Each pane is switched to thumbnails independently, and only if the manager
				// reports it is not already in thumbnail view.
				ImageListManager mgr = ImageListManager.Instance;
				if (!mgr.IsServerListViewThumbNail(this.lsv_Server)) { _SetServerThumbNailView(); }
				if (!mgr.IsLocalListViewThumbNail(this.lsv_Local)) { this._SetLocalThumbNailView(); }
			}
			else if (e.Tool.Key == "TOOLBARBUTTON_LAYOUT_VERTICAL")
			{
				_SetDock(FTPUILAYOUT.LAYOUT_VERTICAL);
			}
			else if (e.Tool.Key == "TOOLBARBUTTON_LAYOUT_HORIZONTAL")
			{
				_SetDock(FTPUILAYOUT.LAYOUT_HORIZONTAL);
			}
			else if (e.Tool.Key == "BUTTONTOOL_SITEMAP")
			{
				_OpenSiteManager();
			}
			else if (e.Tool.Key == "BUTTONTOOL_FTPCONNECT")
			{
				_DirectConnectSite();
			}
			else if (e.Tool.Key == "BUTTONTOOL_FTPCLOSE")
			{
				_CloseFtpConnection();
			}
			// file Upload
			else if (e.Tool.Key == "BUTTONTOOL_FILE_UPLOAD")
			{
				_FileUpload();
			}
			// file Down
			else if (e.Tool.Key == "BUTTONTOOL_FILE_DOWNLOAD")
			{
				_FileDownLoad();
			}
			// Change Mode
			else if (e.Tool.Key == "TOOLBUTTON_ASCII_MODE" || e.Tool.Key == "TOOLBUTTON_BINARY_MODE" || e.Tool.Key == "TOOLBUTTON_AUTO_MODE")
			{
				// The three mode buttons share one branch; the chosen mode is only stored in
				// m_envConfig.FtpTransMode, and no transfer starts here.
				if (e.Tool.Key == "TOOLBUTTON_ASCII_MODE")
				{
					m_envConfig.FtpTransMode = FTPTRANSFERMODE.FTP_ASCII_MODE;
				}
				else if (e.Tool.Key == "TOOLBUTTON_BINARY_MODE")
				{
					m_envConfig.FtpTransMode = FTPTRANSFERMODE.FTP_BINARY_MODE;
				}
				else if (e.Tool.Key == "TOOLBUTTON_AUTO_MODE")
				{
					m_envConfig.FtpTransMode = FTPTRANSFERMODE.FTP_AUTO_MODE;
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_FTP_DOWNLOAD.ToString())
			{
				// The popup's Tag is read as the Name of the pane the menu belongs to.
				// Tag.ToString() needs a non-null Tag.
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Tree_Server downloads with true; any other key, including local panes, downloads
				// with false. Both use GetLocalPath as the destination.
				if (key == Tree_Server.Name)
				{
					this._ExecuteDownLoad(true, GetLocalPath());
				}
				else
				{
					this._ExecuteDownLoad(false, GetLocalPath());
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_FTP_UPLOAD.ToString())
			{
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Upload is only handled for the two local panes: the list view passes false and
				// the tree passes true. Any other key does nothing.
				if (key == lsv_Local.Name)
				{
					this._ExecuteUpload(false, GetServerPath());
				}
				else if (key == Tree_Local.Name)
				{
					this._ExecuteUpload(true, GetServerPath());
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_RENAME.ToString())
			{
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Rename starts in-place editing on the first selected node or item of the pane
				// named by the Tag. It indexes [0], so that pane needs at least one selection.
				if (key == Tree_Server.Name)
				{
					Tree_Server.SelectedNodes[0].BeginEdit();
				}
				else if (key == Tree_Local.Name)
				{
					Tree_Local.SelectedNodes[0].BeginEdit();
				}
				else if (key == lsv_Local.Name)
				{
					lsv_Local.SelectedItems[0].BeginEdit();
				}
				else if (key == lsv_Server.Name)
				{
					lsv_Server.SelectedItems[0].BeginEdit();
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_DELETE.ToString())
			{
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Delete goes to _ExecuteFtpRemove for server panes and _DeleteLocalFileSyetem for
				// local panes. In both cases true marks the tree and false the list view.
				if (key == Tree_Server.Name)
				{
					this._ExecuteFtpRemove(true);
				}
				else if (key == lsv_Server.Name)
				{
					this._ExecuteFtpRemove(false);
				}
				else if (key == lsv_Local.Name)
				{
					this._DeleteLocalFileSyetem(false);
				}
				else if (key == Tree_Local.Name)
				{
					this._DeleteLocalFileSyetem(true);
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_NEWFOLDER.ToString())
			{
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Either server pane creates a remote folder. Every other key, including an
				// unmatched one, creates a local folder.
				if (key == Tree_Server.Name || key == lsv_Server.Name)
				{
					this._MakeNewFolder();
				}
				else
				{
					this._MakeNewLocalFolder();
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_REFRESH.ToString())
			{
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				// Refresh follows the same split: either server pane reloads the FTP listing, and
				// anything else rereads the local directory.
				if (key == Tree_Server.Name || key == lsv_Server.Name)
				{
					this._ExecuteRefreshList();
				}
				else
				{
					this._RefreshLocalDirectoryInfo();
				}
			}
			// permission
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_PERMISSION.ToString())
			{
				// Permission runs without checking the popup Tag.
				_SetServerPermission();
			}
			// move
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_MOVE.ToString())
			{
				// Move is only handled for the two server panes. _FtpItemMove receives the control
				// itself, not a flag.
				PopupMenuTool tool = (PopupMenuTool)this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"];
				string key = tool.Tag.ToString();

				if (key == Tree_Server.Name)
				{
					this._FtpItemMove(Tree_Server);
				}
				else if (key == lsv_Server.Name)
				{
					this._FtpItemMove(lsv_Server);
				}
			}
			// TOOLBUTTON_TRANSFER_CANCEL
			// TOOLBUTTON_TRANSFER_ALLCANCEL
			else if (e.Tool.Key == POPUPFTPQUEUE.TOOLBUTTON_TRANSFER_CANCEL.ToString()
				|| e.Tool.Key == POPUPFTPQUEUE.TOOLBUTTON_TRANSFER_ALLCANCEL.ToString())
			{
				// A new FtpQueueCancel is built per click and given the shared m_ftpQueueTable. It
				// then cancels either the selected rows or all rows shown in lsv_transfer.
				FtpQueueCancel obj = new FtpQueueCancel();
				obj.QueueTable = m_ftpQueueTable;

				if (e.Tool.Key == POPUPFTPQUEUE.TOOLBUTTON_TRANSFER_CANCEL.ToString())
				{
					obj.CancelSelectedQueue(this.lsv_transfer);
				}
				else if (e.Tool.Key == POPUPFTPQUEUE.TOOLBUTTON_TRANSFER_ALLCANCEL.ToString())
				{
					obj.CancelAllQueue(this.lsv_transfer);
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_EDIT_COPY.ToString())
			{
				// Copy fills the LocalClipBoard singleton with FILE_COPY, the chosen local pane
				// and the current local path. Server pane keys are ignored, and unlike the Edit
				// menu no selection check is made here.
				string activeControlKey = this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"].Tag.ToString();
				LocalClipBoard clip = LocalClipBoard.Instance;

				if (activeControlKey == lsv_Local.Name)
				{
					clip.InsertClipBoard(lsv_Local, EDITMODE.FILE_COPY, this.GetLocalPath());
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					clip.InsertClipBoard(Tree_Local, EDITMODE.FILE_COPY, this.GetLocalPath());
				}
			}
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_EDIT_CUT.ToString())
			{
				// Cut differs from copy only in FILE_MOVE. The source is not touched until
				// _EditPaste runs.
				string activeControlKey = this.ToolbarsManager_Main.Tools["POPUPTOOL_COMMON_UI"].Tag.ToString();
				LocalClipBoard clip = LocalClipBoard.Instance;

				if (activeControlKey == lsv_Local.Name)
				{
					clip.InsertClipBoard(lsv_Local, EDITMODE.FILE_MOVE, this.GetLocalPath());
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					clip.InsertClipBoard(Tree_Local, EDITMODE.FILE_MOVE, this.GetLocalPath());
				}
			}
			// TOOLBUTTON_EDIT_PASTE
			else if (e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_EDIT_PASTE.ToString())
			{
				// An empty target makes _EditPaste fall back to GetLocalPath.
				this._EditPaste("");
			}
			else if (e.Tool.Key == "MAINMENU_HELF_ABOUT")
			{
				this._ShowAbout();
			}
			else if (e.Tool.Key == "MAINMENU_HELF_GO_SYNELIN")
			{
				// The help links open a fixed web address through xdg-open on Unix and explorer on
				// other platforms.
				System.Diagnostics.Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer", "http://www.vendor-home.example");
			}
			else if (e.Tool.Key == "MAINMENU_HELF_GO_BLOG")
			{
				System.Diagnostics.Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer", "http://www.product-blog.example");
			}
			// COMMONPOPUPITEM.TOOLBUTTON_COPYTAG
			else if(e.Tool.Key == COMMONPOPUPITEM.TOOLBUTTON_COPYTAG.ToString())
			{
				// Copies a tag for the items in lsv_Server using the current server path. When
				// CopyTag returns false, the helper's Error text is shown in a message box.
				ImagehostCopyFileTag copyFileTag = new ImagehostCopyFileTag();
				if (!copyFileTag.CopyTag(this.lsv_Server, GetServerPath()))
				{
					MessageBox.Show(copyFileTag.Error, m_Resource.GetString("APP_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Handles the File menu. The exit and close items both act through this one method.
		/// </summary>
		private void _MenuFile_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "MAINMENU_FILE_SITEMAP")
			{
				this._OpenSiteManager();
			}
			else if (e.Tool.Key == "MAINMENU_FILE_IMAGEHOST")
			{
				this._LoginImageHost();
			}
			else if (e.Tool.Key == "MAINMENU_FILE_EXIT")
			{
				// Exit asks for confirmation, and any answer other than Yes returns without
				// closing the form.
				DialogResult dr = MessageBox.Show(
					m_Resource.GetString("MSG_TERMINATE_CONFIRM"),
					m_Resource.GetString("APP_TITLE"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if (dr != DialogResult.Yes) { return; }
				this.Close();
			}
			else if (e.Tool.Key == "MAINMENU_FILE_CLOSE")
			{
				this._CloseFtpConnection();
			}
		}

		/// <summary>
		/// Handles the Edit menu. Unlike the popup branches, the target pane here is the focused
		/// control (ActiveControl.Name), so focus must be on the intended pane.
		/// </summary>
		private void _MenuEdit_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "MAINMENU_EDIT_NEWFOLDER")
			{
				string activeControlKey = this.ActiveControl.Name;
				if (activeControlKey == Tree_Server.Name || activeControlKey == lsv_Server.Name)
				{
					this._MakeNewFolder();
				}
				else
				{
					this._MakeNewLocalFolder();
				}
			}
			else if (e.Tool.Key == "MAINMENU_EDIT_RENAME")
			{
				// Rename edits the first selected node or item, as in the popup branch.
				string activeControlKey = this.ActiveControl.Name;

				if (activeControlKey == Tree_Server.Name)
				{
					Tree_Server.SelectedNodes[0].BeginEdit();
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					Tree_Local.SelectedNodes[0].BeginEdit();
				}
				else if (activeControlKey == lsv_Local.Name)
				{
					lsv_Local.SelectedItems[0].BeginEdit();
				}
				else if (activeControlKey == lsv_Server.Name)
				{
					lsv_Server.SelectedItems[0].BeginEdit();
				}
			}
			// MENUFILEITEM.MAINMENU_EDIT_DELETE
			else if (e.Tool.Key == "MAINMENU_EDIT_DELETE")
			{
				string activeControlKey = this.ActiveControl.Name;

				if (activeControlKey == Tree_Server.Name)
				{
					this._ExecuteFtpRemove(true);
				}
				else if (activeControlKey == lsv_Server.Name)
				{
					this._ExecuteFtpRemove(false);
				}
				else if (activeControlKey == lsv_Local.Name)
				{
					this._DeleteLocalFileSyetem(false);
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					this._DeleteLocalFileSyetem(true);
				}
			}
			// MAINMENU_EDIT_COPY
			else if (e.Tool.Key == "MAINMENU_EDIT_COPY")
			{
				string activeControlKey = this.ActiveControl.Name;
				LocalClipBoard clip = LocalClipBoard.Instance;

				if (activeControlKey == lsv_Local.Name)
				{
					// The menu copy and cut first check that the local pane has a selection, so an
					// empty selection leaves the clipboard unchanged.
					if (CheckSelectedItem.IsSelectedBasicListView(lsv_Local))
					{
						clip.InsertClipBoard(lsv_Local, EDITMODE.FILE_COPY, this.GetLocalPath());
					}
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					if (this.m_menuBeforeDropDown.IsSelectedTree(Tree_Local))
					{
						clip.InsertClipBoard(Tree_Local, EDITMODE.FILE_COPY, this.GetLocalPath());
					}
				}
			}
			// MAINMENU_EDIT_CUT
			else if (e.Tool.Key == "MAINMENU_EDIT_CUT")
			{
				string activeControlKey = this.ActiveControl.Name;
				LocalClipBoard clip = LocalClipBoard.Instance;

				if (activeControlKey == lsv_Local.Name)
				{
					if (CheckSelectedItem.IsSelectedBasicListView(lsv_Local))
					{
						clip.InsertClipBoard(lsv_Local, EDITMODE.FILE_MOVE, this.GetLocalPath());
					}
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					if (this.m_menuBeforeDropDown.IsSelectedTree(Tree_Local))
					{
						clip.InsertClipBoard(Tree_Local, EDITMODE.FILE_MOVE, this.GetLocalPath());
					}
				}
			}
			// MAINMENU_EDIT_PASTE
			else if (e.Tool.Key == "MAINMENU_EDIT_PASTE")
			{
				string activeControlKey = this.ActiveControl.Name;
				LocalClipBoard clip = LocalClipBoard.Instance;

				if (activeControlKey == lsv_Local.Name)
				{
					// Both local panes gate the paste on a selection in Tree_Local, not in the
					// list view.
					if (m_menuBeforeDropDown.IsSelectedTree(Tree_Local))
					{
						this._EditPaste("");
					}
				}
				else if (activeControlKey == Tree_Local.Name)
				{
					if (this.m_menuBeforeDropDown.IsSelectedTree(Tree_Local))
					{
						this._EditPaste("");
					}
				}
			}
			// MAINMENU_EDIT_SELECT_ALL()
			else if (e.Tool.Key == "MAINMENU_EDIT_SELECT_ALL")
			{
				string activeControlKey = this.ActiveControl.Name;

				// Select all, inverse and clear only act on the two list views; a focused tree is
				// ignored. The ternary picks lsv_Local when its name matches and lsv_Server
				// otherwise.
				if (activeControlKey == lsv_Local.Name || activeControlKey == lsv_Server.Name)
				{
					ListView lsv = activeControlKey == lsv_Local.Name ? lsv_Local : lsv_Server;
					CheckSelectedItem.SelectAll(lsv);
				}
			}
			// MAINMENU_EDIT_SELECT_INVERSE
			else if (e.Tool.Key == "MAINMENU_EDIT_SELECT_INVERSE")
			{
				string activeControlKey = this.ActiveControl.Name;

				if (activeControlKey == lsv_Local.Name || activeControlKey == lsv_Server.Name)
				{
					ListView lsv = activeControlKey == lsv_Local.Name ? lsv_Local : lsv_Server;
					CheckSelectedItem.SelectInverse(lsv);
				}
			}
			// MAINMENU_EDIT_SELECT_CLEAR
			else if (e.Tool.Key == "MAINMENU_EDIT_SELECT_CLEAR")
			{
				string activeControlKey = this.ActiveControl.Name;

				if (activeControlKey == lsv_Local.Name || activeControlKey == lsv_Server.Name)
				{
					ListView lsv = activeControlKey == lsv_Local.Name ? lsv_Local : lsv_Server;
					lsv.SelectedItems.Clear();
				}
			}
			// MAINMENU_EDIT_REFRESH
			else if (e.Tool.Key == "MAINMENU_EDIT_REFRESH")
			{
				string activeControlKey = this.ActiveControl.Name;
				// Same split as the popup refresh: server panes reload the FTP listing, and any
				// other focus rereads the local directory.
				if (activeControlKey == Tree_Server.Name || activeControlKey == lsv_Server.Name)
				{
					this._ExecuteRefreshList();
				}
				else
				{
					this._RefreshLocalDirectoryInfo();
				}
			}
		}
		
		/// <summary>
		/// Handles the Tool menu. Upload and download go through _FileUpload and _FileDownLoad,
		/// which also use the focused control.
		/// </summary>
		private void _MenuTool_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "MAINMENU_TOOL_UPLOAD")
			{
				this._FileUpload();
			}
			else if (e.Tool.Key == "MAINMENU_TOOL_DOWNLOAD")
			{
				this._FileDownLoad();
			}
			else if (e.Tool.Key == "MAINMENU_TOOL_MOVE")
			{
				string activeControlKey = this.ActiveControl.Name;
				if (activeControlKey == Tree_Server.Name)
				{
					this._FtpItemMove(Tree_Server);
				}
				else if (activeControlKey == lsv_Server.Name)
				{
					this._FtpItemMove(lsv_Server);
				}
			}
			else if (e.Tool.Key == "MAINMENU_TOOL_SET_SERVERPATH")
			{
			}
			else if (e.Tool.Key == "MAINMENU_TOOL_SET_LOCALPATH")
			{
			}
			// permission
			else if (e.Tool.Key == "MAINMENU_TOOL_PERMISSION")
			{
				this._SetServerPermission();
			}
		}

		/// <summary>
		/// Handles the Config menu; only the environment item is recognised.
		/// </summary>
		private void _MenuConfig_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (e.Tool.Key == "MAINMENU_CONFIG_ENVIROMENT")
			{
				this._ShowEnviroment();
			}
		}

		/// <summary>
		/// Uploads from whichever local pane has focus. The tree uses _ExecuteUpload(true) to the
		/// server path, while the list view has its own path through _UploadFromListView. With
		/// focus anywhere else nothing happens.
		/// </summary>
		private void _FileUpload()
		{
			if (this.ActiveControl == Tree_Local)
			{
				_ExecuteUpload(true, GetServerPath());
			}
			else if (this.ActiveControl == lsv_Local)
			{
				this._UploadFromListView();
			}
		}

		/// <summary>
		/// Mirror of _FileUpload: the server tree downloads to the local path, and the server list
		/// view uses _DownLoadFromListView.
		/// </summary>
		private void _FileDownLoad()
		{
			if (this.ActiveControl == Tree_Server)
			{
				_ExecuteDownLoad(true, GetLocalPath());
			}
			else if (this.ActiveControl == lsv_Server)
			{
				this._DownLoadFromListView();
			}
		}

		/// <summary>
		/// Completes a pending copy or cut from LocalClipBoard into targetPath. Every exception is
		/// logged through AppEventLog and not shown to the user.
		/// </summary>
		private void _EditPaste(string targetPath)
		{
			try
			{
				LocalClipBoard clip = LocalClipBoard.Instance;
				// With nothing on the clipboard, paste returns without doing anything.
				if (!clip.ExistsCblipBoard())
				{
					return;
				}

				// Do Clipboard
				EDITMODE mode = clip.GetEditMode();
				// An empty targetPath means the current local path; both callers in this file pass
				// "".
				if (targetPath == "") { targetPath = GetLocalPath(); }
				bool result = clip.EditPasteClipBoard(targetPath);
				if (result)
				{
					if (mode == EDITMODE.FILE_COPY)
					{
						// A copy only needs the local listing reread, since the sources are still
						// in place.
						_RefreshLocalDirectoryInfo();
					}
					else
					{
						// tree list delete
						ArrayList list = clip.GetClipBoardList;
						foreach (ClipBoardItem item in list)
						{
							// Only non-file entries are checked, because only folders have nodes
							// in Tree_Local and the navigation bar.
							if (item.ItemType != ListViewConst.ListViewItemType.FILE_ITEM)
							{
								// An empty ItemName means the entry is the folder at LocalPath
								// itself. For example, LocalPath "C:\\a" and ItemName "b" give
								// "C:\\a\\b".
								string sourcePath = item.ItemName == "" ? item.LocalPath : item.LocalPath + "\\" + item.ItemName;

								// check dir
								if (!Directory.Exists(sourcePath))
								{
									UltraTreeNode nodeSoruce = Tree_Local.GetNodeByKey(sourcePath);
									if (nodeSoruce != null)
									{
										// The navigation bar location is found from the node's
										// FullPath before the node is removed from the tree.
										UltraNavigationBarLocation locSorece = NavigationBar_Local.FromFullPath(nodeSoruce.FullPath);
										nodeSoruce.Remove();
										if (locSorece != null)
										{
											// The location is removed from its parent's Locations
											// collection and then disposed.
											locSorece.Parent.Locations.Remove(locSorece);
											locSorece.Dispose();
										}
									}
								}
							}
						}

						_RefreshLocalDirectoryInfo();
					}

					// The clipboard is reset only after a successful paste; if the paste fails,
					// the entries stay for another attempt.
					clip.ReSet();
				}
			}
			catch (Exception e)
			{
				AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(frm_FTPMain), e.Message);
			}
		}
	}
}
