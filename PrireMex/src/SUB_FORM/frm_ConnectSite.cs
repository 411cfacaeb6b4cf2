/*
 * Shows a modal dialog that collects FTP connection details and turns them into one site row for
 * the caller. Clicking Connect checks that the address and ID are filled in, then _MakeAccount
 * copies the controls into a fresh row from FtpSiteManager, and the OK result closes the dialog so
 * the caller can read SelectedSite. The anonymous checkbox and the ID box keep each other in step
 * through their two change handlers. Cancel and Esc close the dialog with a Cancel result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FtpCryptAPI;
using UI_API;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Dart.PowerTCP.Ftp;
using System.Resources;
using System.Reflection;
using USER_API;

namespace SUB_FORM
{
	public class frm_ConnectSite : System.Windows.Forms.Form
	{
        /// <summary>
        /// Looks up message and title strings by key in the "PrireMex.Resource.Resource" resources
        /// of the executing assembly.
        /// </summary>
        ResourceManager m_Resource = new System.Resources.ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Holds the row that _MakeAccount builds. SelectedSite exposes it, and each confirmation
        /// replaces it.
        /// </summary>
        private DataRow m_connectSiteRow;
        
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Infragistics.Win.UltraWinTabControl.UltraTabControl TabControl_Ftp;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl TabPageControl_Ftp;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// InitializeComponent limits this editor to 1 through 65535 and sets it to 21 at start.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txt_Port;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_PassiveMode;
        /// <summary>
        /// Kept in step with txt_UserId, so checking it, clearing the ID or retyping the ID can
        /// each change the other.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_Anonymous;
        /// <summary>
        /// Masks input with '*'. The text is trimmed before it is stored.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_UserPass;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_UserId;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_FtpIP;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton cmd_Connect;
        private Infragistics.Win.Misc.UltraButton cmd_Close;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraLabel lbl_title;

		/// <summary>
		/// InitializeComponent creates the controls and wires the Load, click and change handlers.
		/// The window title is replaced later, in Load.
		/// </summary>
		public frm_ConnectSite()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}
        /// <summary>
        /// This is null until a confirmation has built a row. A caller should read it only after
        /// the dialog returns OK.
        /// </summary>
        public System.Data.DataRow SelectedSite
        {
            get
            {
                return m_connectSiteRow;
            }
        }

        /// <summary>
        /// Checking writes "anonymous" into the ID box. That fires txt_UserId_ValueChanged, which
        /// leaves the box checked because the text matches. Unchecking clears the ID, and the
        /// handler then leaves the box unchecked.
        /// </summary>
        private void chk_Anonymous_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (chk_Anonymous.Checked)
            {
                txt_UserId.Text = "anonymous";
            }
            else
            {
                txt_UserId.Text = "";
            }
        }

        private void cmd_Close_Click(object sender, System.EventArgs e)
        {
            // Setting Cancel closes the modal dialog without building a site row.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// If the user edits the ID to anything other than "anonymous", the anonymous option is
        /// turned off, so the checkbox follows the ID text. The comparison is exact and
        /// case-sensitive.
        /// </summary>
        private void txt_UserId_ValueChanged(object sender, System.EventArgs e)
        {
            if (txt_UserId.Text != "anonymous")
            {
                chk_Anonymous.Checked = false;
            }
        }

        private void cmd_Connect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A failed check throws, so DialogResult is never set. The message is shown and
                // the dialog stays open for correction.
                if (txt_FtpIP.Text == "")
                    throw new Exception(m_Resource.GetString("MSG_INPUT_ADDRESS"));
                // This check uses the raw text, while _MakeAccount stores the trimmed ID. An ID
                // made only of spaces passes here and is stored as "".
                if (txt_UserId.Text == "")
                    throw new Exception(m_Resource.GetString("MSG_INPUT_USERID"));

                _MakeAccount();
                // Setting DialogResult closes the modal dialog, and the caller then reads
                // SelectedSite.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Validation messages come from the resources and are shown under the application
                // title with an exclamation icon.
                MessageBox.Show(ex.Message, m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }   
        /// <summary>
        /// Fills a new site row from the current control values. The caller must already have
        /// checked the address and ID. Any exception raised while building the row is shown here
        /// with a Stop icon and is not passed on.
        /// </summary>
        private void _MakeAccount()
        {
            try
            {
                FtpSiteManager siteMgr = new FtpSiteManager();
                // Each confirmation starts from a fresh empty row, so values from an earlier
                // attempt never carry over.
                this.m_connectSiteRow = siteMgr.GetEmptySiteRow();

                //UI에서 사용되는 내부변수에 먼저 셋팅 한다.
                string strUserId = txt_UserId.Text.Trim(); 
                // Trimming means a password of only spaces counts as blank. With anonymous checked
                // it is then replaced, so "   " becomes the configured AnonymousPass.
                string strUserPwd = txt_UserPass.Text.Trim();
                // A password the user typed is kept even for anonymous logins. Only a blank one is
                // replaced with the configured anonymous password.
                if ((chk_Anonymous.Checked) && (strUserPwd == ""))
                {
                    // The anonymous password comes from the shared EnvironmentConfig instance
                    // rather than from this form.
                    USER_API.EnvironmentConfig envCfg = USER_API.EnvironmentConfig.Instance;
                    strUserPwd = envCfg.AnonymousPass;
                }

                // The typed address serves as the site key, the display name and the host, all
                // unchanged.
                this.m_connectSiteRow[SITEACCOUNT.SITE_KEY.ToString()] = this.txt_FtpIP.Text;
                this.m_connectSiteRow[SITEACCOUNT.SITE_NAME.ToString()] = this.txt_FtpIP.Text;
                this.m_connectSiteRow[SITEACCOUNT.SITE_IP.ToString()] = this.txt_FtpIP.Text;
                // The ID is saved trimmed. Typing " anonymous " unchecks the anonymous box through
                // txt_UserId_ValueChanged, because that handler compares the untrimmed text.
                this.m_connectSiteRow[SITEACCOUNT.USER_ID.ToString()] = strUserId;
                this.m_connectSiteRow[SITEACCOUNT.USER_PASS.ToString()] = strUserPwd;
                // The anonymous and passive flags are stored as booleans taken straight from the
                // checkboxes, unlike the port and limit, which are stored as strings.
                this.m_connectSiteRow[SITEACCOUNT.ANONYMOUS_CONNECT.ToString()] = this.chk_Anonymous.Checked;
                // The port is stored as text, so 21 becomes "21".
                this.m_connectSiteRow[SITEACCOUNT.PORT_NUM.ToString()] = this.txt_Port.Value.ToString();
                this.m_connectSiteRow[SITEACCOUNT.PASSIVE_MODE.ToString()] = this.chk_PassiveMode.Checked;
                // Every row built here gets the fixed value "30", since no control on the form
                // sets this column.
                this.m_connectSiteRow[SITEACCOUNT.LIMIT_TIME.ToString()] = "30";
            }
            catch (System.Exception ex)
            {
                // Uses a Stop icon, which sets failures while building the row apart from the
                // validation messages in cmd_Connect_Click.
                MessageBox.Show(ex.Message, m_Resource.GetString("APP_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Replaces the designer title "ConnectSite_Form" with the APP_TITLE resource string.
        /// </summary>
        private void frm_ConnectSite_Load(object sender, System.EventArgs e)
        {
            this.Text = m_Resource.GetString("APP_TITLE");
            // Pressing Esc triggers cmd_Close, which gives the same Cancel result as clicking it.
            this.CancelButton = cmd_Close;
        }

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A true value means the call came from Dispose() rather than a finalizer, so managed
			// components may be released.
			if( disposing )
			{
				// InitializeComponent never assigns components, so this check stops a null
				// dereference.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ConnectSite));
            this.TabPageControl_Ftp = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txt_Port = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.chk_PassiveMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chk_Anonymous = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txt_UserPass = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txt_UserId = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txt_FtpIP = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.TabControl_Ftp = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmd_Connect = new Infragistics.Win.Misc.UltraButton();
            this.cmd_Close = new Infragistics.Win.Misc.UltraButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_title = new Infragistics.Win.Misc.UltraLabel();
            this.TabPageControl_Ftp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FtpIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl_Ftp)).BeginInit();
            this.TabControl_Ftp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // TabPageControl_Ftp
            // 
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel1);
            this.TabPageControl_Ftp.Controls.Add(this.txt_Port);
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel11);
            this.TabPageControl_Ftp.Controls.Add(this.chk_PassiveMode);
            this.TabPageControl_Ftp.Controls.Add(this.chk_Anonymous);
            this.TabPageControl_Ftp.Controls.Add(this.txt_UserPass);
            this.TabPageControl_Ftp.Controls.Add(this.txt_UserId);
            this.TabPageControl_Ftp.Controls.Add(this.txt_FtpIP);
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel9);
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel5);
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel4);
            this.TabPageControl_Ftp.Controls.Add(this.ultraLabel3);
            this.TabPageControl_Ftp.Location = new System.Drawing.Point(1, 23);
            this.TabPageControl_Ftp.Name = "TabPageControl_Ftp";
            this.TabPageControl_Ftp.Size = new System.Drawing.Size(349, 205);
            // 
            // ultraLabel1
            // 
            appearance2.BackColor = System.Drawing.Color.Silver;
            this.ultraLabel1.Appearance = appearance2;
            this.ultraLabel1.Location = new System.Drawing.Point(14, 130);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(294, 2);
            this.ultraLabel1.TabIndex = 41;
            // 
            // txt_Port
            // 
            this.txt_Port.Location = new System.Drawing.Point(80, 145);
            this.txt_Port.MaxValue = 65535;
            this.txt_Port.MinValue = 1;
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.PromptChar = ' ';
            this.txt_Port.Size = new System.Drawing.Size(80, 21);
            this.txt_Port.TabIndex = 40;
            this.txt_Port.Value = 21;
            // 
            // ultraLabel11
            // 
            appearance7.BackColor = System.Drawing.Color.Silver;
            this.ultraLabel11.Appearance = appearance7;
            this.ultraLabel11.Location = new System.Drawing.Point(14, 41);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(294, 2);
            this.ultraLabel11.TabIndex = 39;
            // 
            // chk_PassiveMode
            // 
            this.chk_PassiveMode.Location = new System.Drawing.Point(174, 149);
            this.chk_PassiveMode.Name = "chk_PassiveMode";
            this.chk_PassiveMode.Size = new System.Drawing.Size(105, 14);
            this.chk_PassiveMode.TabIndex = 38;
            this.chk_PassiveMode.Text = "Passive Mode";
            // 
            // chk_Anonymous
            // 
            this.chk_Anonymous.Location = new System.Drawing.Point(14, 110);
            this.chk_Anonymous.Name = "chk_Anonymous";
            this.chk_Anonymous.Size = new System.Drawing.Size(105, 14);
            this.chk_Anonymous.TabIndex = 37;
            this.chk_Anonymous.Text = "익명연결";
            this.chk_Anonymous.CheckStateChanged += new System.EventHandler(this.chk_Anonymous_CheckStateChanged);
            // 
            // txt_UserPass
            // 
            this.txt_UserPass.Location = new System.Drawing.Point(80, 76);
            this.txt_UserPass.Name = "txt_UserPass";
            this.txt_UserPass.PasswordChar = '*';
            this.txt_UserPass.Size = new System.Drawing.Size(147, 21);
            this.txt_UserPass.TabIndex = 36;
            // 
            // txt_UserId
            // 
            this.txt_UserId.Location = new System.Drawing.Point(80, 50);
            this.txt_UserId.Name = "txt_UserId";
            this.txt_UserId.Size = new System.Drawing.Size(147, 21);
            this.txt_UserId.TabIndex = 35;
            this.txt_UserId.ValueChanged += new System.EventHandler(this.txt_UserId_ValueChanged);
            // 
            // txt_FtpIP
            // 
            this.txt_FtpIP.Location = new System.Drawing.Point(81, 15);
            this.txt_FtpIP.Name = "txt_FtpIP";
            this.txt_FtpIP.Size = new System.Drawing.Size(227, 21);
            this.txt_FtpIP.TabIndex = 34;
            // 
            // ultraLabel9
            // 
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            this.ultraLabel9.Appearance = appearance8;
            this.ultraLabel9.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel9.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ultraLabel9.Location = new System.Drawing.Point(14, 145);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(64, 22);
            this.ultraLabel9.TabIndex = 33;
            this.ultraLabel9.Text = "포트";
            // 
            // ultraLabel5
            // 
            appearance9.TextHAlignAsString = "Center";
            appearance9.TextVAlignAsString = "Middle";
            this.ultraLabel5.Appearance = appearance9;
            this.ultraLabel5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ultraLabel5.Location = new System.Drawing.Point(14, 76);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(64, 22);
            this.ultraLabel5.TabIndex = 32;
            this.ultraLabel5.Text = "비밀번호";
            // 
            // ultraLabel4
            // 
            appearance10.TextHAlignAsString = "Center";
            appearance10.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance10;
            this.ultraLabel4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ultraLabel4.Location = new System.Drawing.Point(14, 50);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(64, 22);
            this.ultraLabel4.TabIndex = 31;
            this.ultraLabel4.Text = "아이디";
            // 
            // ultraLabel3
            // 
            appearance11.TextHAlignAsString = "Center";
            appearance11.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance11;
            this.ultraLabel3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded1;
            this.ultraLabel3.Location = new System.Drawing.Point(14, 14);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(64, 22);
            this.ultraLabel3.TabIndex = 30;
            this.ultraLabel3.Text = "주소";
            // 
            // TabControl_Ftp
            // 
            this.TabControl_Ftp.Controls.Add(this.ultraTabSharedControlsPage1);
            this.TabControl_Ftp.Controls.Add(this.TabPageControl_Ftp);
            this.TabControl_Ftp.Location = new System.Drawing.Point(9, 45);
            this.TabControl_Ftp.Name = "TabControl_Ftp";
            this.TabControl_Ftp.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.TabControl_Ftp.Size = new System.Drawing.Size(353, 231);
            this.TabControl_Ftp.TabIndex = 0;
            ultraTab1.TabPage = this.TabPageControl_Ftp;
            ultraTab1.Text = "연결 FTP 정보";
            this.TabControl_Ftp.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(349, 205);
            // 
            // cmd_Connect
            // 
            this.cmd_Connect.Location = new System.Drawing.Point(188, 283);
            this.cmd_Connect.Name = "cmd_Connect";
            this.cmd_Connect.Size = new System.Drawing.Size(85, 25);
            this.cmd_Connect.TabIndex = 16;
            this.cmd_Connect.Text = "연결하기";
            this.cmd_Connect.Click += new System.EventHandler(this.cmd_Connect_Click);
            // 
            // cmd_Close
            // 
            this.cmd_Close.Location = new System.Drawing.Point(274, 283);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(85, 25);
            this.cmd_Close.TabIndex = 15;
            this.cmd_Close.Text = "취소";
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_title
            // 
            this.lbl_title.Location = new System.Drawing.Point(49, 16);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(288, 16);
            this.lbl_title.TabIndex = 17;
            this.lbl_title.Text = "FTP 연결 정보를 입력 합니다";
            // 
            // frm_ConnectSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(370, 314);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.cmd_Connect);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.TabControl_Ftp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ConnectSite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectSite_Form";
            this.Load += new System.EventHandler(this.frm_ConnectSite_Load);
            this.TabPageControl_Ftp.ResumeLayout(false);
            this.TabPageControl_Ftp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FtpIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl_Ftp)).EndInit();
            this.TabControl_Ftp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        
		#endregion
	}
}
