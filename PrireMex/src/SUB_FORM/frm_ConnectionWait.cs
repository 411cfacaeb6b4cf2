/*
 * Shows a modal wait dialog with the target site's name, address and login ID, then tries to
 * connect to the FTP server up to the configured retry count once the form is on screen. The
 * caller sets the connection row before showing the form and afterwards reads the dialog result
 * and the last connection result. Attempts run on the UI thread. Message pumping between attempts
 * lets a Cancel click set a flag, which the loop checks before each new attempt. When the server
 * asks for a password that the row lacks, the user is prompted and the answer is written into that
 * same row.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using FTP_API;
using UI_API;
using USER_API;
using Infragistics;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.AppStylistSupport;
using System.Resources;
namespace SUB_FORM
{
    public class frm_ConnectionWait : Form
    {
        /// <summary>
        /// Supplies the window title and the password prompt text from the application's embedded
        /// resources.
        /// </summary>
        ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Must be set through ConnectionRow before the form loads, because the Load handler
        /// indexes it directly; the retry loop may write a prompted password into it, and the
        /// caller's row object sees that change.
        /// </summary>
        DataRow m_hConnectionInfo;

        /// <summary>
        /// 연결할 서버 정보를 담은 DataRow 객체
        /// </summary>
        public DataRow ConnectionRow
        {
            get { return m_hConnectionInfo; }
            set { m_hConnectionInfo = value; }
        }

        // FTP 서버연결 결과.
        FtpWorkRet m_connectionResult;

        /// <summary>
        /// FTP 접속 결과 Error 정보를 얻는다.
        /// </summary>
        public FtpWorkRet FtpResult
        {
            // Holds only the most recent attempt's result; it stays null if the user cancels
            // before any attempt runs.
            get { return m_connectionResult; }
        }

        // 사용자가 서버연결을 취소 했는가?
        bool m_cancelConnection = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton cmd_Close;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel lbl_SiteId;
        private Infragistics.Win.Misc.UltraLabel lbl_SiteIP;
        private Infragistics.Win.Misc.UltraLabel lbl_SiteName;

        public frm_ConnectionWait()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FTP 사이트에 접속하기 위한 WaitForm Load Event. 접속시도 FTP정보를 출력
        /// </summary>
        private void ConnectionWait_Form_Load(object sender, EventArgs e)
        {
            this.Text = m_Resource.GetString("APP_TITLE");
            this.lbl_SiteName.Text = m_hConnectionInfo[SITEACCOUNT.SITE_NAME.ToString()].ToString();
            this.lbl_SiteIP.Text = m_hConnectionInfo[SITEACCOUNT.SITE_IP.ToString()].ToString();
            this.lbl_SiteId.Text = m_hConnectionInfo[SITEACCOUNT.USER_ID.ToString()].ToString();

            System.Windows.Forms.Application.DoEvents();
        }


        // FTP 사이트에 접속 취소.
        private void cmd_Close_Click(object sender, EventArgs e)
        {
            // 접속 취소 플래그 설정
            m_cancelConnection = true;
            // Disabling the button stops repeated clicks; the flag is read only at the top of the
            // next iteration, so an attempt already in progress runs to its end.
            this.cmd_Close.Enabled = false;
        }

        // 설정된 접속 시도 횟수만큼 FTP 접속을 시도 한다.
        private void _TryConnectionFtp()
        {
            try
            {
                EnvironmentConfig env = EnvironmentConfig.Instance;
                FTPSessionManager sessionManager = FTPSessionManager.Instance;

                int count = 0;
                // RetryConnection attempts, e.g. 3 gives attempts at count 0, 1 and 2.
                for (; count < env.RetryConnection; count++)
                {
                    // A Cancel click made during the last attempt is handled here.
                    Application.DoEvents();
                    // 연결 취소
                    if (m_cancelConnection == true)
                    {
                        sessionManager.CancelConnection();
                        // Setting DialogResult on a modal form closes it once control returns to
                        // the message loop, so the caller's ShowDialog returns Cancel.
                        DialogResult = DialogResult.Cancel;
                        Application.DoEvents();
                        break;
                    }

                    // 서버 연결 시도.
                    m_connectionResult = sessionManager.ConnectFTP(m_hConnectionInfo);
                    if (m_connectionResult.WorkResult == true)
                    {
                        DialogResult = DialogResult.OK;
                        Application.DoEvents();
                        break;
                    }
                    else
                    {
                        // The prompt appears only when the failure text mentions the PASS request
                        // and no password is stored; any other failure simply moves on to the next
                        // attempt.
                        if (m_connectionResult.WorkInfo.Contains("Request: PASS") == true && m_hConnectionInfo[SITEACCOUNT.USER_PASS.ToString()].ToString() == "")
                        {
                            string pass = _PopupInputPassword();
                            if (pass != "")
                            {
                                // Writing into the row makes the next ConnectFTP call send this
                                // password; an empty answer leaves the row unchanged, so the next
                                // attempt again has no password.
                                m_hConnectionInfo[SITEACCOUNT.USER_PASS.ToString()] = pass;
                            }
                        }

                        // 재시도 count 를 전부 소비한 경우.
                        if (count + 1 == env.RetryConnection || count + 1 > env.RetryConnection)
                        {
                            // 다이얼로그 결과를 취소로 닫음.
                            DialogResult = DialogResult.Cancel;
                            // Reached only on the failed last attempt, e.g. count 2 when
                            // RetryConnection is 3 (2 + 1 == 3), so the Cancel set just above
                            // closes the form when the loop ends, and FtpResult keeps that
                            // failure.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch
            {
                // An exception from the configuration, the session manager or the prompt closes
                // the dialog as cancelled; FtpResult keeps whatever the last completed attempt
                // returned.
                DialogResult = DialogResult.Cancel;
            }
        }

        // 시스템이 요청한 패스워드를 입력 받는다.
        private string _PopupInputPassword()
        {
            frm_CommonInput inputPassword = new frm_CommonInput();
            inputPassword.SetTitle(m_Resource.GetString("MSG_INPUT_USERPASS"), EDITBOXTYPE.PASSWORD_EDIT);

            // Any result other than OK, including closing the prompt, comes back as an empty
            // string, which the retry loop treats as no password given.
            if (inputPassword.ShowDialog() == DialogResult.OK)
            {
                return inputPassword.GetInputValue();
            }
            else
            {
                return "";
            }
        }

        private void frm_ConnectionWait_Shown(object sender, EventArgs e)
        {
            // The loop starts in Shown rather than Load so the dialog is already visible; pumping
            // here lets the labels filled in Load paint before the blocking attempts begin.
            Application.DoEvents();
            _TryConnectionFtp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With ControlBox off the window has no close button, so Cancel is the user's only way to
        /// stop the attempts; the three value labels start empty and auto-size when Load fills
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ConnectionWait));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmd_Close = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_SiteId = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_SiteIP = new Infragistics.Win.Misc.UltraLabel();
            this.lbl_SiteName = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(14, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // ultraLabel1
            // 
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Location = new System.Drawing.Point(55, 19);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(288, 11);
            this.ultraLabel1.TabIndex = 9;
            this.ultraLabel1.Text = "FTP 사이트에 접속 중입니다";
            // 
            // cmd_Close
            // 
            this.cmd_Close.Location = new System.Drawing.Point(331, 104);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(85, 25);
            this.cmd_Close.TabIndex = 13;
            this.cmd_Close.Text = "취소";
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // ultraLabel2
            // 
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.ultraLabel2.Appearance = appearance2;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(14, 60);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(75, 16);
            this.ultraLabel2.TabIndex = 14;
            this.ultraLabel2.Text = "사이트 이름:";
            // 
            // ultraLabel3
            // 
            appearance3.ForeColor = System.Drawing.Color.Black;
            this.ultraLabel3.Appearance = appearance3;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(14, 82);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(75, 16);
            this.ultraLabel3.TabIndex = 15;
            this.ultraLabel3.Text = "사이트 주소:";
            // 
            // ultraLabel4
            // 
            appearance4.ForeColor = System.Drawing.Color.Black;
            this.ultraLabel4.Appearance = appearance4;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(14, 104);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(62, 16);
            this.ultraLabel4.TabIndex = 16;
            this.ultraLabel4.Text = "로그인 ID:";
            // 
            // lbl_SiteId
            // 
            appearance5.ForeColor = System.Drawing.Color.Black;
            this.lbl_SiteId.Appearance = appearance5;
            this.lbl_SiteId.AutoSize = true;
            this.lbl_SiteId.Location = new System.Drawing.Point(95, 104);
            this.lbl_SiteId.Name = "lbl_SiteId";
            this.lbl_SiteId.Size = new System.Drawing.Size(0, 0);
            this.lbl_SiteId.TabIndex = 19;
            // 
            // lbl_SiteIP
            // 
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.lbl_SiteIP.Appearance = appearance6;
            this.lbl_SiteIP.AutoSize = true;
            this.lbl_SiteIP.Location = new System.Drawing.Point(95, 82);
            this.lbl_SiteIP.Name = "lbl_SiteIP";
            this.lbl_SiteIP.Size = new System.Drawing.Size(0, 0);
            this.lbl_SiteIP.TabIndex = 18;
            // 
            // lbl_SiteName
            // 
            appearance7.ForeColor = System.Drawing.Color.Black;
            this.lbl_SiteName.Appearance = appearance7;
            this.lbl_SiteName.AutoSize = true;
            this.lbl_SiteName.Location = new System.Drawing.Point(95, 60);
            this.lbl_SiteName.Name = "lbl_SiteName";
            this.lbl_SiteName.Size = new System.Drawing.Size(0, 0);
            this.lbl_SiteName.TabIndex = 17;
            // 
            // frm_ConnectionWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(428, 153);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_SiteId);
            this.Controls.Add(this.lbl_SiteIP);
            this.Controls.Add(this.lbl_SiteName);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ConnectionWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frm_ConnectionWait";
            this.Load += new System.EventHandler(this.ConnectionWait_Form_Load);
            this.Shown += new System.EventHandler(this.frm_ConnectionWait_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
