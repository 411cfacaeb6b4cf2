/*
 * Login dialog for the image-hosting service. OK checks the id and password through the shared
 * ImageHostingUserInfo. On success it builds a site-account row, which the caller reads from
 * ImageHostLoginInfo to make the FTP connection. OK carries no DialogResult of its own, so Enter
 * and clicks run the check, and only the success path sets OK and closes the dialog. Cancel closes
 * it with ImageHostLoginInfo still null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using UI_API;
using USER_API;

namespace SUB_FORM
{
	/// <summary>
	/// 이미지 호스팅 로그인 창.
	/// </summary>
	public class frm_ImageHostingLogin : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		private DataRow m_loginInfo;

		#region windows form designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_UserId;
		private System.Windows.Forms.Label lbl_UserPass;
		private System.Windows.Forms.TextBox txt_UserId;
		private System.Windows.Forms.TextBox txt_UserPass;
		private System.Windows.Forms.Button cmd_OK;
		private System.Windows.Forms.Button cmd_Cancel;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lbl_UserId = new System.Windows.Forms.Label();
			this.lbl_UserPass = new System.Windows.Forms.Label();
			this.txt_UserId = new System.Windows.Forms.TextBox();
			this.txt_UserPass = new System.Windows.Forms.TextBox();
			this.cmd_OK = new System.Windows.Forms.Button();
			this.cmd_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_UserId
			// 
			this.lbl_UserId.Location = new System.Drawing.Point(12, 15);
			this.lbl_UserId.Name = "lbl_UserId";
			this.lbl_UserId.Size = new System.Drawing.Size(70, 20);
			this.lbl_UserId.TabIndex = 4;
			this.lbl_UserId.Text = "아이디";
			// 
			// lbl_UserPass
			// 
			this.lbl_UserPass.Location = new System.Drawing.Point(12, 43);
			this.lbl_UserPass.Name = "lbl_UserPass";
			this.lbl_UserPass.Size = new System.Drawing.Size(70, 20);
			this.lbl_UserPass.TabIndex = 5;
			this.lbl_UserPass.Text = "비밀번호";
			// 
			// txt_UserId
			// 
			this.txt_UserId.Location = new System.Drawing.Point(88, 12);
			this.txt_UserId.Name = "txt_UserId";
			this.txt_UserId.Size = new System.Drawing.Size(180, 21);
			this.txt_UserId.TabIndex = 0;
			// 
			// txt_UserPass
			// 
			this.txt_UserPass.Location = new System.Drawing.Point(88, 40);
			this.txt_UserPass.Name = "txt_UserPass";
			this.txt_UserPass.PasswordChar = '*';
			this.txt_UserPass.Size = new System.Drawing.Size(180, 21);
			this.txt_UserPass.TabIndex = 1;
			// 
			// cmd_OK
			// 
			this.cmd_OK.Location = new System.Drawing.Point(92, 74);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(85, 25);
			this.cmd_OK.TabIndex = 2;
			this.cmd_OK.Text = "로그인";
			this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// cmd_Cancel
			// 
			this.cmd_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Cancel.Location = new System.Drawing.Point(183, 74);
			this.cmd_Cancel.Name = "cmd_Cancel";
			this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
			this.cmd_Cancel.TabIndex = 3;
			this.cmd_Cancel.Text = "취소";
			// 
			// frm_ImageHostingLogin
			// 
			this.AcceptButton = this.cmd_OK;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cmd_Cancel;
			this.ClientSize = new System.Drawing.Size(280, 110);
			this.Controls.Add(this.cmd_Cancel);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.txt_UserPass);
			this.Controls.Add(this.txt_UserId);
			this.Controls.Add(this.lbl_UserPass);
			this.Controls.Add(this.lbl_UserId);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_ImageHostingLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frm_ImageHostingLogin_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public frm_ImageHostingLogin()
		{
			InitializeComponent();
		}

		/// <summary>
		/// SITEACCOUNT 접속 정보; null until a login succeeds, so read it only after OK.
		/// </summary>
		public DataRow ImageHostLoginInfo
		{
			get { return m_loginInfo; }
		}

		private void frm_ImageHostingLogin_Load(object sender, System.EventArgs e)
		{
			this.Text = m_Resource.GetString( "APP_TITLE" );
		}

		/// <summary>
		/// A failed login shows the server's reason and keeps the dialog open.
		/// </summary>
		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			// Only the id is trimmed. The password is checked and stored exactly as typed.
			string userId = txt_UserId.Text.Trim();
			ImageHostingUserInfo hostInfo = ImageHostingUserInfo.Instance;

			if ( !hostInfo.CertUser( userId, txt_UserPass.Text ) )
			{
				// When the server gives an empty LoginError, a fixed failure text is shown in its
				// place.
				string msg = hostInfo.LoginError != "" ? hostInfo.LoginError : "인증에 실패 했습니다";
				MessageBox.Show( msg, m_Resource.GetString( "APP_TITLE" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return;
			}

			EnvironmentConfig config = EnvironmentConfig.Instance;
			FtpSiteManager siteMgr = new FtpSiteManager();
			m_loginInfo = siteMgr.GetEmptySiteRow();
			m_loginInfo[SITEACCOUNT.SITE_KEY.ToString()] = userId;
			m_loginInfo[SITEACCOUNT.SITE_NAME.ToString()] = userId;
			// Any {0} in the configured ImageHostFtpServer format is replaced by the user id. The
			// site key, site name and user id all take the same value.
			m_loginInfo[SITEACCOUNT.SITE_IP.ToString()] = string.Format( config.ImageHostFtpServer, userId );
			m_loginInfo[SITEACCOUNT.USER_ID.ToString()] = userId;
			m_loginInfo[SITEACCOUNT.USER_PASS.ToString()] = txt_UserPass.Text;
			m_loginInfo[SITEACCOUNT.PORT_NUM.ToString()] = config.ImageHostFtpPort.ToString();
			// Passive mode and a limit time of "30" are the same for every image-hosting login,
			// whatever the user typed.
			m_loginInfo[SITEACCOUNT.PASSIVE_MODE.ToString()] = true;
			m_loginInfo[SITEACCOUNT.LIMIT_TIME.ToString()] = "30";
			this.DialogResult = DialogResult.OK;
		}
	}
}
