/*
 * Builds server thumbnails for a list view one at a time into a shared image list.
 * LoadThumbNailImage walks the given ServerThumbnailItem entries and skips any whose
 * "Thumbnail_<index>" key already exists. It hands the rest to _UpdateThumbNailImage, which scales
 * the file to 120 and stores it under that key. Progress goes through a delegate on the main form,
 * so MainForm must be set before loading.
 */
using System;
using System.Windows.Forms;

using System.Collections;
using System.IO;

using UI_API;
using USER_API;

namespace UI_API
{
    //SERVER THUMBNAIL 
    internal class ServerThumbNailImageList
    {
        private ListView m_listView = null;
        private ArrayList m_thumbNailList = null;
        private ImageListManager m_imageListMan = ImageListManager.Instance;
        private ThumbNailThreadManager m_threadMan = ThumbNailThreadManager.Instance;
        private PrireMex.frm_FTPMain m_mainForm = null;

        //SET MAIN FORM
        public PrireMex.frm_FTPMain MainForm
        {
            set { m_mainForm = value; }
        }
        public void LoadThumbNailImage(ListView sender, ArrayList thumbNailList)
        {
            try
            {
                m_listView = sender;
                m_thumbNailList = thumbNailList;
                m_threadMan.ActiveServerThumbNailThread();

                foreach (ServerThumbnailItem item in m_thumbNailList)
                {
                    if (!m_threadMan.ServerThumbNailRun)
                    {
                        break;
                    }
                    ListViewItem listItem = item.ThumbNailItem;
                    string thumbNailImagePath = item.ThumbNailImagePath;
                    // The item's Tag holds an int index into the server image list, and the key
                    // checked here is the one _UpdateThumbNailImage writes; for example, Tag 7
                    // checks "Thumbnail_7".
                    int imageKey = (int)listItem.Tag;
                    if (m_imageListMan.ThumbNailServer.Images.Keys.IndexOf("Thumbnail_" +
                        imageKey.ToString()) == -1)
                    {
                        m_listView.BeginUpdate();
                        _UpdateThumbNailImage(listItem, thumbNailImagePath);
                        m_listView.EndUpdate();
                        // Invoke runs the progress delegate on the form's thread, where true
                        // reports one more finished thumbnail; DoEvents then lets the UI repaint
                        // between items.
                        m_mainForm.Invoke(m_mainForm.m_delegateThumbNailProgressUpdate,
                            new object[] { true });
                        Application.DoEvents();
                    }
                }
                // false marks the end of the pass; it is sent when the loop finishes or breaks,
                // but not after an exception.
                m_mainForm.Invoke(m_mainForm.m_delegateThumbNailProgressUpdate,
                    new object[] { false  });
            }
            catch (Exception ex )
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( ServerThumbNailImageList ),
                     ex.Message );
            }
           
        }
        private void _UpdateThumbNailImage(ListViewItem listItem, string filePath)
        {
            try
            {
                // A missing file is skipped silently, so its key stays unset and a later pass over
                // the same items tries it again.
                if (!File.Exists(filePath))
                {
                    return;
                }
                System.Drawing.Image loadImage = System.Drawing.Image.FromFile(filePath.Replace('\\', '/')); // GDI+ opens the file itself, where Mono maps no backslashes
                ImageUtils imageUtils = new ImageUtils();
                System.Drawing.Image thumbMail = imageUtils.GetThumbnaiImage(120, loadImage);
                if (thumbMail != null)
                {
                    int imageKey = (int)listItem.Tag;
                    // Replaces the image at the item's index and names it, so the key check in
                    // LoadThumbNailImage skips this item next time.
                    m_imageListMan.ThumbNailServer.Images[(int)listItem.Tag] = thumbMail;
                    m_imageListMan.ThumbNailServer.Images.SetKeyName(
                        (int)listItem.Tag, "Thumbnail_" + imageKey.ToString());
                }
                loadImage.Dispose();
                thumbMail.Dispose();
            }
            catch (Exception ex)
            {
                AppEventLog.WriteLog( LOGMSG_TYPE.MSG_ERROR, typeof( ServerThumbNailImageList ),
                    ex.Message );
            }
        }
    }
}
