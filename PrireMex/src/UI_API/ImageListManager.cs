/*
 * Keeps one shared set of six 32-bit image lists: small, large and thumbnail lists for the local
 * file view, and the same three for the server file view. Callers reach it through the lazily
 * created Instance and clear each side's three lists as a group. A side's thumbnail list is built
 * from its large list, each image scaled to 120 pixels and kept at the same index. Two checks
 * report whether a given list view is currently showing that side's thumbnail list.
 */
namespace UI_API
{
    class ImageListManager
    {
        /// <summary>
        /// Created on the first read of Instance and returned again for every later read.
        /// </summary>
        private static ImageListManager m_instance = null;

        // 로컬 리스트뷰 이미지 리스트 
        System.Windows.Forms.ImageList m_imageSmall_Local;
        /// <summary>
        /// Source for the local thumbnails: CopyImagelocal walks this list in order and adds one
        /// thumbnail per image.
        /// </summary>
        System.Windows.Forms.ImageList m_imageLarge_Local;

        // 서버 리스트뷰 이미지 리스트
        System.Windows.Forms.ImageList m_imageSmall_Ftp;
        /// <summary>
        /// Source for the server thumbnails, walked in order by CopyImageServer.
        /// </summary>
        System.Windows.Forms.ImageList m_imageLarge_Ftp;
        
        // 썸네일 리스트 뷰 설정시 사용되는 이미지
        System.Windows.Forms.ImageList m_imageThumbNail_Local;
        /// <summary>
        /// Both thumbnail lists keep the index order of their large lists, so an item's image index
        /// points to the matching picture in either view.
        /// </summary>
        System.Windows.Forms.ImageList m_imageThumbNail_Server;


        #region 프로퍼티

        public System.Windows.Forms.ImageList LocalImageSmall
        {
            get { return m_imageSmall_Local; }
        }

        public System.Windows.Forms.ImageList LocalImageLarge
        {
            get { return m_imageLarge_Local; }
        }

        public System.Windows.Forms.ImageList FtpImageSmall
        {
            get { return m_imageSmall_Ftp; }
        }

        public System.Windows.Forms.ImageList FtpImageLarge
        {
            get { return m_imageLarge_Ftp; }
        }

        public System.Windows.Forms.ImageList ThumbNailLocal
        {
            get { return m_imageThumbNail_Local; }
        }

        public System.Windows.Forms.ImageList ThumbNailServer
        {
            get { return m_imageThumbNail_Server; }
        }

        public static ImageListManager Instance
        {
            get
            {
                // The first read builds the single instance and all six lists; later reads return
                // that same object.
                if (m_instance == null)
                {
                    m_instance = new ImageListManager();
                }
                return m_instance;
            }
        }

        #endregion
        public ImageListManager()
        {
            // 로컬 리스트뷰 이미지 리스트 
            m_imageSmall_Local = new System.Windows.Forms.ImageList();
            m_imageSmall_Local.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // Small lists are 16 by 16 for small-icon views, and the large lists below are 32 by
            // 32.
            m_imageSmall_Local.ImageSize = new System.Drawing.Size(16, 16);

            m_imageLarge_Local = new System.Windows.Forms.ImageList();
            m_imageLarge_Local.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_imageLarge_Local.ImageSize = new System.Drawing.Size(32, 32);

            // 서버 리스트뷰 이미지 리스트
            m_imageSmall_Ftp = new System.Windows.Forms.ImageList();
            m_imageSmall_Ftp.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_imageSmall_Ftp.ImageSize = new System.Drawing.Size(16, 16);

            m_imageLarge_Ftp = new System.Windows.Forms.ImageList();
            m_imageLarge_Ftp.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_imageLarge_Ftp.ImageSize = new System.Drawing.Size(32, 32);

            // 썸네일 리스트뷰 이미지 리스트.
            m_imageThumbNail_Local = new System.Windows.Forms.ImageList();
            m_imageThumbNail_Local.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 120 by 120 matches the size passed to GetThumbnaiImage when the thumbnails are
            // built.
            m_imageThumbNail_Local.ImageSize = new System.Drawing.Size(120,120);

            m_imageThumbNail_Server = new System.Windows.Forms.ImageList();
            m_imageThumbNail_Server.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_imageThumbNail_Server.ImageSize = new System.Drawing.Size(120, 120);
        }

