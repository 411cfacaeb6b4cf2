/*
 * Shows the files of a local folder as 120-pixel thumbnails in a ListView. LoadThumbNailImage
 * stores the list and folder and calls CopyImagelocal when the item count differs from the
 * thumbnail image count. It then points LargeImageList at the shared ThumbNailLocal list and
 * activates the local thumbnail run before walking the items. For each file row whose file decodes
 * as a supported image, _UpdateThumbNailImage builds a square, bordered thumbnail through
 * _GetThumbnaiImage. It writes that thumbnail into ThumbNailLocal at the index held in the item's
 * Tag, under the key "Thumbnail_<index>". The walk stops when LocalThumbNailRun reads false and
 * calls Application.DoEvents between items.
 */
namespace UI_API
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    using USER_API;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Security.Permissions;

    /// <summary>
    /// 클라이언트의 ThumbNail 이미지를 표시한다.
    /// </summary>
    internal class LocalThumbNailImageList
    {
        #region --> 필드 정의

        /// <summary>
        /// Both managers are shared instances, so the ThumbNailLocal image list and the run flag
        /// are the same objects that other code using them sees.
        /// </summary>
        private ImageListManager m_imageListMan = ImageListManager.Instance;
        private ThumbNailThreadManager m_threadMan = ThumbNailThreadManager.Instance;
    
        private ListView m_listView;
        private string m_localPath = string.Empty;

        #endregion

        #region --> 메소드 정의

        /// <summary>
        /// 리스트의 아이템을 ThumbNail 이미지로 표시한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="localPath"></param>
        public void LoadThumbNailImage(ListView sender, string localPath)
        {
            try
            {
                m_listView		= sender;
                m_localPath		= localPath;

                // Both branches attach the image list, activate the run and walk the items; they
                // differ only in the CopyImagelocal call made when the item count and the
                // ThumbNailLocal image count differ.
                if(sender.Items.Count == m_imageListMan.ThumbNailLocal.Images.Count)
                {
                    _SetImageList();
                    // This runs before _MakeThumbNail because the walk checks LocalThumbNailRun
                    // before every item and ends as soon as it is false.
                    m_threadMan.ActiveLocalThumbNailThread();
                    _MakeThumbNail();
                }
                else
                {
                    m_imageListMan.CopyImagelocal();

                    _SetImageList();
                    m_threadMan.ActiveLocalThumbNailThread();
                    _MakeThumbNail();
                }
            }
            catch(Exception err)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalThumbNailImageList), err.Message);
            }
        }

        /// <summary>
        /// 현재 이미지를 복사하여 임시ImageList에 삽입한다.
        /// 임시ImageList에 적재된 이미지는 추후에 ThumbNail 이미지로 치환된다.
        /// </summary>
        private void _ImageCopy()
        {
            try
            {
                for(int i = 0 ; i < m_imageListMan.LocalImageLarge.Images.Count ; i++)
                {
                    Image img = _GetThumbnaiImage(120,m_imageListMan.LocalImageLarge.Images[i]);

                    if(img != null)
                    {
                        m_imageListMan.ThumbNailLocal.Images.Add(img);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Thumbnail 이미지를 만든다.
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private Image _GetThumbnaiImage(int width, Image img)
        {
            try
            {
                // The canvas is always width by width, and smaller or non-square images are
                // centred on it, leaving the rest of the bitmap unpainted.
                Image thumb = new Bitmap(width,width);
                Image tmpThumb = null;

                // The original size is kept only when both sides are under width; for example, an
                // 80x60 image on a 120 canvas is drawn at (20,30).
                if(img.Width < width && img.Height < width)
                {
                    using(Graphics g = Graphics.FromImage(thumb))
                    {
                        // 중앙에 이미지가 그려지도록 위치 설정
                        int imgX = (width - img.Width)/2;
                        int imgY = (width - img.Height)/2;

                        // 지정된 위치에 원본 이미지 크기로 이미지를 표시
                        g.DrawImage(img,imgX,imgY,img.Width,img.Height);
                    }
                }
                else
                {
                    Image.GetThumbnailImageAbort printCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    
                    // A square image that is not smaller than width is scaled directly to width by
                    // width and replaces the blank canvas.
                    if(img.Width == img.Height)
                    {
                        thumb = img.GetThumbnailImage(width,width,printCallback,IntPtr.Zero);
                    }
                    else
                    {
                        int x = 0;		// 축소된 짧은 변의 길이
                        int y = 0;		// 그림이 그려질 x 좌표값
                        int targetHeight = 0;	// 그림이 그려질 y 좌표값

                        // Example: a 300x600 portrait with width 120 gives x = 120*300/600 = 60,
                        // so a 60x120 thumbnail is drawn at horizontal offset (120-60)/2 = 30. The
                        // division is integer division.
                        if(img.Width < img.Height)
                        {
                            x = width*img.Width/img.Height;
                            tmpThumb = img.GetThumbnailImage(x,width,printCallback,IntPtr.Zero);
                            y = (width-x)/2;
                        }

                        // Example: a 600x300 landscape gives x = 60, so a 120x60 thumbnail is
                        // drawn at vertical offset 30. Only one of these two branches runs, so the
                        // other offset stays 0.
                        if(img.Width > img.Height)
                        {
                            x = width*img.Height/img.Width;
                            tmpThumb = img.GetThumbnailImage(width,x,printCallback,IntPtr.Zero);
                            targetHeight = (width-x)/2;
                        }

                        using(Graphics g = Graphics.FromImage(thumb))
                        {
                            g.DrawImage(tmpThumb,y,targetHeight,tmpThumb.Width,tmpThumb.Height);
                        }				
                    }
                }

                // 테두리를 그린다.
                using(Graphics g = Graphics.FromImage(thumb))
                {
                    // The green border goes on every result, including the square case where thumb
                    // came from GetThumbnailImage; Width-1 and Height-1 keep the line inside the
                    // bitmap.
                    g.DrawRectangle(Pens.Green,0,0,thumb.Width-1,thumb.Height-1);
                }

                return thumb;
            }
            catch
            {
                // Any failure, such as a null img, yields null, and _UpdateThumbNailImage checks
                // for null before storing the result.
                return null;
            }
        }
		
        /// <summary>
        /// GetThumbnail을 만들때 사용되는 Callback
        /// </summary>
        /// <returns></returns>
        public bool ThumbnailCallback() 
        { 
            // Passed as the abort delegate to each GetThumbnailImage call in _GetThumbnaiImage.
            return true; 
        }

        /// <summary>
        /// 치환된 Thumbnail 이미지를 표시한다.
        /// </summary>
        private void _SetImageList()
        {
            // BeginUpdate and EndUpdate make the list repaint once, after both the image list and
            // the LargeIcon view are set.
            m_listView.BeginUpdate();

            m_listView.LargeImageList = m_imageListMan.ThumbNailLocal;
            m_listView.View = View.LargeIcon;

            m_listView.EndUpdate();
        }

        /// <summary>
        /// List에 그려진 이미지 파일 아이템 중 ImageList에 Thumbnail 이미지가 
        /// 등록되어 있지 않은 아이템의 Thumbnail 이미지를 생성한다.
        /// </summary>
        private void _MakeThumbNail()
        {
            // List에 Thumbnail용 Tag 값은 ImageList의 Index
            foreach(ListViewItem item in m_listView.Items)
            {
                // This is checked before every item, so clearing LocalThumbNailRun elsewhere,
                // possibly while DoEvents runs below, ends the walk early.
                if(!m_threadMan.LocalThumbNailRun)
                {
                    break;
                }

                // Up and folder rows are recognised by the text of the type column, compared with
                // the enum member names.
                string itemType = item.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Text;

                if(itemType == ListViewConst.ListViewItemType.UP_ITEM.ToString() || itemType == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    continue;
                }
				
                // The path is joined with a backslash, so m_localPath is expected without a
                // trailing separator, and item.Text is the file name.
                string path = m_localPath + @"\" + item.Text;

                // _IsImageFile decodes the whole file to check its format, so each candidate file
                // is opened here and again in _UpdateThumbNailImage.
                if(_IsImageFile(path))
                {
                    // Tag holds the item's index into ThumbNailLocal. A non-int Tag throws here
                    // without a local catch, which ends the walk, and LoadThumbNailImage's catch
                    // logs it.
                    int index = (int)item.Tag;
					
                    bool isExist = true;

                    // When the key "Thumbnail_<index>" is already present, isExist becomes false
                    // and the item is skipped. For example, index 3 is not redone once an earlier
                    // pass has keyed it Thumbnail_3.
                    if(m_imageListMan.ThumbNailLocal.Images.Keys.IndexOf("Thumbnail_" + index.ToString()) != -1)
                    {
                        isExist = false;
                    }

                    if(!isExist)
                    {
                        // DoEvents lets the UI process messages for skipped items too, so a long
                        // walk over already-keyed items stays responsive.
                        Application.DoEvents();
                        continue;
                    }

                    m_listView.BeginUpdate();

                    _UpdateThumbNailImage(item,path);

                    m_listView.EndUpdate();

                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// 이미지를 임시로 가져와서 ThumbNail 이미지를 생성한다.
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="filePath"></param>
        private void _UpdateThumbNailImage(ListViewItem listItem, string filePath)
        {
            try
            {
                // A file that no longer exists is skipped quietly, and the item keeps whatever
                // image it already has.
                if(!File.Exists(filePath))
                {
                    return;
                }

                Image img = Image.FromFile(filePath.Replace('\\', '/')); // GDI+ opens the file itself, where Mono maps no backslashes
                Image thumb = _GetThumbnaiImage(120,img);

                if(thumb != null)
                {
                    int key = (int)listItem.Tag;
                    // The image at the Tag index is replaced and then keyed "Thumbnail_<index>",
                    // the key _MakeThumbNail tests to skip this item on a later pass.
                    m_imageListMan.ThumbNailLocal.Images[(int)listItem.Tag] = thumb;
                     m_imageListMan.ThumbNailLocal.Images.SetKeyName((int)listItem.Tag,"Thumbnail_" + key.ToString());
                 }

                img.Dispose();
                thumb.Dispose();
            }
            catch(Exception err)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalThumbNailImageList), err.Message);
            }
        }
	
        /// <summary>
        /// 지원하는 이미지 포맷인지 판단한다.
        /// </summary>
        /// <param name="strImagePath"></param>
        /// <returns></returns>
        private bool _IsImageFile(string strImagePath)
        {
            System.Drawing.Image image = null;
            FileStream fs = null;

            try
            {
                // The stream is read-only and is closed in finally together with the decoded
                // image, on success and on error alike.
                fs = new FileStream(strImagePath,FileMode.Open,FileAccess.Read);

                // Both flags are true, so the image data is validated; a file that is not an image
                // throws, the error is logged and the result is false.
                image = System.Drawing.Image.FromStream(fs,true,true);

                string imgFormat = "";
                System.Guid id = image.RawFormat.Guid;

                if(id == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
                    imgFormat = "pjpeg";
                else if(id == System.Drawing.Imaging.ImageFormat.Gif.Guid)
                    imgFormat = "gif";
                else if(id == System.Drawing.Imaging.ImageFormat.Tiff.Guid)
                    imgFormat = "Tiff";
                else if(id == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
                    imgFormat = "Bmp";
                else if(id == System.Drawing.Imaging.ImageFormat.Exif.Guid)
                    imgFormat = "Exit";
                else if(id == System.Drawing.Imaging.ImageFormat.Png.Guid)
                    imgFormat = "Png";
				
                // Only the JPEG, GIF, TIFF, BMP, EXIF and PNG raw formats set a name, and any
                // other format that decodes returns false.
                if(imgFormat != "")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception err)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(LocalThumbNailImageList), err.Message);
                return false;
            }
            finally
            {
                if(fs != null)
                {
                    fs.Close();
                }
                if(image != null)
                {
                    image.Dispose();
                }
            }
        }

        #endregion
    }
}
