/*
 * Handles a finished thumbnail download. It records the server and local path pair in the
 * thumbnail cache log, then puts the image on the matching list item if that list is showing
 * thumbnails. Both public overloads rebuild each non-folder item's full server path and update
 * only the first item equal to ServerFile. The Infragistics overload adds the image to a private
 * ImageList and keeps a scaled display size in item.Tag. The WinForms overload replaces an entry
 * in the shared ThumbNailServer list and reports progress to the main form. ServerFile, LocalFile
 * and the relevant list or form must be set before either call.
 */
using System;
using FTP_API;
using USER_API;
using UI_API;
using PrireMex;
using Infragistics.Win.UltraWinToolbars;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;

namespace USER_API
{
    class ThumbNaileCompletedManager
    {

        #region PRIVATE MEMBER
        /// <summary>
        /// Edge length for the private ImageList and for _SetThumbnailSize. The size stored in
        /// item.Tag uses a literal 100 instead.
        /// </summary>
        private readonly int THUMBNAIL_SIZE = 100;

        /// <summary>
        /// Read once in the constructor, so later changes to the setting are not seen by an
        /// existing instance.
        /// </summary>
        private bool m_useSmallThumbNail;
        private string m_serverFile = String.Empty;
        private string m_localFile = String.Empty;
        /// <summary>
        /// Written by _SetThumbnailSize as the local path with the _thumb.cimg ending.
        /// </summary>
        private string m_localThumbnailFile = String.Empty;

        private UltraListView m_listView;
        private System.Windows.Forms.ListView m_ftpListView;
        /// <summary>
        /// A private list that is cleared at the end of every run of the Infragistics overload.
        /// </summary>
        private System.Windows.Forms.ImageList m_thumbNailImageList = new System.Windows.Forms.ImageList();
        private ImageListManager m_imageListMan = ImageListManager.Instance;
        private frm_FTPMain m_mainForm;

        // PROPERTY //
        public string ServerFile
        {
            set { m_serverFile = value; }
        }
        public string LocalFile
        {
            set { m_localFile = value; }
        }
        public frm_FTPMain MainForm
        {
            set { m_mainForm = value; }
        }
        public UltraListView ServerListView
        {
            set { m_listView = value; }
        }
        #endregion

        public ThumbNaileCompletedManager()
        {
            FtpAppSetting setting = FtpAppSetting.Instance;
            m_useSmallThumbNail = setting.UseSmallSizeThumbNail;
        }

        #region PUBLIC METHOD //

