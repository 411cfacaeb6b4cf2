/*
 * Runs one caller-supplied handler at a time on a thread-pool thread, while a z4Async_FrmProcess
 * form runs on its own STA thread and the calling thread waits in a modal z4Async_FrmHide dialog.
 * Open builds one z4Async_parameter that all three threads share, starts the worker and the
 * display thread, and returns the shared result args once the hidden dialog closes. A static
 * ManualResetEvent and a running flag allow one run at a time. Open waits on the event and then
 * resets it. The lock is released by Open's finally, by the display thread when its form closes,
 * or by CloseProcessForm when ManualClose is requested.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using renteNex;

namespace zalveren
{
    public class z4AsyncStarter
    {
        /// <summary>
        /// Signaled means no run is in progress; it starts signaled so the first Open passes its
        /// WaitOne at once.
        /// </summary>
        static ManualResetEvent m_waitRunning = new ManualResetEvent(true);

        internal static ManualResetEvent WaitRunning
        {
            get { return z4AsyncStarter.m_waitRunning; }
            set { z4AsyncStarter.m_waitRunning = value; }
        }

        public static z4async_EventArgs Open(e_Z4AsyncStarterTypes pType
                                                , int pMin
                                                , int pMax
                                                , Form pForm
                                                , EventHandler<z4async_EventArgs> pEvent
                                                , string[] pString
                                                , params object[] pParams)
        {
            Z4Log.Write("z4async_EventArgs-Open={0}", new object[] { pEvent.Method });
            // A second caller blocks here until the current run releases the event instead of
            // failing at once; the flag check below returns an error result only if the flag is
            // still set after that.
            WaitRunning.WaitOne();
            if (m_bAleadyRunning)
            {
                Z4Log.Write("z4async_EventArgs-m_bAleadyRunning-can't - Open={0}", new object[] { pEvent.Method });
                z4async_EventArgs _errorRsult = new z4async_EventArgs();
                _errorRsult.RV = new Z4Result();
                _errorRsult.RV.Error = true;
                _errorRsult.RV.ErrorDesc = "One Async Task Already Running!";
                return _errorRsult;
            }
            z4Async_parameter pParam = new z4Async_parameter();

            try
            {
                Z4Log.Write("z4async_EventArgs-start");

                // Reset before any thread starts so that later Open calls block from this point
                // on.
                WaitRunning.Reset();
                IsAleadyRunning = true;
                z4Async_FrmHide _frmHide = new z4Async_FrmHide();
                pParam.frmHide = _frmHide;
                pParam.parameters = pParams; ;
                pParam.pEvent = pEvent;
                pParam.pAsyncProcessType = pType;
                pParam.pMin = pMin;
                pParam.pMax = pMax;
                pParam.pLabels = pString;
                pParam.pCaller = pForm;

                // The worker waits on the start event before it calls the handler, so queuing it
                // ahead of the display thread does not let it run early.
                ThreadPool.QueueUserWorkItem(WCallBack_Process, pParam);

                Thread th = new Thread(WCallBack_DisplayProcess);
                th.IsBackground = true;
                // WinForms forms need a single-threaded apartment; the thread is marked background
                // so it does not keep the process alive.
                th.SetApartmentState(ApartmentState.STA);
                th.Start(pParam);
                _frmHide.PParam = pParam;

                // Blocks until the start event is signaled; the worker waits on the same event, so
                // the hidden dialog and the handler both begin after that signal.
                pParam.pManualEvent_waitDisplayFrmProcessStart.WaitOne();
                // Modal on the calling thread, so Open does not return until this form closes; the
                // worker sets its IsClose when it finishes.
                _frmHide.ShowDialog();

                // Links the result back to the shared state so that CloseProcessForm can reach
                // isEnd and the end event.
                pParam.pArgsResult.m_param = pParam;
                Z4Log.Write("z4async_EventArgs-end");
                return pParam.pArgsResult;
            }
            finally
            {
                Z4Log.Write("z4async_EventArgs-finally");
                // With ManualClose the lock stays held after Open returns, and CloseProcessForm or
                // the display thread's exit releases it instead.
                if (pParam._is(e_Z4AsyncStarterTypes.ManualClose) == false)
                {
                    IsAleadyRunning = false;
                    WaitRunning.Set();
                }
            }

        }

        public static bool IsAleadyRunning
        {
            get { return z4AsyncStarter.m_bAleadyRunning; }
            set { z4AsyncStarter.m_bAleadyRunning = value; }
        }
        static bool m_bAleadyRunning = false;

        /// <summary>
        /// Waits for the start signal, then runs the handler with the parameter array as sender and
        /// the shared result args. Any exception becomes an error Z4Result carrying the exception
        /// message.
        /// </summary>
        static void WCallBack_Process(object p)
        {
            z4Async_parameter rp = (z4Async_parameter)p;

            rp.pManualEvent_waitDisplayFrmProcessStart.WaitOne();
            try
            {
                rp.pEvent(
                    rp.parameters,
                    rp.pArgsResult
                );
            }
            catch (Exception ex)
            {
                Z4Log.WriteException(ex);
                if (rp.pArgsResult.RV == null)
                    rp.pArgsResult.RV = new Z4Result();
                rp.pArgsResult.RV.Error = true;
                rp.pArgsResult.RV.ErrorDesc = ex.Message;
            }
            finally
            {
                // Without ManualClose, marks the run finished and waits for the end event before
                // setting IsClose on the hidden form; with ManualClose that wait happens in
                // CloseProcessForm.
                if (rp._is(e_Z4AsyncStarterTypes.ManualClose) == false)
                {
                    rp.isEnd = true;
                    rp.pManualEvent_waitDisplayFrmProcessEnd.WaitOne();
                }
                rp.frmHide.IsClose = true;
            }

        }

        /// <summary>
        /// Shows the process form modally on this STA thread and, when it closes, clears the flag
        /// and signals the event, so this also releases the lock in ManualClose runs; exceptions
        /// are only logged.
        /// </summary>
        static void WCallBack_DisplayProcess(Object p)
        {
            try
            {
                z4Async_parameter pk = (z4Async_parameter)p;
                z4Async_FrmProcess frm = new z4Async_FrmProcess(pk);

                frm.ShowDialog();

                IsAleadyRunning = false;
                m_waitRunning.Set();
            }
            catch (Exception ex)
            {
                Z4Log.WriteException(ex);
            }

        }

        public static void Dummy(object pObjs, z4async_EventArgs pArgs) { }

        /// <summary>
        /// Uses the no-op Dummy handler with ManualClose, so the lock is held until the caller
        /// calls CloseProcessForm on the returned args or the process form closes.
        /// </summary>
        public static z4async_EventArgs DummyOpen(Form pForm, string[] pStrings)
        {
            return Open(e_Z4AsyncStarterTypes.AutoProcessing1 | e_Z4AsyncStarterTypes.ManualClose, 100, 30000, pForm, Dummy, pStrings);
        }

    }

    /// <summary>
    /// Per-run state shared by Open, the worker and the display thread; both events start
    /// unsignaled.
    /// </summary>
    class z4Async_parameter
    {
        public z4Async_FrmHide frmHide;
        public object[] parameters;
        public EventHandler<z4async_EventArgs> pEvent;
        public int pMin;
        public int pMax;
        public e_Z4AsyncStarterTypes pAsyncProcessType;
        public bool isEnd = false;
        public string[] pLabels;
        public Form pCaller;
        
        /// <summary>
        /// True only when every bit of pRight is set: with AutoProcessing1 | ManualClose,
        /// _is(ManualClose) is true, while a flag outside that set gives false.
        /// </summary>
        public bool _is(e_Z4AsyncStarterTypes pRight)
        {
            return ((pAsyncProcessType & pRight) == pRight);
        }

        public ManualResetEvent pManualEvent_waitDisplayFrmProcessEnd = new ManualResetEvent(false);
        public ManualResetEvent pManualEvent_waitDisplayFrmProcessStart = new ManualResetEvent(false);

        public z4async_EventArgs pArgsResult = new z4async_EventArgs();
    }

    public class z4async_EventArgs : System.EventArgs
    {
        protected DEL_LogMessage pReporter;

        internal z4Async_parameter m_param;

        public void SetReportProcess(DEL_LogMessage pLogMsg)
        {
            pReporter = pLogMsg;
        }

        /// <summary>
        /// Forwards progress to the delegate given to SetReportProcess, and does nothing if none
        /// was set.
        /// </summary>
        public void ReportProcessImp(Nullable<int> pP1
                                    , Nullable<int> pP2
                                    , string pFommater
                                    , params Object[] pParam)
        {
            if (pReporter != null)
                pReporter(pP1, pP2, pFommater, pParam);
        }

        /// <summary>
        /// Starts non-null so that handlers can set Error without creating a Z4Result first.
        /// </summary>
        Z4Result m_RV = new Z4Result();
        public Z4Result RV
        {
            get { return m_RV; }
            set { m_RV = value; }
        }

        
        /// <summary>
        /// Needs m_param, which Open sets only after its hidden dialog closes, so it must be called
        /// on the args that Open returned. It marks the run ended, waits for the end event, then
        /// releases the single-run lock.
        /// </summary>
        public void CloseProcessForm()
        {
            this.m_param.isEnd = true;
            this.m_param.pManualEvent_waitDisplayFrmProcessEnd.WaitOne();
            
            z4AsyncStarter.IsAleadyRunning = false;
            z4AsyncStarter.WaitRunning.Set();
        }
        

        z4exResult m_exRV;
        public z4exResult ExRV
        {            
            get { return m_exRV; }
            set { m_exRV = value; }
        }

        /// <summary>
        /// Logs the exception, records it in pEXRV, marks RV as an error with the message (creating
        /// RV if it is null) and keeps pEXRV as ExRV; pEXRV must not be null because it is
        /// dereferenced.
        /// </summary>
        public void SetException(System.Exception pEX, z4exResult pEXRV)
        {
            Z4Log.WriteException(pEX);

            pEXRV.SetException(pEX);
            if (RV == null)
                RV = new Z4Result();
            RV.Error = true;
            RV.ErrorDesc = pEX.Message;
            this.ExRV = pEXRV;
        }

        /// <summary>
        /// Reuses the current ExRV, so ExRV must be assigned before this overload is called.
        /// </summary>
        public void SetException(System.Exception pEX)
        {
            SetException(pEX, ExRV);
        }

        Object m_ResultObj;
        public Object ResultObj
        {
            get { return m_ResultObj; }
            set { m_ResultObj = value; }
        }
    }


    /// <summary>
    /// Shows text in a read-only, non-wrapping, topmost window; the constructor is protected, so
    /// Open is how it is created, and Open passes the text through Z4Utility.ArrangeLine first.
    /// </summary>
    public class z4exceptionStackForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;

        protected z4exceptionStackForm()
        {            
            InitializeComponent();
        }

        private void z4exceptionStackForm_Load(object sender, EventArgs e)
        {

        }

        public static DialogResult Open(string pStr)
        {
            z4exceptionStackForm f = new z4exceptionStackForm();
            f.textBox1.Text = Z4Utility.ArrangeLine(pStr);

            return f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";            
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(763, 261);
            this.textBox1.TabIndex = 0;
            this.textBox1.WordWrap = false;
            // 
            // z4exceptionStackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 261);
            this.Controls.Add(this.textBox1);
            this.Name = "z4exceptionStackForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "z4exceptionStackForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.z4exceptionStackForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }


}
