/*
 * Handles renaming by label editing in the main form's local and server list views and folder
 * trees. Each "before" handler refuses the edit for items that cannot be renamed: the up-folder
 * entry, non-folder tree nodes, the server root, or any server item while the main FTP session
 * cannot take a command. Otherwise it switches off the form's Delete shortcut, which the list
 * views' after handlers and Tree_AfterLabelEdit switch back on. An item whose path is in the
 * form's transfer queue table is never renamed. Local items are moved with Directory.Move or
 * File.Move, and server items go through _ReNameServerItem, which sends the FTP rename and then
 * updates the cache. Results and error text go back to the form through ListView_ItemLabelEdited
 * or Tree_ItemLabelEdited, and exceptions are written to the application event log.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;
using System.Reflection;
using FTP_API;
using PrireMex;

namespace UI_API {
	/// <summary>
	/// Item 이벤트 라벨 수정 코드.
	/// </summary>
	internal class ItemLabelEditEventManager {
		/// <summary>
		/// The form whose queue table, current paths and callbacks every handler uses; it is set
		/// once by the constructor.
		/// </summary>
		private frm_FTPMain m_form = null;
		/// <summary>
		/// Reads the localized message texts (MSG_TRANSFER_FOLDER, MSG_NOTFOUND_FILE and the
		/// others) from the assembly's embedded resources.
		/// </summary>
		private ResourceManager m_Resource = new System.Resources.ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());
	
		/// <summary>
		/// Last server-side error text, set by BasicServerListView_AfterLabelEdit and by
		/// _ReNameServerItem, and exposed through ErrorMsg.
		/// </summary>
		private string m_errorMsg = string.Empty;
		private string m_itemOldName = string.Empty;
		public string ErrorMsg {
			get { return m_errorMsg; }
		}

		public ItemLabelEditEventManager(frm_FTPMain delegateForm) {
			m_form = delegateForm;
		}

		/// <summary>
		/// 로컬 EditMode돌입 이벤트.
		/// </summary>
		public void BasicLocalListView_BeforeLabelEdit(object sender, LabelEditEventArgs e) {
			// Any exception here is swallowed, so the edit then goes ahead without being
			// cancelled.
			try {
				ListView item = sender as ListView;
				// The hidden COL_TYPE sub-item holds the item kind as an enum name, compared below
				// with UP_ITEM.
				string itemType = item.Items[e.Item].SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;
				//상위폴더.
				if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString()) {
					// The parent-folder entry is not a real item, so its label can never be
					// edited.
					e.CancelEdit = true;
					return;
				}
				// The Delete shortcut stays off for as long as the edit lasts;
				// BasicLocalListView_AfterLabelEdit turns it back on.
				m_form.ChangeShortcutDelkey(false);
			}
			catch {
			}
		}

		/// <summary>
		/// 로컬 EditMode에서 파일 명 변경.
		/// </summary>
		public void BasicLocalListView_AfterLabelEdit(object sender, LabelEditEventArgs e) {
			try {
				// The shortcut is restored first, so it comes back on even when the edit is
				// refused or throws below.
				m_form.ChangeShortcutDelkey(true);
				ListView item = sender as ListView;
				string errorMsg = string.Empty;
				bool doingReName = false;

				// WinForms passes a null Label when the user leaves the text unchanged or presses
				// Escape; an empty name is refused as well, so the old label stays.
				if (e.Label == "" || e.Label == null) {
					e.CancelEdit = true;
					return;
				}

				string oldPath = item.Items[e.Item].Text;
				// An unchanged name returns without touching the disk or notifying the form.
				if (oldPath == e.Label) {
					return;
				}

				DataTable queueTable = m_form.FtpTransferQueueTable;
				string localPath = m_form.GetLocalPath();
				string oldName = localPath + "\\" + oldPath;
				string newName = localPath + "\\" + e.Label;

				USER_API.CertChangeName curtChange = new USER_API.CertChangeName();
				string itemType = item.Items[e.Item].SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;

				if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString()) {
					// A folder waiting in the transfer queue keeps its name: the message is set
					// and the edit is cancelled, so the label reverts.
					if (curtChange.IsExistsQueueLocalFolder(queueTable, oldName)) {
						errorMsg = m_Resource.GetString("MSG_TRANSFER_FOLDER");
						e.CancelEdit = true;
					}
					else if (Directory.Exists(oldName)) {
						// Directory.Move throws if newName already exists; the catch below then
						// cancels the edit and reports the exception text.
						Directory.Move(oldName, newName);
						doingReName = true;
					}
					else {
						errorMsg = m_Resource.GetString("MSG_NOTFOUND_FOLDER");
						e.CancelEdit = true;
					}
				}
				else {
					if (curtChange.IsExistsQueueLocalFile(queueTable, oldName)) {
						errorMsg = m_Resource.GetString("MSG_TRANSFER_FILE");
						e.CancelEdit = true;
					}
					else if (File.Exists(oldName)) {
						// File.Move also throws when the target name exists, which ends in the
						// same catch path.
						File.Move(oldName, newName);
						doingReName = true;
					}
					else {
						errorMsg = m_Resource.GetString("MSG_NOTFOUND_FILE");
						e.CancelEdit = true;
					}
				}

				// errorMsg stays empty on success, so the form gets either a success flag or a
				// failure with its message.
				m_form.ListView_ItemLabelEdited(sender, doingReName, errorMsg);
			}
			catch (Exception ex) {
				// Cancelling makes the list view restore the old label, and the form is told the
				// rename failed.
				e.CancelEdit = true;
				m_form.ListView_ItemLabelEdited(sender, false, ex.Message);
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(ItemLabelEditEventManager), ex.Message);
			}
		}

		/// <summary>
		/// 로컬리스트뷰 라벨수정 완료시 로그를 남기기 위한 이벤트.
		/// </summary>
		public void LocalListView_ItemExitedEditMode(object sender, Infragistics.Win.UltraWinListView.ItemExitedEditModeEventArgs e) {
			// The form's exit callback runs only when the item text differs from m_itemOldName,
			// and the field is then cleared.
			if (m_itemOldName != e.Item.Text) {
				m_form.ListView_ItemExitedEditMode(sender);
			}
			m_itemOldName = "";
		}

		/// <summary>
		/// 서버 EditMode돌입 이벤트.
		/// </summary>
		public void BasicServerListView_BeforeLabelEdit(object sender, LabelEditEventArgs e) {
			try {
				ListView item = sender as ListView;
				string itemType = item.Items[e.Item].SubItems[6].Text;
				//상위폴더.
				if (itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString()) {
					e.CancelEdit = true;
					return;
				}

				FTPSessionManager session = FTPSessionManager.Instance;
				//명령을 실행할수 없는 상태이면 취소.
				if (!session.MainFtpCanCommand()) {
					e.CancelEdit = true;
					return;
				}
				m_form.ChangeShortcutDelkey(false);
			}
			catch {
			}
		}

		/// <summary>
		/// FTP EditMode에서 파일 명 변경.
		/// </summary>
		public void BasicServerListView_AfterLabelEdit(object sender, LabelEditEventArgs e) {
			try {
				m_form.ChangeShortcutDelkey(true);
				ListView ftpItem = sender as ListView;
				bool result = false;

				if (e.Label == "" || e.Label == null) {
					e.CancelEdit = true;
					return;
				}

				string oldFileName = ftpItem.Items[e.Item].Text;
				if (oldFileName == e.Label) {
					return;
				}

				DataTable queueTable = m_form.FtpTransferQueueTable;
				string itemType = ftpItem.Items[e.Item].SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;
				string serverPath = m_form.GetServerPath();
				string fullPath = string.Empty;
				// This avoids a doubled slash: server path "/" with a.txt gives "/a.txt", while
				// "/pub" gives "/pub/a.txt".
				if (serverPath == "/") {
					fullPath = serverPath + oldFileName;
				}
				else {
					fullPath = serverPath + "/" + oldFileName;
				}

				USER_API.CertChangeName curtChange = new USER_API.CertChangeName();
				if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString()) {
					// Queued server folders are checked by their full server path, the same form
					// used for the rename.
					if (curtChange.IsExistsQueueServerFolder(queueTable, fullPath)) {
						m_errorMsg = m_Resource.GetString("MSG_TRANSFER_FOLDER");
						e.CancelEdit = true;
					}
					else {
						// On failure _ReNameServerItem has already stored its error in m_errorMsg,
						// which is then passed to the form below.
						result = _ReNameServerItem(fullPath, e.Label, ListViewConst.ListViewItemType.FOLDER_ITEM);
						if (!result) {
							e.CancelEdit = true;
						}
					}
				}
				else {
					if (curtChange.IsExistsQueueServerFile(queueTable, fullPath)) {
						m_errorMsg = m_Resource.GetString("MSG_TRANSFER_FILE");
						e.CancelEdit = true;
					}
					else {
						result = _ReNameServerItem(fullPath, e.Label, ListViewConst.ListViewItemType.FILE_ITEM);
						if (!result) {
							e.CancelEdit = true;
						}
					}
				}

				// Unlike the local handler, the error text comes from the shared field m_errorMsg
				// and not from a local variable.
				m_form.ListView_ItemLabelEdited(sender, result, m_errorMsg);

				// On success the form's exit callback is also called directly from here.
				if (result) {
					m_form.ListView_ItemExitedEditMode(sender);
				}
			}
			catch (Exception ex) {
				// Any exception cancels the edit, reports its message to the form and logs it.
				e.CancelEdit = true;
				m_form.ListView_ItemLabelEdited(sender, false, ex.Message);
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(ItemLabelEditEventManager), ex.Message);
			}
		}

		/// <summary>
		/// 로컬 트리 EditMode돌입 이벤트.
		/// </summary>
		public void Tree_Local_BeforeLabelEdit(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e) {
			try {
				// The node's Override.Tag must hold a boxed DriveType; if it is missing or of
				// another type the cast throws, and the empty catch lets the edit go on.
				DriveType driveType = (DriveType)e.TreeNode.Override.Tag;
				//폴더가 아니면 라벨을 수정할수 없다.
				if (driveType != DriveType.Folder) {
					// Only folder nodes can be renamed; drive and other nodes keep their label.
					e.Cancel = true;
					return;
				}
				m_form.ChangeShortcutDelkey(false);
			}
			catch {
			}
		}

		/// <summary>
		/// 로컬 폴더명 변경.
		/// </summary>
		public void Tree_Local_ValidateLabelEdit(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e) {
			try {
				//이전과 이후 텍스트가 동일.
				if (e.LabelEditText == e.OriginalText) {
					e.Cancel = true;
					return;
				}
				//수정된 이름이 비어있음.
				if (e.LabelEditText == "") {
					e.Cancel = true;
					return;
				}

				Infragistics.Win.UltraWinTree.UltraTreeNode parent = e.Node.Parent;
				// The new path is built under the parent node's local path, so the folder stays in
				// the same parent directory.
				string localPath = m_form.GetLocalPath(parent);
				string newPath = Path.Combine(localPath, e.LabelEditText);
				// An existing target folder raises an exception, which the catch turns into a
				// cancelled edit and an error report to the form.
				if (Directory.Exists(newPath)) {
					throw new Exception(m_Resource.GetString("MSG_EXISTS_FOLDER"));
				}

				string oldPath = Path.Combine(localPath, e.OriginalText);

				DataTable queueTable = m_form.FtpTransferQueueTable;
				USER_API.CertChangeName curtChange = new USER_API.CertChangeName();
				// The queue check uses the old path, since that is the one queued jobs refer to.
				if (curtChange.IsExistsQueueLocalFolder(queueTable, oldPath)) {
					throw new Exception(m_Resource.GetString("MSG_TRANSFER_FOLDER"));
				}

				// The node's tree path is read before the move and passed to the form as the
				// original path.
				string orgPath = e.Node.FullPath;

				//폴더명 변경.
				Directory.Move(oldPath, newPath);

				m_form.Tree_ItemLabelEdited(sender, true, orgPath, e.LabelEditText, "");
			}
			catch (Exception ex) {
				e.Cancel = true;
				m_form.Tree_ItemLabelEdited(sender, false, "", "", ex.Message);
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(ItemLabelEditEventManager), ex.Message);
			}
		}

		/// <summary>
		/// FTP 트리 EditMode돌입 이벤트.
		/// </summary>
		public void Tree_Server_BeforeLabelEdit(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e) {
			try {
				// 가장상위(/)의 폴더 이름은 수정하지 못한다.
				if (e.TreeNode.Text == "/") {
					e.Cancel = true;
					return;
				}

				FTPSessionManager session = FTPSessionManager.Instance;
				//명령을 실행할수 없는 상태이면 취소.
				if (!session.MainFtpCanCommand()) {
					e.Cancel = true;
					return;
				}
				m_form.ChangeShortcutDelkey(false);
			}
			catch {
			}
		}

		/// <summary>
		/// 서버 폴더명 변경.
		/// </summary>
		public void Tree_Server_ValidateLabelEdit(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e) {
			try {
				//이전과 이후 텍스트가 동일.
				if (e.LabelEditText == e.OriginalText) {
					e.Cancel = true;
					return;
				}
				//수정된 이름이 비어있음.
				if (e.LabelEditText == "") {
					e.Cancel = true;
					return;
				}

				// Duplicates are checked against the sibling nodes already in the tree, not
				// against a fresh server listing; the edited node itself cannot match, because its
				// original text differs from the new one.
				foreach (Infragistics.Win.UltraWinTree.UltraTreeNode subnode in e.Node.Parent.Nodes) {
					if (subnode.Text == e.LabelEditText) {
						throw new Exception(m_Resource.GetString("MSG_EXISTS_FOLDER"));
					}
				}

				string oldName = e.Node.FullPath;
				// Collapses doubled slashes such as "//pub" into "/pub" before the path is used
				// for the queue check and the rename.
				oldName = oldName.Replace("//", "/");

				DataTable queueTable = m_form.FtpTransferQueueTable;
				USER_API.CertChangeName curtChange = new USER_API.CertChangeName();
				if (curtChange.IsExistsQueueServerFolder(queueTable, oldName)) {
					throw new Exception(m_Resource.GetString("MSG_TRANSFER_FOLDER"));
				}

				//폴더명 변경.
				if (!_ReNameServerItem(oldName, e.LabelEditText, ListViewConst.ListViewItemType.FOLDER_ITEM)) {
					throw new Exception(m_Resource.GetString("MSG_WORK_ERROR"));
				}

				m_form.Tree_ItemLabelEdited(sender, true, oldName, e.LabelEditText, "");
			}
			catch (Exception ex) {
				// On this path the edit is cancelled and logged, and Tree_ItemLabelEdited is not
				// called.
				e.Cancel = true;
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(ItemLabelEditEventManager), ex.Message);
			}
		}

		/// <summary>
		/// 트리 라벨수정 완료시 발생.
		/// </summary>
		public void Tree_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e) {
			// Runs after both the local and the server tree edits, turning the Delete shortcut
			// back on.
			m_form.ChangeShortcutDelkey(true);
		}

		/// <summary>
		/// 서버의 파일 및 폴더명 변경.
		/// </summary>
		private bool _ReNameServerItem(string fullPath, string newName, ListViewConst.ListViewItemType itemType) {
			// The cache is changed only after ChangeName succeeds, so a failed rename leaves
			// cached listings as they were; any failure stores its message in m_errorMsg, is
			// logged and returns false.
			try {
				FTP_API.FTPUserCommand ftpCommand = new FTP_API.FTPUserCommand();
				FTP_API.FTPCacheManager ftpCachce = FTP_API.FTPCacheManager.Instance;
				FTP_API.FTPSessionManager session = FTP_API.FTPSessionManager.Instance;

				if (itemType == ListViewConst.ListViewItemType.FOLDER_ITEM) {
					if (!ftpCommand.ChangeName(fullPath, newName)) {
						throw new Exception(ftpCommand.ErrorMsg);
					}
					// The folder rename is applied to the cache under the main session's server,
					// matching the session whose paths the tree shows.
					ftpCachce.ChangeFolderName(session.MainFtpSession.Server, fullPath, newName);
				}
				else {
					if (!ftpCommand.ChangeName(fullPath, newName)) {
						throw new Exception(ftpCommand.ErrorMsg);
					}
					// File renames use the file form of the cache update, but otherwise follow the
					// same order as folders.
					ftpCachce.ChangeFileName(session.MainFtpSession.Server, fullPath, newName);
				}
				return true;
			}
			catch (Exception ex) {
				// This sets the shared message field that BasicServerListView_AfterLabelEdit later
				// passes to the form.
				m_errorMsg = ex.Message;
				USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(ItemLabelEditEventManager), ex.Message);
				return false;
			}
		}
	}
}