        /// <summary>
        /// Needs ServerListView set. Otherwise the NullReferenceException is caught and logged
        /// after the cache entry has been written.
        /// </summary>
        public void ThumbNailImageCompletedDownLoad()
        {
            try
            {
                // Runs before the view check, so the path pair is logged even when nothing is
                // displayed.
                _InsertCacheData();

                if (m_listView.View != UltraListViewStyle.Thumbnails)
                    return;

                // DEFAULT
                string path = "";

                // SET THUMBNAIL SIZE
                if (m_useSmallThumbNail)
                    _SetThumbnailSize();

                m_thumbNailImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                m_thumbNailImageList.ImageSize = new System.Drawing.Size(THUMBNAIL_SIZE, THUMBNAIL_SIZE);
                foreach (UltraListViewItem listItem in m_listView.Items)
                {
                    string type = listItem.SubItems[ListViewConst.FtpListViewHeader.COL_TYPE.ToString()].Text;
                    if (type != ListViewConst.ListViewItemType.UP_ITEM.ToString()
                     && type != ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        // SERVER FUllPATH
                        string partPath = listItem.SubItems[ListViewConst.FtpListViewHeader.COL_PATH.ToString()].Text;
                        // For partPath "/" and item "a.jpg" the path is "/a.jpg"; for "/img" it is
                        // "/img/a.jpg". The match with m_serverFile is exact and case-sensitive.
                        if (partPath == "/")
                            path = partPath + listItem.Text;
                        else
                            path = partPath + "/" + listItem.Text;

                        // COMPARE PATH (MATCHED)
                        if (path == m_serverFile)
                        {
                            m_listView.BeginUpdate();
                            _UpdateListItemImage(listItem);
                            m_listView.EndUpdate();
                            break;
                        }
                    }
                }

                // DESTROY
                m_thumbNailImageList.Images.Clear();
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ThumbNaileCompletedManager), e.Message);
            }
        }

        public void ThumbNailImageCompletedDownLoad(System.Windows.Forms.ListView sender)
        {
            try
            {
                m_ftpListView = sender;

                _InsertCacheData();
                // Both checks must pass: the view must be LargeIcon and its large image list must
                // be the shared ThumbNailServer list. This is because the update writes into that
                // list by index.
                if (m_ftpListView.View != System.Windows.Forms.View.LargeIcon)
                    return;
                if (m_ftpListView.LargeImageList != m_imageListMan.ThumbNailServer)
                    return;

                // DEFAULT
                string path = "";

                foreach (ListViewItem listItem in m_ftpListView.Items)
                {
                    string type = listItem.SubItems[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Text;
                    if (type != ListViewConst.ListViewItemType.UP_ITEM.ToString()
                     && type != ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    {
                        // SERVER FUllPATH
                        string partPath = listItem.SubItems[(int)ListViewConst.FtpListViewHeader.COL_PATH].Text;
                        if (partPath == "/")
                            path = partPath + listItem.Text;
                        else
                            path = partPath + "/" + listItem.Text;

                        // COMPARE PATH (MATCHED)
                        if (path == m_serverFile)
                        {
                            m_ftpListView.BeginUpdate();
                            _UpdateListItemImage(listItem);
                            m_ftpListView.EndUpdate();

                            // Invoke runs the form's progress delegate with true on the form's
                            // thread and waits for it to finish. It only runs when an item
                            // matched.
                            m_mainForm.Invoke(m_mainForm.m_delegateThumbNailProgressUpdate, new object[] { true });
                            break;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ThumbNaileCompletedManager), e.Message);
            }
        }
        #endregion

        #region PRIVATE METHOD //
        /// <summary>
        /// Scales the size to fit a 100 box while keeping the aspect ratio, with integer division.
        /// A 400x200 image gives Size(100, 50), 300x200 gives Size(100, 66), and a square gives
        /// 100x100.
        /// </summary>
        private void _UpdateListItemImage(UltraListViewItem listItem)
        {
            try
            {
                if (System.IO.File.Exists(m_localFile) == false)
                    return;

                // Image.FromFile holds the file open until Dispose is called.
                System.Drawing.Image image = System.Drawing.Image.FromFile(m_localFile);
                m_thumbNailImageList.Images.Add(image);

                int index = (m_thumbNailImageList.Images.Count - 1);
                listItem.Appearance.Image = m_thumbNailImageList.Images[index];

                int width = image.Size.Width;
                int height = image.Size.Height;

                if (height > width)
                {
                    width = 100 * width / height;
                    height = 100;
                }
                else if (width > height)
                {
                    height = 100 * height / width;
                    width = 100;
                }
                else
                {
                    width = 100;
                    height = 100;
                }

                image.Dispose();

                listItem.Tag = new System.Drawing.Size(width, height);

            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ThumbNaileCompletedManager), e.Message);
            }
        }
        /// <summary>
        /// listItem.Tag must hold an int index into ThumbNailServer.Images. The image there is
        /// replaced by a 120-sized thumbnail from ImageUtils and keyed by that index, so Tag 7
        /// gives the key "Thumbnail_7".
        /// </summary>
        private void _UpdateListItemImage(ListViewItem listItem)
        {
            try
            {
                if (System.IO.File.Exists(m_localFile) == false)
                    return;

                System.Drawing.Image image = System.Drawing.Image.FromFile(m_localFile.Replace('\\', '/')); // GDI+ opens the file itself, where Mono maps no backslashes
                ImageUtils imageUtils = new ImageUtils();
                System.Drawing.Image resizeImage = imageUtils.GetThumbnaiImage(120, image);
                if (resizeImage != null)
                {
                    int tag = (int)listItem.Tag;
                    m_imageListMan.ThumbNailServer.Images[(int)listItem.Tag] = resizeImage;
                    m_imageListMan.ThumbNailServer.Images.SetKeyName((int)listItem.Tag, "Thumbnail_" + tag.ToString());
                }

                image.Dispose();
                resizeImage.Dispose();
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ThumbNaileCompletedManager), e.Message);
            }
        }
        /// <summary>
        /// Passes the current server and local path pair to the shared cache-log singleton.
        /// </summary>
        private void _InsertCacheData()
        {
            ThumbNailCacheLog ThumbNailCacheLog = ThumbNailCacheLog.Instance;
            ThumbNailCacheLog.InsertCacheLog(this.m_serverFile, m_localFile);
        }
        /// <summary>
        /// Scales the longer side to THUMBNAIL_SIZE and keeps the ratio. An 800x600 image gives
        /// 100x75, 600x800 gives 75x100, and a square stays 100x100. Any failure is logged and
        /// leaves m_localThumbnailFile unchanged.
        /// </summary>
        private void _SetThumbnailSize()
        {
            System.Drawing.Image orgImage = null;
            System.Drawing.Image fileImage = null;

            try
            {
                int height = THUMBNAIL_SIZE;
                int width = THUMBNAIL_SIZE;
                orgImage = System.Drawing.Image.FromFile(m_localFile);

                if (orgImage.Width > orgImage.Height)
                    height = (orgImage.Height * THUMBNAIL_SIZE) / orgImage.Width;   // 높이
                else if (orgImage.Height > orgImage.Width)
                    width = (orgImage.Width * THUMBNAIL_SIZE) / orgImage.Height;   // 넓이

                fileImage = orgImage.GetThumbnailImage(width, height, null, IntPtr.Zero);

                orgImage.Dispose();

                m_localThumbnailFile = GetThumbnailFileName(m_localFile);
                fileImage.Save(m_localThumbnailFile);
                fileImage.Dispose();
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(ThumbNaileCompletedManager), e.Message);
            }
        }
        #endregion
        #region STATIC METHOD //
        /// <summary>
        /// Keeps the directory and base name and swaps the extension for _thumb.cimg, so
        /// "C:\dl\photo.jpg" becomes "C:\dl\photo_thumb.cimg". A bare file name has an empty
        /// directory part, which gives "\photo_thumb.cimg".
        /// </summary>
        public static string GetThumbnailFileName(string localFilePath)
        {
            string localPath = Path.GetDirectoryName(localFilePath);
            string localFileName = Path.GetFileNameWithoutExtension(localFilePath);

            string m_localThumbnailFile = localPath + "\\" + localFileName + "_thumb.cimg";

            return m_localThumbnailFile;
        }
        #endregion
        
    }
}
