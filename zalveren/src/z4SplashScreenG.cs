using System.Drawing;
using System.Windows.Forms;

namespace zalveren
{
    /// <summary>
    /// The splash form that z4SplashScreenMgrG shows on its own thread. It closes itself after
    /// pLimitSec seconds (0 keeps it open until Stop), and IsClosed tells the manager it is gone.
    /// </summary>
    public class z4SplashScreenG : Form
    {
        private Label m_lbContents;
        private Label m_lbText3;
        private Timer m_timer;
        bool m_isClosed = false;

        public bool IsClosed
        {
            get { return m_isClosed; }
        }

        public z4SplashScreenG(string pTitle, string pContents, string pLbText3, int pLimitSec)
        {
            this.m_lbContents = new Label();
            this.m_lbText3 = new Label();
            this.m_timer = new Timer();
            this.SuspendLayout();
            this.m_lbContents.AutoSize = true;
            this.m_lbContents.Location = new Point(20, 20);
            this.m_lbContents.Text = pContents;
            this.m_lbText3.AutoSize = true;
            this.m_lbText3.Location = new Point(20, 60);
            this.m_lbText3.Text = pLbText3;
            this.ClientSize = new Size(360, 100);
            this.Controls.Add(this.m_lbContents);
            this.Controls.Add(this.m_lbText3);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The sstop switch turns TopMost off, as it does for z4Async_FrmProcess.
            this.TopMost = !Z4CommandLine.IsExist(eCL.sstop);
            this.Text = pTitle;
            this.FormClosed += delegate { m_isClosed = true; m_timer.Enabled = false; };
            if (pLimitSec > 0)
            {
                this.m_timer.Interval = pLimitSec * 1000;
                this.m_timer.Tick += delegate { Close(); };
                this.m_timer.Enabled = true;
            }
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
