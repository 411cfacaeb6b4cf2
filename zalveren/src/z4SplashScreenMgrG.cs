using System.Windows.Forms;
using System.Threading;
namespace zalveren
{
    /// <summary>
    /// Starts a splash screen on its own STA background thread and closes it from any other thread.
    /// </summary>
    public class z4SplashScreenMgrG
    {
        string m_Title;
        string m_Contents;
        string m_lbText3;
        int m_limitSec;
        z4SplashScreenG m_ss;
        readonly object m_lock = new object();
        bool m_stopRequested;
        bool m_closePosted;

        public static z4SplashScreenMgrG Start(string pTitle, string pContents, string pLbText3, int pLimitSec)
        {

            z4SplashScreenMgrG ssMgr = new z4SplashScreenMgrG();
            ssMgr.m_Title = pTitle;
            ssMgr.m_Contents = pContents;
            ssMgr.m_limitSec = pLimitSec;
            ssMgr.m_lbText3 = pLbText3;
            Thread trd = new Thread(ssMgr.ThreadProcess);
            trd.IsBackground = true;
            trd.SetApartmentState(ApartmentState.STA);
            trd.Start();
            return ssMgr;
        }
        public void Stop()
        {
            lock (m_lock)
            {
                // Close must run on the splash thread that owns the form, so it is marshalled with
                // BeginInvoke and the caller does not wait. Before the form's handle exists, the
                // request is remembered and posted once the handle is created.
                m_stopRequested = true;
                PostClose();
            }
        }
        private void PostClose()
        {
            if (m_ss != null && !m_closePosted && m_ss.IsHandleCreated && !m_ss.IsClosed)
            {
                m_closePosted = true;
                m_ss.BeginInvoke((MethodInvoker)m_ss.Close);
            }
        }
        public void ThreadProcess()
        {
            z4SplashScreenG ss = new z4SplashScreenG(m_Title, m_Contents, m_lbText3, m_limitSec);
            ss.HandleCreated += (s, e) =>
            {
                lock (m_lock)
                {
                    if (m_stopRequested)
                        PostClose();
                }
            };
            lock (m_lock)
            {
                m_ss = ss;
            }
            // ShowDialog runs the message loop for this thread and returns only when the form
            // closes.
            m_ss.ShowDialog();
        }
    }
}
