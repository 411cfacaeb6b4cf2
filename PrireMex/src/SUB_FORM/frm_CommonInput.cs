/*
 * A modal one-line input dialog. The caller calls SetTitle to set the prompt and the kind of box,
 * shows the form, and after an OK result reads the typed text with GetInputValue. OK and Cancel
 * close the dialog through their DialogResult values, and as the accept and cancel buttons they
 * also answer Enter and Esc.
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
	/// 한 줄 입력 창 (아스키 확장자, 비밀번호).
	/// </summary>
	public class frm_CommonInput : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		#region windows form designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_title;
		private System.Windows.Forms.TextBox txt_Input;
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
			this.lbl_title = new System.Windows.Forms.Label();
			this.txt_Input = new System.Windows.Forms.TextBox();
			this.cmd_OK = new System.Windows.Forms.Button();
			this.cmd_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_title
			// 
			this.lbl_title.Location = new System.Drawing.Point(12, 12);
			this.lbl_title.Name = "lbl_title";
			this.lbl_title.Size = new System.Drawing.Size(346, 20);
			this.lbl_title.TabIndex = 3;
			// 
			// txt_Input
			// 
			this.txt_Input.Location = new System.Drawing.Point(12, 38);
			this.txt_Input.Name = "txt_Input";
			this.txt_Input.Size = new System.Drawing.Size(346, 21);
			this.txt_Input.TabIndex = 0;
			// 
			// cmd_OK
			// 
			this.cmd_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmd_OK.Location = new System.Drawing.Point(182, 70);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(85, 25);
			this.cmd_OK.TabIndex = 1;
			this.cmd_OK.Text = "확인";
			// 
			// cmd_Cancel
			// 
			this.cmd_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Cancel.Location = new System.Drawing.Point(273, 70);
			this.cmd_Cancel.Name = "cmd_Cancel";
			this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
			this.cmd_Cancel.TabIndex = 2;
			this.cmd_Cancel.Text = "취소";
			// 
			// frm_CommonInput
			// 
			this.AcceptButton = this.cmd_OK;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cmd_Cancel;
			this.ClientSize = new System.Drawing.Size(370, 106);
			this.Controls.Add(this.cmd_Cancel);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.txt_Input);
			this.Controls.Add(this.lbl_title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_CommonInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frm_CommonInput_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public frm_CommonInput()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 안내 문구와 입력 방식 설정; PASSWORD_EDIT hides what is typed.
		/// </summary>
		public void SetTitle(string title, EDITBOXTYPE editBoxType)
		{
			lbl_title.Text = title;
			// Masking is only ever switched on here and never off, so an instance reused after a
			// password prompt keeps hiding what is typed.
			if ( editBoxType == EDITBOXTYPE.PASSWORD_EDIT )
			{
				txt_Input.PasswordChar = '*';
			}
		}

		public string GetInputValue()
		{
			return txt_Input.Text;
		}

		private void frm_CommonInput_Load(object sender, System.EventArgs e)
		{
			this.Text = m_Resource.GetString( "APP_TITLE" );
		}
	}
}
