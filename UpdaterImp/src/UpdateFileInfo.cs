/*
 * Describes one file found under a source folder: its folder relative to that root, its name, its
 * creation and last write times, and, when asked, the file and assembly version strings read from
 * the file itself. Each entry built from a file starts as NORMAL, and the comparisons elsewhere
 * match entries by folder and name and treat any differing time as a change.
 */
using System;
using System.IO;

namespace UpdaterImp
{
	public enum e_UFIType
	{
		NONE = 0,
		NORMAL = 1,
		SPECIAL = 2
	}


	public class UpdateFileInfo
	{
		
		private string m_folder;
		private string m_fileName;
		private e_UFIType m_eeUFIType;
		private DateTime m_timeMOD;
		private DateTime m_timeCreate;
		private string m_asmVer = "";
		private string m_fileVer = "";

		
		private UpdateFileInfo()
		{
		}


		//@ Constructor
		public UpdateFileInfo(FileInfo pFI, String pSourcePath, bool pIsUseCheckVer)
		{
			
			EeUFIType = e_UFIType.NORMAL;

			// Removing the trimmed root leaves a relative folder that starts with a separator:
			// root "C:\app\" and directory "C:\app\bin" give "\bin", and a file directly in the
			// root gives "".
			Folder = pFI.DirectoryName.Replace(pSourcePath.TrimEnd('\\', '/'), "");
			FileName = pFI.Name;
			TimeCreate = pFI.CreationTime;
			TimeMOD = pFI.LastWriteTime;

		
			if (pIsUseCheckVer)
			{

				System.Diagnostics.FileVersionInfo checkFVI = System.Diagnostics.FileVersionInfo.GetVersionInfo(pFI.FullName);
				FileVer = checkFVI.FileVersion;
				if (FileVer == null)
				{
					FileVer = "";
				}


				try
				{
					// Loading throws BadImageFormatException for files that are not .NET
					// assemblies, such as native DLLs or text files, and those keep an empty
					// version; any other exception propagates to the caller.
					AsmVer = System.Reflection.Assembly.LoadFile(pFI.FullName).GetName().Version.ToString();
				}
				catch (System.BadImageFormatException)
				{
					AsmVer = "";
				}
			}
		}

		public string AsmVer
		{
			get
			{
				return m_asmVer;
			}
			set
			{
				m_asmVer = value;
			}
		}

		public string FileVer
		{
			get
			{
				return m_fileVer;
			}
			set
			{
				m_fileVer = value;
			}
		}
		
		public string Folder
		{
			get
			{
				return m_folder;
			}
			set
			{
				m_folder = value;
			}
		}

		public string FileName
		{
			get
			{
				return m_fileName;
			}
			set
			{
				m_fileName = value;
			}
		}

		public e_UFIType EeUFIType
		{
			get
			{
				return m_eeUFIType;
			}
			set
			{
				m_eeUFIType = value;
			}
		}

		public DateTime TimeMOD
		{
			get
			{
				return m_timeMOD;
			}
			set
			{
				m_timeMOD = value;
			}
		}

		public DateTime TimeCreate
		{
			get
			{
				return m_timeCreate;
			}
			set
			{
				m_timeCreate = value;
			}
		}



		//@ 
		public bool IsOK()
		{
			return true;
		}



	}
}
