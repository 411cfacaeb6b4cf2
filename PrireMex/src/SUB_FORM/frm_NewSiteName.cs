/*
 * A modal dialog that asks for a new site name and whether it goes at the root. The OK button and
 * the Enter key both run _CheckInput, which either warns and keeps the dialog open, or copies the
 * text and checkbox into fields and sets DialogResult to OK, closing it. The caller reads NewName
 * and IsRootPosition after an OK result. After Cancel they keep their defaults, an empty name and
 * false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace SUB_FORM
{
    public class frm_NewSiteName : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());
		private string m_newName = string.Empty;
        private bool m_isRootPosition = false;

		#region windows form designer

		private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraLabel lbl_title;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_NewSite;
        private Infragistics.Win.Misc.UltraButton cmd_Cancel;
        private Infragistics.Win.Misc.UltraButton cmd_OK;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_IsRoot;
		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_NewSiteName));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_title = new Infragistics.Win.Misc.UltraLabel();
            this.txt_NewSite = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmd_Cancel = new Infragistics.Win.Misc.UltraButton();
            this.cmd_OK = new Infragistics.Win.Misc.UltraButton();
            this.chk_IsRoot = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_NewSite)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_title
            // 
            this.lbl_title.Location = new System.Drawing.Point(50, 21);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(288, 16);
            this.lbl_title.TabIndex = 9;
            this.lbl_title.Text = "FTP 신규 주소록을 입력 합니다";
            // 
            // txt_NewSite
            // 
            this.txt_NewSite.Location = new System.Drawing.Point(12, 52);
            this.txt_NewSite.Name = "txt_NewSite";
            this.txt_NewSite.Size = new System.Drawing.Size(406, 21);
            this.txt_NewSite.TabIndex = 0;
            this.txt_NewSite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NewSite_KeyPress);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(332, 86);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
            this.cmd_Cancel.TabIndex = 13;
            this.cmd_Cancel.Text = "취소";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // cmd_OK
            // 
            this.cmd_OK.Location = new System.Drawing.Point(246, 86);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(85, 25);
            this.cmd_OK.TabIndex = 12;
            this.cmd_OK.Text = "확인";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // chk_IsRoot
            // 
            this.chk_IsRoot.Location = new System.Drawing.Point(12, 90);
            this.chk_IsRoot.Name = "chk_IsRoot";
            this.chk_IsRoot.Size = new System.Drawing.Size(177, 19);
            this.chk_IsRoot.TabIndex = 14;
            this.chk_IsRoot.Text = "루트에 추가 합니다";
            // 
            // frm_NewSiteName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(429, 120);
            this.Controls.Add(this.chk_IsRoot);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.txt_NewSite);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbl_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_NewSiteName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FTP 사이트를 추가 합니다";
            this.Load += new System.EventHandler(this.frm_NewSiteName_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_NewSite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        public string NewName
        {
            get { return m_newName; }
        }

        public bool IsRootPosition
        {
            get { return m_isRootPosition; }
        }

		public frm_NewSiteName()
		{
			InitializeComponent();
		}

		/// <summary>
		/// CancelButton is assigned here, so Escape also runs cmd_Cancel_Click.
		/// </summary>
		private void frm_NewSiteName_Load(object sender, System.EventArgs e)
		{
			this.Text = m_Resource.GetString( "APP_TITLE" );
			txt_NewSite.Focus();
			this.CancelButton = cmd_Cancel;
		}

		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			_CheckInput();
		}

		private void cmd_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void txt_NewSite_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// '\x0d' is the carriage return sent by the Enter key.
			if ( e.KeyChar == '\x0d' )
			{
				_CheckInput();
			}
		}

		private void _CheckInput()
		{
			// Only an exactly empty string is rejected, so a name of spaces passes.
			if( txt_NewSite.Text == "" )
			{
				MessageBox.Show( m_Resource.GetString( "MSG_INPUT_NAME" ),
					m_Resource.GetString( "APP_TITLE" ), MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
			}
			else
			{
                // The fields are filled before DialogResult is set, because setting it closes the
                // modal dialog.
                m_isRootPosition = chk_IsRoot.Checked;
                m_newName = txt_NewSite.Text;
                this.DialogResult = DialogResult.OK;
			}
		}
	}
}
