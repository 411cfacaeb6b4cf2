/*
 * Shows a progress dialog driven by a z4Async_parameter. The constructor sizes the form from the
 * option flags, fills the title and labels from pLabels, and centers the form on the caller.
 * Reports from the worker pass through ReportProcessImp, which filters them by the flags and uses
 * Invoke to move them onto the UI thread. The timer signals the start event on its first tick and
 * ends the dialog once isEnd is set and any pMin has passed. FormClosed signals the end event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using renteNex;

namespace zalveren
{
    public partial class z4Async_FrmProcess : Form
    {
        z4Async_parameter m_blockParam;
        internal z4Async_FrmProcess(z4Async_parameter pP)
        {
            InitializeComponent();
            this.SuspendLayout();
            this.m_blockParam = pP;
            // ReportProcessImp uses Invoke, which needs this form's window handle to exist.
            m_blockParam.pArgsResult.SetReportProcess(new DEL_LogMessage(ReportProcessImp));
            if (!m_blockParam._is(e_Z4AsyncStarterTypes.ProgressBar2))
            {
                progressBar2.Visible = false;
            }
            // Message_ grows the form by the gap between its bottom edge and the list box's
            // bottom, plus 6 pixels. Without Message_ the form shrinks by a fixed 82 pixels.
            if (m_blockParam._is(e_Z4AsyncStarterTypes.Message_))
            {
                int h= this.Bottom - listBox1.Bottom;
                this.Height += 6 + h;
            }
            else
            {
                this.Height -= 82;
            }
            // Index 0 of pLabels is the title and indexes 1 to 3 fill label1 to label3, while
            // missing entries become empty text. For example, a two-element array sets the title
            // and label1 and clears label2 and label3.
            if (m_blockParam.pLabels != null && m_blockParam.pLabels.Length > 0)
            {
                this.Text = m_blockParam.pLabels[0];
            }
            else
            {
                this.Text = "";
            }
            if (m_blockParam.pLabels != null && m_blockParam.pLabels.Length > 1)
            {
                label1.Text = m_blockParam.pLabels[1];
            }
            else
            {
                label1.Text = "";
            }
            if (m_blockParam.pLabels != null && m_blockParam.pLabels.Length > 2)
            {
                label2.Text = m_blockParam.pLabels[2];
            }
            else
            {
                label2.Text = "";
            }
            if (m_blockParam.pLabels != null && m_blockParam.pLabels.Length > 3)
            {
                label3.Text = m_blockParam.pLabels[3];
            }
            else
            {
                label3.Text = "";
            }
            // The form is centered on the caller, and for an MDI child the parent's position is
            // added. Example: a caller at (100,50) of size 400×300 inside a parent at (10,20) has
            // its center at (310,220), so a form 488 wide and 220 high goes to (66,110).
            int x = pP.pCaller.MdiParent == null ? pP.pCaller.Left : pP.pCaller.Left + pP.pCaller.MdiParent.Left;
            int y = pP.pCaller.MdiParent == null ? pP.pCaller.Top : pP.pCaller.Top + pP.pCaller.MdiParent.Top;

            x += pP.pCaller.Width / 2;
            y += pP.pCaller.Height / 2;
            x -= this.Width / 2;
            y -= this.Height / 2;
            this.Left = x;
            this.Top = y;
            if (Z4CommandLine.IsExist(eCL.sstop))
            {
                this.TopMost = false;
            }
            this.ResumeLayout(true);
        }
        private void Frm_blcokProcess_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Milliseconds counted from the first tick, and zero marks that first tick.
        /// </summary>
        int m_interval = 0;
        private void Frm_blcokProcess_Shown(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {


            if (m_interval == 0)
            {
                m_blockParam.pManualEvent_waitDisplayFrmProcessStart.Set();
                this.Focus();
                this.Activate();
            }
            if (m_blockParam._is(e_Z4AsyncStarterTypes.AutoProcessing1))
            {
                // pMax must be non-zero here. With pMax 2000 the ticks give 0, 25, 50, 75 and then
                // 100, which is also the cap.
                int n = m_interval * 100 / m_blockParam.pMax;
                progressBar1.Value = n > 100 ? 100 : n;
            }
            m_interval += timer1.Interval;
            // A non-zero pMin is a minimum display time, and isEnd is ignored until m_interval
            // exceeds it. With pMin 1000, the earliest close is on the third tick, when m_interval
            // reaches 1500.
            if (m_blockParam.pMin != 0)
            {

                if (m_blockParam.pMin < m_interval)
                {
                    if (m_blockParam.isEnd)
                    {
                        timer1.Enabled = false;
                        // DialogResult ends the modal loop like Close; under Mono, Close is lost
                        // while another thread shows a modal form (the hidden z4Async_FrmHide).
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    return;
                }

            }
            else
            {
                if (m_blockParam.isEnd)
                {
                    timer1.Enabled = false;
                    DialogResult = DialogResult.OK;
                }
            }

        }

        /// <summary>
        /// Carries one report from the worker thread to the UI thread.
        /// </summary>
        class EventArgs_report : EventArgs
        {
            public int? pP1 = new int?(0);
            public int? pP2 = new int?(0);
            public string pMsg = string.Empty;
        }
        private void z4Async_FrmProcess_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_blockParam.pManualEvent_waitDisplayFrmProcessEnd.Set();
        }

        /// <summary>
        /// Without ManualProcessing1 both bars are reported as 0. Without Message_ the format is
        /// not expanded, so nothing reaches the list. Invoke blocks the caller until the UI thread
        /// has applied the report.
        /// </summary>
        private void ReportProcessImp(int? pP1, int? pP2, string pFommater, params object[] pParam)
        {
            EventArgs_report args = new EventArgs_report();
            if (!m_blockParam._is(e_Z4AsyncStarterTypes.ManualProcessing1))
            {
                args.pP1 = new int?(0);
                args.pP2 = new int?(0);
            }
            else
            {
                args.pP1 = pP1;
                args.pP2 = pP2;
            }


            args.pMsg = m_blockParam._is(e_Z4AsyncStarterTypes.Message_) ? string.Format(pFommater, pParam) : string.Empty;
            this.Invoke(new EventHandler(this.EventHandeler_Report), new object[] { null, args }); 

        }
        void EventHandeler_Report(object pSender, EventArgs pArgs)
        {
            EventArgs_report p = (EventArgs_report)pArgs;
            // Values above 100 are clamped to 100, and a null value leaves that bar unchanged.
            if (p.pP1.HasValue)
            {
                p.pP1 = p.pP1.GetValueOrDefault() > 100 && p.pP1.HasValue ? new int?(100) : p.pP1;
                progressBar1.Value = p.pP1.Value;

            }

            if (p.pP2.HasValue)
            {
                p.pP2 = p.pP2.GetValueOrDefault() > 100 && p.pP2.HasValue ? new int?(100) : p.pP2;
                progressBar2.Value = p.pP2.Value;
            }
            if (p.pMsg.Length > 0)
            {
                // Selecting the new item scrolls the list to the latest message.
                int i = listBox1.Items.Add(p.pMsg);
                listBox1.SelectedIndex = i;
            }

        }

        private void z4Async_FrmProcess_Deactivate(object sender, EventArgs e)
        {
        }

        private void z4Async_FrmProcess_Click(object sender, EventArgs e)
        {
        }

        private void z4Async_FrmProcess_Activated(object sender, EventArgs e)
        {
        }

        private void z4Async_FrmProcess_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview lets the form see Alt+F4 before its controls do.
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
            }
        }

    }
}
