using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using FTP_API;
using USER_API;

namespace SUB_FORM
{
    /// <summary>
    /// Application Close 시 연결 종료하는 폼
    /// </summary>
    public partial class frm_ConnectionClose : Form
    {
        /// <summary>
        /// 종료 모드 
        /// </summary>
        public CLOSEMODE CloseMode
        {
            set { m_closeMode = value; }
        }

        /// <summary>
        /// Thumb Nail 대상 Queue
        /// </summary>
        public DataTable ThumbNailQueue
        {
            set { m_thumbnailTable = value; }
        }

        /// <summary>
        /// 리소스 매니저
        /// </summary>
        private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

        /// <summary>
        /// 연결 종료 모드
        /// </summary>
        private CLOSEMODE m_closeMode = CLOSEMODE.ALL_CLOSE;

        /// <summary>
        /// Thumb Nail Queue
        /// </summary>
        private DataTable m_thumbnailTable;

        /// <summary>
        /// 생성자
        /// </summary>
        public frm_ConnectionClose()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 폼 Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void frm_ConnectionClose_Load(object sender, EventArgs e)
        {
            this.Text = m_Resource.GetString("APP_TITLE");
        }

        /// <summary>
        /// Shown Event Handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void frm_ConnectionClose_Shown(object sender, EventArgs e)
        {
            // Pumps pending messages so the dialog is painted before the blocking stop work below
            // runs on the UI thread.
            Application.DoEvents();

            // The thumbnail mode stops the thumbnail sessions; the default mode closes every
            // connection. Both end with OK, which closes the dialog.
            if (m_closeMode == CLOSEMODE.THUMBNAIL_CLOSE)
            {
                _CloseThumbNailSession();
            }
            else
            {
                FTPSessionManager.Instance.CloseAllSession();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 썸네일 세션 종료시 처리함수
        /// </summary>
        private void _CloseThumbNailSession()
        {
            FTPSessionManager ftpSessionManager = FTPSessionManager.Instance;

            // Sessions are stopped before the queue is cleared, so no running session can pick up
            // a row between the two steps.
            ftpSessionManager.StopThumbNailTransfer();

            // ThumbNail Queue 처리
            lock (m_thumbnailTable.Rows.SyncRoot)
            {
                m_thumbnailTable.Rows.Clear();
            }

            // 0.5 초간 대기
            Thread.Sleep(500);
            // Setting DialogResult closes a modally shown form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 남은 섬네일 작업건수를 검사 합니다
        /// </summary>
        /// <returns>작업중인 Queue 상황</returns>
        public bool NotExistsThumbNailWork()
        {
            FTPSessionManager ftpSessionMan = FTPSessionManager.Instance;

            // Reads the table assigned through ThumbNailQueue; it throws if that property was
            // never set.
            int thumbNailCount = m_thumbnailTable.Rows.Count;
            bool isRunSession = ftpSessionMan.IsRunThumbNailSession();

            // True only when nothing is queued and no thumbnail session runs; an empty queue with
            // a running session first gets a stop request and then is checked again.
            if (thumbNailCount == 0 && !isRunSession)
            {
                return true;
            }

            if (thumbNailCount == 0)
            {
                if (isRunSession)
                {
                    ftpSessionMan.StopThumbNailTransfer();
                }
            }

            if (!isRunSession && thumbNailCount > 0)
            {                
                return false;
            }

            // Queries the session state again because StopThumbNailTransfer above may have ended
            // the session since isRunSession was read.
            if (thumbNailCount == 0 && !ftpSessionMan.IsRunThumbNailSession())
            {
                return true;
            }

            return false;
        }
    }
}
