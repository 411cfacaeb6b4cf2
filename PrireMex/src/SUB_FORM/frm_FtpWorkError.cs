/*
 * Lists transfer errors in five columns. Plain log messages come in through the ErrorList setter,
 * and queued work errors are pulled from the shared FtpErrorWork list by GetErrorList. Both only
 * append rows, so using both, or calling either twice, puts the rows side by side or repeats them.
 * The single button is both accept and cancel, so Enter and Esc close the dialog with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using USER_API;

namespace SUB_FORM
{
	/// <summary>
	/// 전송 오류 목록 창. Columns follow ERRORGRIDHEADER.
	/// </summary>
	public class frm_FtpWorkError : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		#region windows form designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView lsv_Error;
		private System.Windows.Forms.Button cmd_Close;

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
			this.lsv_Error = new System.Windows.Forms.ListView();
			this.cmd_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lsv_Error
			// 
			this.lsv_Error.Columns.Add("구분", 120);
			this.lsv_Error.Columns.Add("로컬파일", 130);
			this.lsv_Error.Columns.Add("서버파일", 130);
			this.lsv_Error.Columns.Add("오류정보", 140);
			this.lsv_Error.Columns.Add("날짜", 120);
			this.lsv_Error.FullRowSelect = true;
			this.lsv_Error.Location = new System.Drawing.Point(12, 12);
			this.lsv_Error.Name = "lsv_Error";
			this.lsv_Error.Size = new System.Drawing.Size(656, 250);
			this.lsv_Error.TabIndex = 1;
			this.lsv_Error.View = System.Windows.Forms.View.Details;
			// 
			// cmd_Close
			// 
			this.cmd_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmd_Close.Location = new System.Drawing.Point(583, 272);
			this.cmd_Close.Name = "cmd_Close";
			this.cmd_Close.Size = new System.Drawing.Size(85, 25);
			this.cmd_Close.TabIndex = 0;
			this.cmd_Close.Text = "확인";
			// 
			// frm_FtpWorkError
			// 
			this.AcceptButton = this.cmd_Close;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cmd_Close;
			this.ClientSize = new System.Drawing.Size(680, 308);
			this.Controls.Add(this.cmd_Close);
			this.Controls.Add(this.lsv_Error);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_FtpWorkError";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frm_FtpWorkError_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public frm_FtpWorkError()
		{
			InitializeComponent();
		}

		/// <summary>
		/// FTPTransferLog 메시지 목록; each message goes into the error-info column.
		/// </summary>
		public ArrayList ErrorList
		{
			set
			{
				// A null list throws in this foreach. Each message fills only the fourth cell, and
				// the other four stay empty strings.
				foreach ( object logMsg in value )
				{
					lsv_Error.Items.Add( new ListViewItem( new string[] { "", "", "", logMsg.ToString(), "" } ) );
				}
			}
		}

		/// <summary>
		/// 큐 실행 오류(FtpErrorWork) 목록을 가져온다.
		/// </summary>
		public void GetErrorList()
		{
			foreach ( ErrorWork errorWork in FtpErrorWork.Instance.ErrorList )
			{
				lsv_Error.Items.Add( new ListViewItem( new string[] { errorWork.WorkType.ToString(),
					errorWork.LocalFileName, errorWork.HostFileName, errorWork.ErrorInfo, errorWork.ErrorTime } ) );
			}
		}

		private void frm_FtpWorkError_Load(object sender, System.EventArgs e)
		{
			this.Text = m_Resource.GetString( "APP_TITLE" );
		}
	}
}
