/*
 * Holds one project's update settings together with an inventory of its files, and reads and
 * writes the whole object as XML. ReadSource splits the exclusion settings into filter arrays,
 * then walks SourcePath recursively and adds an UpdateFileInfo for each file that no filter
 * excludes, so the filter properties must be set before it runs. Two instances are then compared:
 * CompareForUpload asks the other inventory which local files it lacks or holds with other times,
 * and CompareForDownload checks each server entry against the local inventory and the files on
 * disk. IsNeedReinstall compares only the project version strings.
 */
using System;
using System.Collections.Generic;
using System.IO;

using renteNex; 
using zalveren;


// Downloader , Uploader 용으로 만들어진 Class
// Downloader는 UpdaterImpCS Class 와 UpdateFileInfo Class만 사용했는데 
// uploader에서 xml 파일부분을 Class 세개 이상을 복사하는 게 귀찮아서 하나로 만들었다.



namespace UpdaterImp
{
	public class UpdaterImpCS
	{
		private string m_projectName = string.Empty;
		private string m_projectNameKor = string.Empty;
		private string m_projectDesc = string.Empty;
		private string m_projectPath = string.Empty;
		private string m_sourcePath = string.Empty;
		private string m_updateSvrUrl = string.Empty;
		private string m_exeFilename = string.Empty;
		private string m_exeOptionVer = string.Empty;
		private string m_exeOptions = string.Empty;
		private string m_exExtensions = string.Empty;
		private string m_exFolders = string.Empty;
		private string m_exedFileName = "";
		private string m_specailFiles = string.Empty;
		private string m_specailFileVer = string.Empty;
		private string m_oems = string.Empty;
		private string m_installUrl = string.Empty;
		private string m_installPackagename = string.Empty;
		private string m_ProjectVer = string.Empty;

		public static string UpdateXMLNameOnLocal = "updateinfo2.xml";
		public static string UpdateXMLNameOnFtp = "updateinfo2_onFtp.xml";
		
		/// <summary>
		/// These are filled by ReadSource from the semicolon lists and are then read by the checks
		/// during the recursive walk.
		/// </summary>
		private string[] m_exFoldersFilter;
		private string[] m_exedFileNameFilters;
		private string[] m_exExExtentionsFilter;

		//xml 파일의 근간
		private bool m_isUserCheckVer;
		/// <summary>
		/// This is the inventory that the scan fills, that the XML holds and that both comparisons
		/// iterate.
		/// </summary>
		private List<UpdateFileInfo> m_listUFI = new List<UpdateFileInfo>();

		//#endregion : member


		
		/// <summary>
		/// xml로 직렬화 저장된 파일을 읽어서 Deserialize 해서 돌려주기 위한 목적
		/// xml 파일을 읽어 deserialized된 이 클래스의 인스턴스를 돌려준다..
		/// 파일이 있어야 함.
		/// 없으면 null 리턴
		/// </summary>
		/// <param name="pFullPathOrName"></param>
		/// <returns></returns>
		public static UpdaterImpCS Load(string pFullPathOrName)
		{

			// A missing file gives null rather than an exception, so callers must test the result.
			if (File.Exists(pFullPathOrName))
			{
				return z4xml.XmlDeSerializeFromFile<UpdaterImpCS>(pFullPathOrName);
			}
			else
			{
				return null;
			}
		}


		//@ 직렬화 저장 용
		public void Save()
		{
			// ProjectPath is the full path of the XML file, so its directory is created first and
			// writing does not fail on a folder that is missing.
			string fullPath = Path.GetDirectoryName(ProjectPath);
			if (!Directory.Exists(fullPath))
			{
				Directory.CreateDirectory(fullPath);
			}
			z4xml.XmlSerializeToFile<UpdaterImpCS>(ProjectPath, this);
		}


		//@ ListUFI를 채움
		public void ReadSource()
		{
							
			//에외 폴더리스트 읽음
			//필터를 적용한 folder, file 리스트 작성
			m_exFoldersFilter = ExFolders.Split(';');
			// Splitting "obj;;bin" gives an empty entry, and an empty setting gives one empty
			// entry; the checks skip these because they test Trim().Length first.
			m_exedFileNameFilters = ExedFileName.Split(';');
			m_exExExtentionsFilter = ExExtensions.Split(';');

			// The inventory is rebuilt from scratch on each read.
			this.ListUFI.Clear();


			// The walk starts from the top-level entries of SourcePath, which is also the root
			// removed from each file's directory to form Folder.
			DirectoryInfo di = new DirectoryInfo(this.SourcePath);
			FileSystemInfo[] FSInfo = di.GetFileSystemInfos();
			ListDirectoiesAndFiles(FSInfo);

			ReadSpecial();
		}

		private void ReadSpecial()
		{

			// Each '|'-separated entry is split on ':' into a name and version pair.
			string[] sv = SpecailFiles.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			foreach (string pair in sv)
			{
				string[] filenameverPair = pair.Split(':');
			}
		}

