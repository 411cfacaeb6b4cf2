/*
 * Keeps the FTP site tree and site accounts in two DataTables saved as XML under a LocalDB folder
 * in the application base directory. Tree rows are groups, holding a path and an empty SITE_NAME,
 * or sites, holding their group path and name. Accounts are keyed by SITE_KEY, which DeleteSite
 * and ChangeSiteName treat as the site's slash-joined full path, or its bare name at the root.
 * LoadGroupInfo must run first to build both schemas and set the file paths; the insert, delete
 * and rename methods then edit rows in memory and rewrite the whole file they changed.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;

namespace UI_API
{
	/// <summary>
	/// Ftp가 지원하는 site Tree에대한 정보를 관리한다.
	/// </summary>
	internal class FtpSiteManager
	{
		/// <summary>
		/// The methods below split and join on a literal '/' with the same value.
		/// </summary>
		public static readonly string PATH_SEPARATOR = "/";

		private readonly string GROUP_FILE_NAME = "GroupTree.xml";
		
		private readonly string ACCOUNT_FILE_NAME = "SiteAccount.xml";
		
		//---------------------------------------------------------//
		// CLASS 내부에서만 사용하는 변수이다.
		//---------------------------------------------------------//
		private DataTable	m_siteTable = new DataTable();

		/// <summary>
		/// One column per SITEACCOUNT member with SITE_KEY as primary key once built; Rows.Find on
		/// it throws until then.
		/// </summary>
		private DataTable	m_siteAccount = new DataTable();

		/// <summary>
		/// Both paths stay empty until LoadGroupInfo sets them, so writing methods called earlier
		/// fail and return false.
		/// </summary>
		private string		m_groupDataFile = string.Empty;

		private string		m_accountDataFile = string.Empty;
		
		/// <summary>
		/// Set only when LoadGroupInfo or InsertNewAccount fails; other methods return false
		/// without a message.
		/// </summary>
		private string		m_errorMsg = string.Empty;
		//---------------------------------------------------------//
		// Properties 
		//---------------------------------------------------------//
		public DataTable SiteTable
		{
			get { return m_siteTable; }
		}

		public string ErrorMsg
		{
			get { return m_errorMsg; }
		}

		//----------------------------------------------------------//
		// Class Constructor
		//----------------------------------------------------------//
		/// <summary>
		/// Site Tree 생성자
		/// </summary>
		public FtpSiteManager()
		{
		}

		//----------------------------------------------------------//
		// Class Internal Method
		//----------------------------------------------------------//

		private void _CreateGroupSchema()
		{
			// Column names come from Enum.GetName on 0 to count-1, so SITEHEADER values must run
			// contiguously from zero.
			int headerCount = Enum.GetValues(typeof(SITEHEADER)).Length;
			
			m_siteTable.TableName = "SITE_MAP";
			for( int i = 0 ; i < headerCount ; i++)
			{
				string colName = Enum.GetName(typeof(SITEHEADER),i);
				m_siteTable.Columns.Add(colName);
			}
		}

		//----------------------------------------------------------//
		// Class External Method
		//----------------------------------------------------------//
		public  DataRow GetEmptySiteRow()
		{
			// Builds the account schema on demand so a row can be made before LoadGroupInfo; the
			// row stays detached until added.
			if(m_siteAccount.Columns.Count == 0)
				_CreateSiteAccountSchema();

			return m_siteAccount.NewRow();
		}

		private void _CreateSiteAccountSchema()
		{
			int headerCount = Enum.GetValues(typeof(SITEACCOUNT)).Length;
			
			m_siteAccount.TableName = "ACCOUNT_MAP";
			for( int i = 0 ; i < headerCount ; i++)
			{
				string colName = Enum.GetName(typeof(SITEACCOUNT),i);
				m_siteAccount.Columns.Add(colName);
			}

			// The key lets Rows.Find look accounts up by SITE_KEY and makes adding a duplicate key
			// throw.
			m_siteAccount.PrimaryKey = new DataColumn[]
				{m_siteAccount.Columns[SITEACCOUNT.SITE_KEY.ToString()]};
		}
		

		/// <summary>
		/// Site Manager 정보 로드.
		/// </summary>
		/// <returns></returns>
		public bool LoadGroupInfo()
		{
			try
			{
				// The group schema is built unconditionally, so a second call adds duplicate
				// columns, throws, and returns false with the error text.
				_CreateGroupSchema();
				if(m_siteAccount.Columns.Count == 0)
					_CreateSiteAccountSchema();

				string startPath = AppDomain.CurrentDomain.BaseDirectory;

				m_groupDataFile   = startPath + "\\LocalDB\\" +  GROUP_FILE_NAME;
				m_accountDataFile = startPath + "\\LocalDB\\" + ACCOUNT_FILE_NAME;

				if(!Directory.Exists(startPath + "\\LocalDB"))
				{
					Directory.CreateDirectory(startPath + "\\LocalDB");
				}

				// A missing file leaves its table empty and still counts as success; ReadXml loads
				// rows into the columns built above.
				if(File.Exists(m_groupDataFile))
				{
					m_siteTable.ReadXml(m_groupDataFile);
				}
				if(File.Exists(m_accountDataFile))
				{
					m_siteAccount.ReadXml(m_accountDataFile);
				}

				return true;
			}
			catch(Exception e)
			{
				m_errorMsg = e.Message;
				return false;
			}
		}
		
		/// <summary>
		/// 새로운 Folder정보를 중여Table에 추가한다.
		/// </summary>
		/// <param name="fullPathName">생성할 폴더</param>
		/// <returns></returns>
		public bool InsertGroup(string fullPathName)
		{
			try
			{
				DataRow newRow = m_siteTable.NewRow();
				// A group row holds its full path and an empty SITE_NAME; no duplicate check is
				// made.
				newRow[SITEHEADER.SITE_PATH.ToString()] = fullPathName;
				newRow[SITEHEADER.SITE_NAME.ToString()] = "";

				m_siteTable.Rows.Add(newRow);
				m_siteTable.WriteXml(m_groupDataFile);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 전달된 경로와 일치하는 정보를 Site List에서 찾아 삭제한다.
		/// </summary>
		/// <param name="fullPath">삭제할 경로</param>
		public bool DeleteGroup(string fullPath)
		{
			try
			{
				// Walking backward keeps indexes valid after RemoveAt. Every row whose SITE_PATH
				// equals fullPath goes, site rows in that group included; accounts are untouched.
				for( int i=m_siteTable.Rows.Count-1; i >=0 ; i-- )
				{
					DataRow siteRow = m_siteTable.Rows[i];
					string curFullGroup = siteRow[SITEHEADER.SITE_PATH.ToString()].ToString();

					if(fullPath == curFullGroup)
						m_siteTable.Rows.RemoveAt(i);
				}

				m_siteTable.WriteXml(m_groupDataFile);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 해당 그룹을 포함하는 정보와 하부의 정보를 모두 삭제한다.
		/// </summary>
		/// <param name="nodeKey"></param>
		/// <returns></returns>
		public bool DeleteGroupContainChild(string nodeKey)
		{
			try
			{
				ArrayList deletePathList = new ArrayList();

				// Backward walk for RemoveAt. A row matches when any slash segment equals nodeKey
				// at any depth: with nodeKey B, paths A/B and A/B/C both go, and each removed path
				// is kept for the account pass.
				for( int i=m_siteTable.Rows.Count-1; i >=0 ; i-- )
				{
					DataRow siteRow = m_siteTable.Rows[i];
					string curFullGroup = siteRow[SITEHEADER.SITE_PATH.ToString()].ToString();
					string[] splitStr = curFullGroup.Split('/');
					for( int index = 0 ; index < splitStr.Length ; index++)
					{
						if(nodeKey == splitStr[index])
						{
							deletePathList.Add(curFullGroup);
							m_siteTable.Rows.RemoveAt(i);
							break;
						}
					}
				}
				
				_DeleteSiteAccount(deletePathList);
				m_siteTable.WriteXml(m_groupDataFile);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Account 정보에서 해당 정보를 삭제한다.
		/// </summary>
		/// <param name="deleteGroupPath"></param>
		private void _DeleteSiteAccount(ArrayList deleteGroupPath)
		{
			try
			{
				// For each removed path, the account whose SITE_KEY equals path + "/" + its own
				// SITE_NAME is removed, one per entry because of the break. Group G with sites S1
				// and S2 lists G once per row, so keys G/S1 and G/S2 both go.
				foreach(string key in deleteGroupPath)
				{
					for( int index = m_siteAccount.Rows.Count-1 ; index >= 0 ; index--)
					{
						DataRow accountRow  = m_siteAccount.Rows[index];
						string accountKey  = accountRow[SITEACCOUNT.SITE_KEY.ToString()].ToString();   // Site Key
						string accountName = accountRow[SITEACCOUNT.SITE_NAME.ToString()].ToString(); // Select SiteName.
						string fullPathName = key + "/" + accountName;
						if(fullPathName == accountKey)
						{
							m_siteAccount.Rows.RemoveAt(index);
							break;
						}
					}
				}
				// The account file is rewritten even when nothing matched, and any failure here is
				// swallowed, so the caller still returns true.
				m_siteAccount.WriteXml(m_accountDataFile);
			}
			catch{}
		}

		/// <summary>
		/// Site Name정보를 추가한다.
		/// </summary>
		/// <param name="fullPath">그룹경로</param>
		/// <param name="siteName">추가할 site 이름</param>
		public bool InsertSite(string fullPath,string siteName)
		{
			try
			{
				// Equal path and name mean a root site stored with an empty SITE_PATH:
				// InsertSite("S", "S") gives path "" and name "S".
				if(fullPath == siteName)
					fullPath = "";

				DataRow newRow = m_siteTable.NewRow();
				newRow[SITEHEADER.SITE_PATH.ToString()] = fullPath;
				newRow[SITEHEADER.SITE_NAME.ToString()] = siteName;


				m_siteTable.Rows.Add(newRow);
				m_siteTable.WriteXml(m_groupDataFile);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 전달된 SiteName정보와 일치하는 요소를 SiteTable목록과 SiteAccount목록에서 삭제한다.
		/// </summary>
		/// <param name="fullPathName">삭제를 원하는 경로정보 + 사이트정보</param>
		public bool DeleteSite(string fullPathName)
		{
			try
			{
				// Site Delete.
				foreach(DataRow delRow in m_siteTable.Rows)
				{
					// The full path is rebuilt from the row: the bare name for a root site, else
					// path/name, so G1/G2 and S give G1/G2/S.
					string curFullPath = "";
					
					if(delRow[SITEHEADER.SITE_PATH.ToString()].ToString() == "")
					{
						curFullPath = delRow[SITEHEADER.SITE_NAME.ToString()].ToString();
					}
					else
					{
						curFullPath = delRow[SITEHEADER.SITE_PATH.ToString()].ToString() + "/" + 
							delRow[SITEHEADER.SITE_NAME.ToString()].ToString();
					}

					if(curFullPath == fullPathName)
					{
						// Only the first match is removed, and the break leaves the foreach before
						// its enumerator moves past the removed row.
						m_siteTable.Rows.Remove(delRow);
						m_siteTable.WriteXml(m_groupDataFile);
						break;
					}
				}
				foreach(DataRow delRow in m_siteAccount.Rows)
				{
					// Accounts are matched on SITE_KEY, which equals the requested full path.
					if(fullPathName == delRow[SITEACCOUNT.SITE_KEY.ToString()].ToString())
					{
						m_siteAccount.Rows.Remove(delRow);
						m_siteAccount.WriteXml(m_accountDataFile);
						break;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		
		public DataRow GetNewAccountRow()
		{
			// Unlike GetEmptySiteRow this does not build the schema, so the row has columns only
			// after LoadGroupInfo or GetEmptySiteRow.
			return m_siteAccount.NewRow();
		}

		/// <summary>
		/// 새로운 Account를 만든다.
		/// </summary>
		/// <returns></returns>
		public bool InsertNewAccount(string accountKey, DataRow newAccountRow)
		{
			try
			{
				// 해당 item이 있는지 확인한다.
				DataRow findRow = m_siteAccount.Rows.Find(accountKey);
				// 신규 Account일 경우 새로운 row추가.
				if(findRow == null)
				{
					// The added row must come from this table's NewRow, and its own SITE_KEY, not
					// accountKey, becomes the stored key.
					m_siteAccount.Rows.Add(newAccountRow);
				} // 기존 데이터 업데이트.
				else
				{
					// Every column is copied by index, SITE_KEY included, so the existing row also
					// takes the new row's key.
					for(int Index=0; Index < m_siteAccount.Columns.Count ; Index++)
						findRow[Index] = newAccountRow[Index];
				}

				m_siteAccount.WriteXml(m_accountDataFile);
				return true;
			}
			catch(Exception e)
			{
				m_errorMsg = e.Message;
				return false;
			}
		}

		/// <summary>
		/// 해당 site에 대한 Account정보를 리턴한다.
		/// </summary>
		/// <param name="accountKey"></param>
		/// <returns></returns>
		public DataRow FindAccount(string accountKey)
		{
			return m_siteAccount.Rows.Find(accountKey);
		}

		/// <summary>
		/// 파입정보 목록의 	변경을 실시한다.
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		/// <returns></returns>
		public bool ChangeSiteName(string oldName, string newName)
		{
			try
			{
				// Site 이름을 모두 변경한다.(Group Path 변경정보)
				string curSiteName = string.Empty;
				// Only the first tree row whose SITE_NAME matches, in any group, is renamed, and
				// the group file is written only then.
				foreach( DataRow siteRow in m_siteTable.Rows)
				{
					curSiteName = siteRow[SITEHEADER.SITE_NAME.ToString()].ToString();

					if(curSiteName == oldName)
					{
						siteRow[SITEHEADER.SITE_NAME.ToString()] = newName;
						m_siteTable.WriteXml(m_groupDataFile);
						break;
					}
				}

				// Site이름을 모두 변경한다.(Account 변경정보)
				foreach( DataRow accountRow in m_siteAccount.Rows)
				{
					string accountKey  = accountRow[SITEACCOUNT.SITE_KEY.ToString()].ToString();   // Site Key
					curSiteName = accountRow[SITEACCOUNT.SITE_NAME.ToString()].ToString(); // Select SiteName.
					if(curSiteName == oldName)
					{
						// A key equal to the name marks a root site, so the whole key becomes
						// newName.
						if(accountKey == curSiteName)
						{
							accountRow[SITEACCOUNT.SITE_KEY.ToString()]  = newName;
							accountRow[SITEACCOUNT.SITE_NAME.ToString()] = newName;
						}
						else
						{
							string makeKey = "";
							// 경로상에 포함된 Site일 경우 변경정보를 만들어 주어야 한다.
							string[] splitStr = accountKey.Split('/');
							// Otherwise only the last segment is replaced and the segments
							// rejoined: G1/G2/Old becomes G1/G2/New.
							splitStr[splitStr.Length-1] = newName;
							for( int i =0; i < splitStr.Length ; i++)
								makeKey = (makeKey == "") ? splitStr[i] : makeKey + "/" + splitStr[i];
							
							accountRow[SITEACCOUNT.SITE_KEY.ToString()]  = makeKey;
							accountRow[SITEACCOUNT.SITE_NAME.ToString()] = newName;
						}

						// Only the first matching account changes; nothing is written when none
						// matches.
						m_siteAccount.WriteXml(m_accountDataFile);
						break;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// 수정된 그룹명을 전체 Row에서 찾아 변경정보를 Update한다.
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		public bool ChangeGroupName(string oldName, string newName)
		{
			try
			{
				/////////////////////////////////////////////////////////////////
				//	Tree정보 변경
				/////////////////////////////////////////////////////////////////
				string groupPath = "";
				bool   isSrc     = false;
				string[] splitStr = null;
				// In each path only the first segment equal to oldName is replaced before
				// rejoining, so A/Old/C becomes A/New/C; SITE_NAME is left as it is.
				foreach( DataRow siteRow in m_siteTable.Rows)
				{
					groupPath = siteRow[SITEHEADER.SITE_PATH.ToString()].ToString();
					splitStr = groupPath.Split('/');
					isSrc = false;
					for(int index = 0 ; index < splitStr.Length ; index++ )
					{
						if(oldName == splitStr[index])
						{
							splitStr[index] = newName;
							isSrc = true;
							break;
						}
					}

					if(isSrc)
					{
						string makeTreePath = "";
						for(int index = 0 ; index < splitStr.Length ; index++ )
						{
							// The empty-string test also drops an empty leading segment, so /A
							// rejoins as A.
							makeTreePath = (makeTreePath == "") ? splitStr[index] : makeTreePath + "/" + splitStr[index];
						}
						siteRow[SITEHEADER.SITE_PATH.ToString()] = makeTreePath;
					}
				}

				m_siteTable.WriteXml(m_groupDataFile);

				/////////////////////////////////////////////////////////////////
				//	Account 변경정보 변경
				/////////////////////////////////////////////////////////////////

				string accountKey = "";
				// Account keys get the same first-match segment rename, and because a key ends in
				// the site name, that last segment is matched too.
				foreach( DataRow siteRow in m_siteAccount.Rows)
				{
					accountKey = siteRow[SITEACCOUNT.SITE_KEY.ToString()].ToString();
					splitStr = accountKey.Split('/');
					isSrc = false;
					for(int index = 0 ; index < splitStr.Length ; index++ )
					{
						if(oldName == splitStr[index])
						{
							splitStr[index] = newName;
							isSrc = true;
							break;
						}
					}

					if(isSrc)
					{
						string makeAccountKey = "";
						for(int index = 0 ; index < splitStr.Length ; index++ )
						{
							makeAccountKey = (makeAccountKey == "") ? splitStr[index] : makeAccountKey + "/" + splitStr[index];
						}
						siteRow[SITEACCOUNT.SITE_KEY.ToString()] = makeAccountKey;
					}
				}
				m_siteAccount.WriteXml(m_accountDataFile);

				return true;
			}
			catch
			{
				return false;
			}
		}
		//----------------------------------------------------------//
	}
}
