/*
 * Deletes log files older than three days from the APPLOG folder under the application's base
 * directory. Paths are collected first, then each is deleted through LocalFileSystemManager; any
 * exception silently ends the run.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace USER_API
{
	internal class DeleteLogFile
	{

		LocalFileSystemManager m_fileMan = new LocalFileSystemManager();

		public DeleteLogFile()
		{
			
		}


		public void RemoveEventLogFile()
		{
			try
			{
				ArrayList fileList = new ArrayList();
				string basePath = System.AppDomain.CurrentDomain.BaseDirectory;
				string path =basePath+"\\APPLOG";
				DirectoryInfo logRoot = new DirectoryInfo(path);
				if(logRoot == null)
				{
					return;
				}
				foreach(FileInfo file in logRoot.GetFiles())
				{
					string fileFullName = file.FullName;
					TimeSpan elapse = DateTime.Now - file.CreationTime;
					// Days counts whole days, so a file 3 days 20 hours old is kept and one 4 days
					// old is deleted.
					if(elapse.Days > 3)
					{
						fileList.Add(fileFullName);
					}
				}
				foreach(string fullPath in fileList)
				{
					m_fileMan.DeleteLocalFileSystem(fullPath,FILEDELETEMODE.DELETE_NOTSEND_RECYLEBIN);
				}
			}
			catch {}
		}
	}
}
