/*
 * Moves items on the FTP server into a target directory, using paths and a source control that the
 * caller sets through write-only properties before calling MoveItem. MoveItem adds a leading slash
 * to the target and dispatches on the control's name. A tree named "Tree_Server" moves the folder
 * at ServerPath under the first selected node's name. Any other control is treated as a ListView,
 * and each selected row under ServerPath is moved. Every move is one FTPUserCommand.ItemMove call
 * with MOVE_DIR or MOVE_FILE. RightPath and CheckValidPath are separate helpers that normalise and
 * check a path.
 */
namespace USER_API
{
    using System;
    using System.Windows.Forms;
    using System.Resources;
    using System.Reflection;

    using Infragistics.Win.UltraWinTree;

    using FTP_API;
    using UI_API;

    /// <summary>
    /// File이나 Folder를 이동하는 기능을 수행한다.
    /// </summary>
    internal class FtpItemMove
    {
        #region 필드 정의

        // 리소스 객체
        private ResourceManager m_Resource = 
            new ResourceManager("PrireMex.Resource.Resource",Assembly.GetExecutingAssembly());

        // Move할 경로
	    private string m_movePath = string.Empty;

        // Source List의 경로
        private string m_currPath = string.Empty;

        // Server Path
        private string m_serverPath = string.Empty;

        // 에러메세지
        private string m_errorMsg = string.Empty;

        // Source List Control
        private Control m_sourceCtrl;
        
        #endregion

        #region 속성 정의

        /// <summary>
        /// Source List Control
        /// </summary>
        public Control SourceCtrl
        {
            set
            {
                m_sourceCtrl = value;
            }
        }

        /// <summary>
        /// 이동할 경로
        /// </summary>
        public string MovePath
        {
            // MoveItem rewrites this value in place when it lacks a leading '/', so the stored
            // path can change after a call.
            set
            {
                m_movePath = value;
            }
        }

        /// <summary>
        /// Source List의 경로
        /// </summary>
        public string CurrPath
        {
            set
            {
                m_currPath = value;
            }
        }

        /// <summary>
        /// Server Path
        /// </summary>
        public string ServerPath
        {
            // For list moves this is the directory holding the selected rows; for tree moves it is
            // the folder that is itself moved.
            set
            {
                m_serverPath = value;
            }
        }

        #endregion

        #region 메소드 정의