		private bool IsExFolders(String pFolder)
		{
			foreach (string str in this.m_exFoldersFilter)
			{
				// This is a substring test against the folder's own name, both lowercased.
				// Example: "obj" excludes "myobj".
				if (str.Trim().Length > 0 && pFolder.ToLower().Contains(str.Trim().ToLower()))
				{
					return true;
				}
			}
			return false;
		}


		//@ 'exed' to match 'exed311'
		private bool IsExedFileName(String pFileName)
		{
			if (m_exedFileNameFilters == null || m_exedFileNameFilters.Length == 0)
			{
				return false;
			}
			foreach (string str in this.m_exedFileNameFilters)
			{
				// Both are lowercased. Example: "exed" matches "exed311.dll".
				if (str.Trim().Length > 0 && pFileName.ToLower().Contains(str.Trim().ToLower()))
				{
					return true;
				}
			}
			return false;
		}


		//@ 'exe'
		private bool IsExedExtension(String pExtension)
		{

			if (m_exExExtentionsFilter == null || m_exExExtentionsFilter.Length == 0)
			{
				return false;
			}
			foreach (string ext in this.m_exExExtentionsFilter)
			{
				if (ext.Trim().Length > 0 && pExtension.ToLower().Contains(ext.Trim().ToLower()))
				{
					return true;
				}
			}
			return false;
		}

		private void ListDirectoiesAndFiles(FileSystemInfo[] FSInfo)
		{
			foreach (FileSystemInfo fsInfo in FSInfo)
			{

				if (fsInfo is DirectoryInfo)
				{
					//recursive
					DirectoryInfo di = (DirectoryInfo)fsInfo;
					// A folder named "updater" in any case, or one whose name contains an excluded
					// string, is skipped together with everything beneath it.
					if (di.Name.ToLower() == "updater" || IsExFolders(di.Name))
					{
						continue;
					}
					else
					{
						ListDirectoiesAndFiles(di.GetFileSystemInfos());
					}
				}
                else if (fsInfo is FileInfo)
                {
                    FileInfo fi = fsInfo as FileInfo;
                    // The extension check gets the whole file name, so an extension filter matches
                    // wherever its text appears in the name.
                    if ((IsExedFileName(fi.Name)) || (IsExedExtension(fi.Name)))
                    {
                        continue;
                    }
                    else
                    {
                        // IsUserCheckVer decides whether the entry also reads file and assembly
                        // versions, which means opening each file.
                        UpdateFileInfo ufi = new UpdateFileInfo(fi, SourcePath, this.IsUserCheckVer);
                        // IsOK returns true, so every file that passes the filters is added.
                        if (ufi.IsOK())
                        {
                            m_listUFI.Add(ufi);
                        }
                    }
                }
			}
		}

		/// <summary>
		/// This instance is the fresh local scan and pUI holds the list already uploaded. Each
		/// local file is tested against pUI's inventory, and the files that need uploading are
		/// returned and logged.
		/// </summary>
		public List<UpdateFileInfo> CompareForUpload(UpdaterImpCS pUI)
		{
			List<UpdateFileInfo> listNeedUpload = new List<UpdateFileInfo>();

			foreach (UpdateFileInfo ufi in this.ListUFI)
			{
				if (pUI.IsNeedUpload(ufi))
				{
					listNeedUpload.Add(ufi);
					Z4Log.Write("to upload file : {0}/{1}", ufi.Folder, ufi.FileName);
				}
            }
			return listNeedUpload;
		}

		/// <summary>
		/// The strings are compared exactly, so "1.0" and "1.00" count as different and would call
		/// for a reinstall.
		/// </summary>
		public bool IsNeedReinstall(UpdaterImpCS pUCS)
		{
			return this.ProjectVer != pUCS.ProjectVer;
		}

        //@ IsNeedUpload
		private bool IsNeedUpload(UpdateFileInfo pUFI)
		{
			// The method looks through this inventory for an entry with the same name and folder.
			// A differing creation or write time gives true, and no match gives true. An empty
			// inventory also gives true. A SPECIAL entry returns false on the first pass, so it is
			// never uploaded while the inventory has entries. Example: "\bin"/"a.dll" written at
			// another time gives true.
			foreach (UpdateFileInfo ufi in this.ListUFI)
			{
				if (pUFI.EeUFIType == e_UFIType.NORMAL)
				{
					if (pUFI.FileName == ufi.FileName && pUFI.Folder == ufi.Folder)
					{
						// DateTime equality compares ticks, so any change in either timestamp
						// counts, even a very small one.
						return ( !(pUFI.TimeCreate == ufi.TimeCreate) || !(pUFI.TimeMOD == ufi.TimeMOD) );
					}
				}
				else if (pUFI.EeUFIType == e_UFIType.SPECIAL)
				{
					return false;
				}
			}
			return true;
		}

		// pUIforFtp compare
		public List<UpdateFileInfo> CompareForDownload(UpdaterImpCS pUIforFtp, string pPathForMainExe)
		{

			// This instance is the local inventory and pUIforFtp is the server's; the server
			// entries that need downloading are returned.
			List<UpdateFileInfo> listNeedDownload = new List<UpdateFileInfo>();
			foreach (UpdateFileInfo ufiOnFtp in pUIforFtp.ListUFI)
			{
				if (IsNeedDownload(ufiOnFtp, pPathForMainExe))
				{
					listNeedDownload.Add(ufiOnFtp);
				}
			}
			return listNeedDownload;
		}


