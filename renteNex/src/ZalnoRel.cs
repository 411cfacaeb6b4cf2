/*
 * Hands out the application's folder paths, each built from the executable's base directory on
 * first request and cached in a static field for later calls. Most getters also create the folder,
 * so callers can write into the returned path at once. GetResourceSourceDir, GetResourceDir and
 * GetMDBDir do not create anything. Paths are joined by plain concatenation and each ends in a
 * backslash, so a child name can be appended directly, as GetConfigDir does on top of GetAppDir.
 * Several cache fields are public, and a non-empty value placed in one is returned as is, without
 * creating the folder.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace renteNex
{
    public static class ZalnoRel
    {
        #region Directory
        public static string m_strDirExe;

        public static string GetExeDir()
        {
            if (string.IsNullOrEmpty(m_strDirExe))
            {
                // BaseDirectory is read once; later changes to it are not seen.
                m_strDirExe = AppDomain.CurrentDomain.BaseDirectory;
            }

            return m_strDirExe;
        }
        #region 執行檔結構
        public static string m_strDataDir;

        public static string GetData2Dir()
        {
            if (string.IsNullOrEmpty(m_strDataDir))
            {
                // For a base of C:\App\ this gives C:\App\Data\. Directory.CreateDirectory does
                // nothing if the folder already exists.
                m_strDataDir = GetExeDir() + @"Data\";

                Directory.CreateDirectory(m_strDataDir);
            }

            return m_strDataDir;
        }

        public static string m_strConfigDir;
        public static string GetConfigDir()
        {
            if (string.IsNullOrEmpty(m_strConfigDir))
            {
                // Config lives under AppData, not directly under the base: a base of C:\App\
                // yields C:\App\AppData\config\.
                m_strConfigDir = GetAppDir() + @"config\";
                
                Directory.CreateDirectory(m_strConfigDir);
                Z4Log.Write(m_strConfigDir);
            }

            return m_strConfigDir;
        }
        /// <summary>
        /// Appends preFix to the current config folder and makes that the cached value, so the path
        /// nests on every call. From C:\App\AppData\config\, ModifyConfigDir("a") gives
        /// ...\config\a\, and a second call with "b" gives ...\config\a\b\. Every later
        /// GetConfigDir returns the changed path.
        /// </summary>
        public static void ModifyConfigDir( string preFix )
        {
            m_strConfigDir = GetConfigDir() + preFix+ @"\";

            Directory.CreateDirectory(m_strConfigDir);
        }
        
        public static string m_strAppDir;
        public static string GetAppDir()
        {
            if (string.IsNullOrEmpty(m_strAppDir))
            {
                m_strAppDir = GetExeDir() + @"AppData\";

                Directory.CreateDirectory(m_strAppDir);
                Z4Log.Write(m_strAppDir);
            }

            return m_strAppDir;
        }
        /// <summary>
        /// Works like ModifyConfigDir for the data folder: C:\App\Data\ becomes C:\App\Data\x\
        /// after ModifyDataDir("x"). GetData2Dir returns the new value from then on, as does
        /// GetMDBDir(true) if its first call comes afterwards.
        /// </summary>
        public static void ModifyDataDir(string preFix)
        {
            m_strDataDir = GetData2Dir() + preFix + @"\";
            Directory.CreateDirectory(m_strDataDir);
        }
        #endregion
        #region Resource 結構
        public static string m_strReourceDir;

        public static string m_strResourceSourceDir;

        public static string GetResourceDir(string pResourceName)
        {
            if (string.IsNullOrEmpty(m_strReourceDir) || m_strReourceDir != GetResourceSourceDir() + pResourceName + @"\")
            {
                // The folder for the latest pResourceName is cached. A call with another name
                // rebuilds it.
                m_strReourceDir = GetResourceSourceDir() + pResourceName + @"\";
            }

            return m_strReourceDir;
        }

        public static string GetResourceSourceDir()
        {
            if (string.IsNullOrEmpty(m_strResourceSourceDir))
            {
                // Only the path is cached; no Resources folder is created here. The Tools and
                // Style getters create their subfolders, and CreateDirectory creates this parent
                // along with them.
                m_strResourceSourceDir = GetExeDir() + @"Resources\";
            }

            return m_strResourceSourceDir;
        }
        #region 工具類型
        static string m_strResourceStyleDIr = string.Empty;
        static string m_strResourceToolsDIr = string.Empty;

        public static string GetResourceToolsDir()
        {
            if (string.IsNullOrEmpty(m_strResourceToolsDIr))
            {
                // For a base of C:\App\ this gives C:\App\Resources\Tools\.
                m_strResourceToolsDIr = GetResourceSourceDir() + @"Tools\";
                Directory.CreateDirectory(m_strResourceToolsDIr);
            }
            return m_strResourceToolsDIr;
        }

        public static string GetResourceStyleDir()
        {
            if (string.IsNullOrEmpty(m_strResourceStyleDIr))
            {
                m_strResourceStyleDIr = GetResourceSourceDir() + @"Style\";
                Directory.CreateDirectory(m_strResourceStyleDIr);
            }
            return m_strResourceStyleDIr;
        }

        #endregion
        #endregion
        #region MDB
        static string mdbFolder = null;
        /// <summary>
        /// bFake is read only on the first call; once cached, the same folder is returned whatever
        /// is passed later. With true the path is the data folder; with false it is the Windows
        /// system folder plus a trailing backslash.
        /// </summary>
        public static string GetMDBDir(bool bFake)
        {
            if (string.IsNullOrEmpty(mdbFolder))
            {
                if (bFake)
                    mdbFolder = GetData2Dir();
                else
                    mdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\";
            }
            return mdbFolder;
        }
        #endregion
        #region Gallery
        public static string GetPostDir()
        {
            // Unlike most getters here, the test is for null only, so an empty string placed in
            // the public field is returned unchanged.
            if (m_strPostDir == null)
            {
                m_strPostDir = GetExeDir() + "Post\\";
                if (!Directory.Exists(m_strPostDir))
                    Directory.CreateDirectory(m_strPostDir);
            }
            return m_strPostDir;
        }
        public static string m_strPostDir;
        #endregion

        #region image
        static string m_strGalleryDir = string.Empty;
        public static string GetGalleryDir()
        {
            // The field starts as an empty string and is only ever assigned a full path here, so
            // the Length test is what triggers the first build, e.g. C:\App\gf\.
            if (m_strGalleryDir != null)
                if (m_strGalleryDir.Length == 0)
                {
                    m_strGalleryDir = GetExeDir() + "gf\\";
                    Directory.CreateDirectory(m_strGalleryDir);
                }
            return m_strGalleryDir;
        }
        #endregion
        #region COunter
        static string m_strCounterDir = string.Empty;
        public static string GetCounterDir()
        {
            // Same pattern as the gallery folder, building C:\App\cf\ on the first call.
            if (m_strCounterDir != null)
                if (m_strCounterDir.Length == 0)
                {
                    m_strCounterDir = GetExeDir() + "cf\\";
                    Directory.CreateDirectory(m_strCounterDir);
                }
            return m_strCounterDir;
        }
        #endregion
        #region inlaid Layout
        public static string m_strLayoutDir;
        public static string GetLayoutDir()
        {
            if (string.IsNullOrEmpty(m_strLayoutDir))
            {
                m_strLayoutDir = GetExeDir() + "Layout\\";
                if (!Directory.Exists(m_strLayoutDir))
                {
                    Directory.CreateDirectory(m_strLayoutDir);
                }
            }
            return m_strLayoutDir;
        }
        #endregion
        #region item
        public static string m_strItemsDir = string.Empty;
        public static string GetItemsFolder()
        {
            if (string.IsNullOrEmpty(m_strItemsDir))
            {
                m_strItemsDir = GetExeDir() + "Items\\";
                Directory.CreateDirectory(m_strItemsDir);
            }
            return m_strItemsDir;
        }

        public static string m_strItemsImgDir = string.Empty;
        public static string GetItemsImgFolder()
        {
            if (string.IsNullOrEmpty(m_strItemsImgDir))
            {
                // Item images go to a sibling folder, ItemImgs, not to a subfolder of Items.
                m_strItemsImgDir = GetExeDir() + "ItemImgs\\"; 
                Directory.CreateDirectory(m_strItemsImgDir);
            }
            return m_strItemsImgDir;
        }

        #endregion
        #endregion
        #region  mssql 2010 password
        public static string GetMDBPassword()
        {
            return "<mdb-password>";

        }
        #endregion
    }
}