        /// <summary>
        /// Folder, File을 이동한다.
        /// </summary>
        /// <returns></returns>
        public bool MoveItem()
        {
            try
            {
                // /가 앞에 없으면 붙인다.
                if(m_movePath.Substring(0,1) != "/")
                {
                    // Example: "pub/in" becomes "/pub/in". An empty MovePath throws in the
                    // Substring check above, and MoveItem returns false.
                    m_movePath = "/" + m_movePath;
                }

                // Only a control named "Tree_Server" is cast to UltraTree, and any other control
                // is cast to ListView; a control of the wrong type throws, and the result is
                // false.
                if(m_sourceCtrl.Name == "Tree_Server")
				{
					return _MoveTreeFolder();
				}
				else
				{
                    return _MoveListItems();
				}
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Folder를 이동한다.
        /// </summary>
        /// <returns></returns>
        private bool _MoveTreeFolder()
        {
            try
            {
                UltraTree treeCtrl = (UltraTree)m_sourceCtrl;
                // Only the first selected node is used; its Text supplies the folder name appended
                // to the target.
                UltraTreeNode selectNode = treeCtrl.SelectedNodes[0];
					
                // Moving a folder onto its own path is rejected with the resource message
                // MSG_INVALID_PATH.
                if(m_movePath == m_serverPath)
                {
                    throw new Exception(m_Resource.GetString("MSG_INVALID_PATH"));
                }

                string targetItemPath = m_movePath + "/" + selectNode.Text;
                // Example: MovePath "/" and node "docs" give "//docs", which is reduced to
                // "/docs".
                targetItemPath = targetItemPath.Replace("//","/");

                // Directory 이동
                FTPUserCommand cmd = new FTPUserCommand();
                
                if(!cmd.ItemMove(m_serverPath,targetItemPath, FTPCOMMANDTYPE.MOVE_DIR))
                {
                    throw new Exception(cmd.ErrorMsg);
                }

                return true;
            }
            catch(Exception err)
            {
                // Tree failures keep their message in m_errorMsg instead of writing it to the
                // event log, as the list path does.
                m_errorMsg = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Item을 이동한다.
        /// </summary>
        /// <returns></returns>
        private bool _MoveListItems()
        {
            try
            {
                ListView sourceCtrl = (ListView)m_sourceCtrl;
                FTPUserCommand cmd = new FTPUserCommand();

                string	destPath = m_movePath + "/";	// Dest Directory

                string file = string.Empty;				// 파일 이름
                // Example: "/a" gives "/a/", and root "/" gives "//", which becomes "/"; each
                // destination is then destPath plus the item's text.
                destPath = destPath.Replace("//","/");	// Directory의 /를 중복 사용하는 방지한다.

                #region --> 이동작업

                // Sub-item 9 carries the row's item type in its Tag. UP_ITEM rows are skipped,
                // so they are never sent to the server.
                int subItemIndex = (int)ListViewConst.FtpListViewHeader.COL_TYPE;
                bool allMoved = true;

                foreach(ListViewItem item in sourceCtrl.Items)
                {
                    if(item.Selected)
                    {
                        // The Tag must hold a ListViewItemType. Any other value throws, is logged,
                        // and ends the whole loop with false, even if earlier items were already
                        // moved.
                        ListViewConst.ListViewItemType itemType = (ListViewConst.ListViewItemType)item.SubItems[subItemIndex].Tag;
							
                        if(itemType == ListViewConst.ListViewItemType.UP_ITEM)
                        {
                            continue;
                        }

                        if(itemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
                        {
                            // The root case avoids a doubled slash: ServerPath "/" with item "x"
                            // gives "/x", and "/pub" gives "/pub/x".
                            file = m_serverPath == "/" ? m_serverPath + item.Text : m_serverPath + "/" + item.Text;

                            // A failed ItemMove does not stop the other selected items; it makes
                            // this method return false.
                            if(!cmd.ItemMove(file,destPath + item.Text,FTPCOMMANDTYPE.MOVE_DIR))
                            {
                                allMoved = false;
                            }
                        }
                        else
                        {
                            file = m_serverPath == "/" ? m_serverPath + item.Text : m_serverPath + "/" + item.Text;
                            
                            // Files use MOVE_FILE and folders use MOVE_DIR, and one FTPUserCommand
                            // instance serves every selected item.
                            if(!cmd.ItemMove(file,destPath + item.Text,FTPCOMMANDTYPE.MOVE_FILE))
                            {
                                allMoved = false;
                            }
                        }
                    }
                }

                #endregion
					
                // True only if every selected row that is not an up row moved; with no such rows
                // selected it is also true.
                return allMoved;
            }
            catch(Exception err)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(FtpItemMove), err.Message);
                return false;
            }
        }

        /// <summary>
        /// 경로 이름을 정상적으로 변환한다.
        /// </summary>
        /// <param name="movePath"></param>
        /// <returns></returns>
        public string RightPath(string movePath)
        {
            string strToMovePath = movePath;
            // Example: "pub//in/" becomes "pub/in/", then "/pub/in/", then "/pub/in", while "/"
            // alone stays "/". An empty string throws from Substring to the caller.
            strToMovePath = strToMovePath.Replace("//","/");

            if(strToMovePath.Substring(0,1) != "/")
            {
                strToMovePath = "/" + strToMovePath;
            }
            if(strToMovePath != "/" && strToMovePath.Substring(strToMovePath.Length-1,1) == "/")
            {
                strToMovePath = strToMovePath.Remove(strToMovePath.Length-1,1);
            }

            return strToMovePath;
        }

        /// <summary>
        /// 경로의 유효성을 체크한다.
        /// </summary>
        /// <param name="movePath"></param>
        /// <returns></returns>
        public bool CheckValidPath(string movePath)
        {
            FTPUserCommand cmdFtp = new FTPUserCommand();

            // The path is passed to CheckPath as given, without normalisation, so RightPath can be
            // applied first.
            if(cmdFtp.CheckPath(movePath))
            {
                return true;
            }
            else
            {
                return false;
            }		
        }

        #endregion
    }
}
