/*
 * Keeps one lazily created shared instance that tracks two thumbnail worker threads, one for the
 * local side and one for the server side, each with a run flag. Outside code stores the Thread
 * objects through the properties and sets a flag with the matching Active method. The Terminate
 * methods clear the flag and then abort the thread if it is still alive. The IsAlive methods
 * report a stored thread's state, giving false when none is stored.
 */
using System.Threading;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

namespace USER_API
{
    #region ThumbNailThreadManager clss
    // 이미지 가져오는 쓰레드 관리 Singlton
    class ThumbNailThreadManager
    {
        #region Declare Section
        static ThumbNailThreadManager m_instance;

        Thread m_localThumbNailThread;
        Thread m_serverThumbNailThread;

        bool m_localThreadRun;
        bool m_serverThreadRun;
        #endregion

        #region Property
        public Thread LocalThumbnailThread
        {
            get { return m_localThumbNailThread; }
            set { m_localThumbNailThread = value; }
        }

        public Thread ServerThumbnailThread
        {
            get { return m_serverThumbNailThread; }
            set { m_serverThumbNailThread = value; }
        }

        public bool LocalThumbNailRun
        {
            get { return m_localThreadRun; }
        }
        public bool ServerThumbNailRun
        {
            get { return m_serverThreadRun; }
        }

        public static ThumbNailThreadManager Instance
        {
            get
            {
                if (m_instance == null) m_instance = new ThumbNailThreadManager();
                return m_instance;
            }
        }
        #endregion

        #region Local
        public void TerminateLocalThumbNailThread()
        {
            try
            {
                // The flag is cleared before the null check, so LocalThumbNailRun reads false
                // afterwards even when no thread is stored or Abort throws. Exceptions from Abort
                // are discarded by the empty catch.
                m_localThreadRun = false;
                if (m_localThumbNailThread == null) return;
                if (m_localThumbNailThread.IsAlive) m_localThumbNailThread.Abort();
            }
            catch { }
        }
        #endregion

        #region Server
        public void TerminateSeverThumbNailThread()
        {
            try
            {
                m_serverThreadRun = false;
                if (m_serverThumbNailThread == null) return;
                if (m_serverThumbNailThread.IsAlive) m_serverThumbNailThread.Abort();
                m_serverThumbNailThread.Abort();
            }
            catch { }
        }
        #endregion

        public void ActiveLocalThumbNailThread()
        {
            m_localThreadRun = true;
        }
        public void ActiveServerThumbNailThread()
        {
            m_serverThreadRun = true;
        }

        public bool LocalThumbNailIsAlive()
        {
            // A thread that was never stored reads as not alive.
            if (m_localThumbNailThread == null) return false;
            return m_localThumbNailThread.IsAlive;
        }

        public bool ServerThumbNailIsAlive()
        {
            if (m_serverThumbNailThread == null) return false;
            return m_serverThumbNailThread.IsAlive;
        }
    }
    #endregion
}