        //@ compareUF
		//dmt // 전체 파일 검사해서 새로 다운로드 할것있는지 검사한다.
		private bool IsNeedDownload(UpdateFileInfo pUFIonFtp, string pPathForMainExe)
		{

			// For a NORMAL entry, a file missing on disk gives true straight away. Otherwise the
			// first local entry with the same name and folder decides by comparing times, and no
			// match gives true. If the local inventory is empty the loop never runs, and the
			// result is true even when the file exists.
			foreach (UpdateFileInfo lUFI in this.ListUFI)
			{
			
			    if (pUFIonFtp.EeUFIType == e_UFIType.NORMAL)
			    {
			        // The local path joins the main exe folder, the entry's relative folder (which
			        // starts with a separator or is empty) and the file name, using '\' as the
			        // separator.
			        string pathForMainExe = zalveren.Z4Utility.FilePathCombine('\\', pPathForMainExe, pUFIonFtp.Folder,
			                                                                     pUFIonFtp.FileName);

			        if ( !File.Exists(pathForMainExe))
			        {
			            return true;
			        }
			        if (pUFIonFtp.FileName == lUFI.FileName && pUFIonFtp.Folder == lUFI.Folder)
			        {
			            return (!(pUFIonFtp.TimeCreate == lUFI.TimeCreate) || !(pUFIonFtp.TimeMOD == lUFI.TimeMOD));
			        }

			    }
			    else if (pUFIonFtp.EeUFIType == e_UFIType.SPECIAL)
			    {
			        return false;
			    }
			}
			return true;
		}
		//#endregion

		//
		// f Gets and Sets : delegate
		// 
		//#region delegate
		public string ProjectName
		{
			get
			{
				return m_projectName;
			}
			set
			{
				m_projectName = value;
			}
		}

		public string ProjectNameKor
		{
			get
			{
				return m_projectNameKor;
			}
			set
			{
				m_projectNameKor = value;
			}
		}

		public string ProjectDesc
		{
			get
			{
				return m_projectDesc;
			}
			set
			{
				m_projectDesc = value;
			}
		}

		public string ProjectPath
		{
			get
			{
				return m_projectPath;
			}
			set
			{
				m_projectPath = value;
			}
		}


		public string SourcePath
		{
			get
			{
				return m_sourcePath;
			}
			set
			{
				m_sourcePath = value;
			}
		}
        
		//@ dmt 필요
		public string UpdateSvrUrl
		{
			get
			{
				return m_updateSvrUrl;
			}
			set
			{
				m_updateSvrUrl = value;
			}
		}

		public string ExeFilename
		{
			get
			{
				return m_exeFilename;
			}
			set
			{
				m_exeFilename = value;
			}
		}

		public string ExeOptionVer
		{
			get
			{
				return m_exeOptionVer;
			}
			set
			{
				m_exeOptionVer = value;
			}
		}

		public string ExeOptions
		{
			get
			{
				return m_exeOptions;
			}
			set
			{
				m_exeOptions = value;
			}
		}

		public string ExExtensions
		{
			get
			{
				return m_exExtensions;
			}
			set
			{
				m_exExtensions = value;
			}
		}

		public string ExFolders
		{
			get
			{
				return m_exFolders;
			}
			set
			{
				m_exFolders = value;
			}
		}



		public string ExedFileName
		{
			get
			{
				return m_exedFileName;
			}
			set
			{
				m_exedFileName = value;
			}
		}

		public string SpecailFiles
		{
			get
			{
				return m_specailFiles;
			}
			set
			{
				m_specailFiles = value;
			}
		}

		public string SpecailFileVer
		{
			get
			{
				return m_specailFileVer;
			}
			set
			{
				m_specailFileVer = value;
			}
		}

		
		public string Oems
		{
			get
			{
				return m_oems;
			}
			set
			{
				m_oems = value;
			}
		}

		public string InstallUrl
		{
			get
			{
				return m_installUrl;
			}
			set
			{
				m_installUrl = value;
			}
		}

		public string InstallPackagename
		{
			get
			{
				return m_installPackagename;
			}
			set
			{
				m_installPackagename = value;
			}
		}

		public string ProjectVer
		{
			get
			{
				return m_ProjectVer;
			}
			set
			{
				m_ProjectVer = value;
			}
		}
        //#endregion

        //
        // util
        // 
        //#region util
        public bool IsUserCheckVer
		{
			// ReadSource reads this for each file it adds, so it must be set before the scan to
			// record version strings.
			get
			{
				return m_isUserCheckVer;
			}
			set
			{
				m_isUserCheckVer = value;
			}
		}

		public List<UpdateFileInfo> ListUFI
		{
			get
			{
				return m_listUFI;
			}
			// Replacing the list swaps out the inventory, whereas ReadSource clears and refills
			// the current list in place.
			set
			{
				m_listUFI = value;
			}
		}

	}



}
