using System;
using System.Diagnostics;
using UI_API;
using System.IO;

namespace USER_API {
	/// <summary>
	/// 응용프로그램 실행 Class-이미지뷰어, 미디어 플레이어 등.
	/// </summary>
	internal class RunApplication {
		/// <summary>
		/// 로컬리스트뷰에서 이미지뷰어 호출.
		/// </summary>
		public void LocalImageView(string fullPath) {
			try {
				// The extension is checked first, so non-image files never reach the file system
				// check.
				if (!ImageUtils.IsImageFileExtension(fullPath)) {
					return;
				}
				if (!File.Exists(fullPath)) {
					return;
				}

				// Opens the file with whatever program the system has registered for its extension
				// (xdg-open here: Mono does not open a document by its name).
				if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", fullPath.Replace('\\', '/')); else
				Process.Start(fullPath);
			}
			catch {
			}
		}

		/// <summary>
		/// Ftp리스트뷰에서 이미지뷰어 호출.
		/// </summary>
		public void ServerImageView(string serverPath, string fileName) {
			try {
				if (!ImageUtils.IsImageFileExtension(fileName)) {
					return;
				}

				// Avoids a double slash when the server folder is the root.
				string fullPath = serverPath == "/" ? serverPath + fileName : serverPath + "/" + fileName;

				ImageCacheData cacheData = new ImageCacheData();
				cacheData.LoadCache();
				// Thumbnails fetched since the last folder was shown are still in the log.
				cacheData.InsertTempCacheLog();
				// Only images already in the local cache are shown; nothing is downloaded here.
				string existPath = cacheData.GetCachePath(fullPath);
				if (!File.Exists(existPath)) {
					return;
				}
				string tempPath = AppDomain.CurrentDomain.BaseDirectory + "tempthumbnail";
				if (!Directory.Exists(tempPath)) {
					Directory.CreateDirectory(tempPath);
				}
				// The copy is named after the server file so that the registered viewer sees the
				// right extension.
				string existFullPath = tempPath + "\\" + fileName;

				LocalFileSystemManager fileManager = new LocalFileSystemManager();

				//기존에 동일한 파일이 있으면 삭제한다...
				fileManager.DeleteLocalFileSystem(existFullPath, FILEDELETEMODE.DELETE_NOTSEND_RECYLEBIN);

				if (fileManager.FileCopy(existPath, existFullPath)) {
					if (!File.Exists(existFullPath)) {
						return;
					}
					// Every failure in this method is swallowed, so the user gets no message if
					// the preview does not open.
					if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", existFullPath.Replace('\\', '/')); else
					Process.Start(existFullPath);
				}
			}
			catch {
			}
		}
	}
}
