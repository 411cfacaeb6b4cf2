/*
 * An about window whose labels are filled from resources on load: the title is APP_TITLE with "
 * 2.0" appended, and the second line is UI_COMPANY_NAME. The OK button is both accept and cancel,
 * so Enter and Esc close the window with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace SUB_FORM
{
	/// <summary>
	/// 프로그램 설명 창. Program.Main shows it first as the start splash; the main form disposes
	/// it by its Name "frm_about" once shown.
	/// </summary>
	public class frm_about : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		#region windows form designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_title;
		private System.Windows.Forms.Label lbl_company;
		private System.Windows.Forms.Button cmd_OK;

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
			this.lbl_title = new System.Windows.Forms.Label();
			this.lbl_company = new System.Windows.Forms.Label();
			this.cmd_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_title
			// 
			this.lbl_title.Font = new System.Drawing.Font("굴림", 14F, System.Drawing.FontStyle.Bold);
			this.lbl_title.Location = new System.Drawing.Point(12, 20);
			this.lbl_title.Name = "lbl_title";
			this.lbl_title.Size = new System.Drawing.Size(296, 30);
			this.lbl_title.TabIndex = 0;
			this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_company
			// 
			this.lbl_company.Location = new System.Drawing.Point(12, 60);
			this.lbl_company.Name = "lbl_company";
			this.lbl_company.Size = new System.Drawing.Size(296, 20);
			this.lbl_company.TabIndex = 1;
			this.lbl_company.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmd_OK
			// 
			this.cmd_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmd_OK.Location = new System.Drawing.Point(118, 96);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(85, 25);
			this.cmd_OK.TabIndex = 2;
			this.cmd_OK.Text = "확인";
			// 
			// frm_about
			// 
			this.AcceptButton = this.cmd_OK;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cmd_OK;
			this.ClientSize = new System.Drawing.Size(320, 132);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.lbl_company);
			this.Controls.Add(this.lbl_title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_about";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "프로그램 설명";
			this.Load += new System.EventHandler(this.frm_about_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// True turns the window into the start splash: no frame and no OK button.
		/// </summary>
		public bool SetSplashWindow
		{
			set
			{
				// False restores the same fixed dialog border the designer sets, so the window can
				// be switched back to a normal about box.
				this.FormBorderStyle = value ? FormBorderStyle.None : FormBorderStyle.FixedDialog;
				this.cmd_OK.Visible = !value;
			}
		}

		public frm_about()
		{
			InitializeComponent();
		}

		private void frm_about_Load(object sender, System.EventArgs e)
		{
			// A missing APP_TITLE resource makes GetString return null, which concatenation treats
			// as empty, so the title then reads only " 2.0".
			this.lbl_title.Text = m_Resource.GetString( "APP_TITLE" ) + " 2.0";
			this.lbl_company.Text = m_Resource.GetString( "UI_COMPANY_NAME" );
		}
	}
}