        /// <summary>
        /// Empties all three local lists together so they stay in step; after this the counts are 0
        /// and 0, so CopyImagelocal returns without work until new large images are added.
        /// </summary>
        public void ClearLocalImage()
        {
            m_imageSmall_Local.Images.Clear();
            m_imageLarge_Local.Images.Clear();
            m_imageThumbNail_Local.Images.Clear();
        }

        /// <summary>
        /// Server counterpart of ClearLocalImage, emptying the server's three lists as one group.
        /// </summary>
        public void ClearFtpImage()
        {
            m_imageSmall_Ftp.Images.Clear();
            m_imageLarge_Ftp.Images.Clear();
            m_imageThumbNail_Server.Images.Clear();
        }

        public void CopyImagelocal()
        {
            // A failure partway through stops the copy silently and can leave the thumbnail list
            // shorter than the large list; the next call then sees unequal counts and rebuilds it.
            try
            {
                // Equal counts are taken to mean the thumbnails are already built; a null
                // thumbnail is replaced by the large image so indices stay aligned, and an
                // unequal set is rebuilt from scratch.
                if (m_imageLarge_Local.Images.Count == m_imageThumbNail_Local.Images.Count == true) return;
                // Clearing first keeps each thumbnail index equal to its large index; e.g. 5 large
                // images and 3 thumbnails clears all 3 and adds 5 fresh ones.
                m_imageThumbNail_Local.Images.Clear();
                ImageUtils imageUtils = new ImageUtils();
                for (int i = 0; i < m_imageLarge_Local.Images.Count; ++i)
                {
                    System.Drawing.Image img = imageUtils.GetThumbnaiImage(120, m_imageLarge_Local.Images[i]);
                    if (img != null)
                    {
                        m_imageThumbNail_Local.Images.Add(img);
                    }
                    else
                    {
                        m_imageThumbNail_Local.Images.Add(m_imageLarge_Local.Images[i]);
                    }
                }
            }
            catch { }
        }

        public void CopyImageServer()
        {
            try
            {
                // Same count rule as the local copy: equal counts skip the rebuild, even if the
                // large images were replaced while their number stayed the same.
                if (m_imageLarge_Ftp.Images.Count == m_imageThumbNail_Server.Images.Count == true) return;
                m_imageThumbNail_Server.Images.Clear();
                ImageUtils imageUtils = new ImageUtils();
                for (int i = 0; i < m_imageLarge_Ftp.Images.Count; ++i)
                {
                    System.Drawing.Image img = imageUtils.GetThumbnaiImage(120, m_imageLarge_Ftp.Images[i]);
                    if (img != null)
                    {
                        m_imageThumbNail_Server.Images.Add(img);
                    }
                    else
                    {
                        m_imageThumbNail_Server.Images.Add(m_imageLarge_Ftp.Images[i]);
                    }
                }
            }
            catch { }
        }

        public bool IsLocalListViewThumbNail(System.Windows.Forms.ListView lsvLocal)
        {
            // True only when the view is in LargeIcon mode and its large list is this exact
            // thumbnail object, compared by reference; a view using the 32-pixel list, or any
            // other view mode, gives false.
            if (lsvLocal.View == System.Windows.Forms.View.LargeIcon && lsvLocal.LargeImageList == m_imageThumbNail_Local)
            {
                return true;
            }
            return false;
        }

        public bool IsServerListViewThumbNail(System.Windows.Forms.ListView lsvServer)
        {
            // Server counterpart of the local check, compared against the server thumbnail list.
            if (lsvServer.View == System.Windows.Forms.View.LargeIcon && lsvServer.LargeImageList == m_imageThumbNail_Server)
            {
                return true;
            }
            return false;
        }
    }
}
