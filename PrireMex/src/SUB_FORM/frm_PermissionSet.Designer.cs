namespace SUB_FORM
{
	using System.Resources;

	public class frm_PermissionSet : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox PictureBox_FileImage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.Misc.UltraLabel lbl_FileName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel lbl_Size;
		private Infragistics.Win.Misc.UltraLabel lbl_Path;
		private Infragistics.Win.Misc.UltraLabel lbl_Server;
		private Infragistics.Win.Misc.UltraLabel lbl_Type;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_Permission;
		private Infragistics.Win.Misc.UltraGroupBox Group_Owner;
		private Infragistics.Win.Misc.UltraGroupBox Group_Group;
		private Infragistics.Win.Misc.UltraGroupBox Group_User;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_owner_run;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_owner_write;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_owner_read;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_group_run;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_group_write;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_group_read;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_user_run;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_user_write;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_user_read;
		private Infragistics.Win.Misc.UltraButton cmd_Cancel;
		private Infragistics.Win.Misc.UltraButton cmd_OK;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_changePermission;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;

		/// <summary>
		/// 사용된 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스가 삭제되어야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			PictureBox_FileImage = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			lbl_FileName = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			lbl_Size = new Infragistics.Win.Misc.UltraLabel();
			lbl_Path = new Infragistics.Win.Misc.UltraLabel();
			lbl_Server = new Infragistics.Win.Misc.UltraLabel();
			lbl_Type = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			txt_Permission = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			Group_Owner = new Infragistics.Win.Misc.UltraGroupBox();
			chk_owner_run = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_owner_write = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_owner_read = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			Group_Group = new Infragistics.Win.Misc.UltraGroupBox();
			chk_group_run = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_group_write = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_group_read = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			Group_User = new Infragistics.Win.Misc.UltraGroupBox();
			chk_user_run = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_user_write = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			chk_user_read = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			cmd_Cancel = new Infragistics.Win.Misc.UltraButton();
			cmd_OK = new Infragistics.Win.Misc.UltraButton();
			txt_changePermission = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();

			((System.ComponentModel.ISupportInitialize)(txt_Permission)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(Group_Owner)).BeginInit();
			Group_Owner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(Group_Group)).BeginInit();
			Group_Group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(Group_User)).BeginInit();
			Group_User.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txt_changePermission)).BeginInit();
			SuspendLayout();

			// PictureBox_FileImage
			// 
			this.PictureBox_FileImage.BackColor = System.Drawing.Color.White;
			this.PictureBox_FileImage.BorderShadowColor = System.Drawing.Color.Empty;
			this.PictureBox_FileImage.Location = new System.Drawing.Point(20, 18);
			this.PictureBox_FileImage.Name = "PictureBox_FileImage";
			this.PictureBox_FileImage.Size = new System.Drawing.Size(32, 32);
			this.PictureBox_FileImage.TabIndex = 0;

			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(12, 58);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(437, 2);
			this.label1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Silver;
			this.label2.Location = new System.Drawing.Point(12, 154);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(437, 2);
			this.label2.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Silver;
			this.label3.Location = new System.Drawing.Point(12, 316);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(437, 2);
			this.label3.TabIndex = 3;
			// 
			// lbl_FileName
			// 
			this.lbl_FileName.Location = new System.Drawing.Point(58, 27);
			this.lbl_FileName.Name = "lbl_FileName";
			this.lbl_FileName.Size = new System.Drawing.Size(396, 14);
			this.lbl_FileName.TabIndex = 4;
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(21, 75);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(35, 13);
			this.ultraLabel1.TabIndex = 5;
			this.ultraLabel1.Text = "종류:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(21, 94);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(35, 13);
			this.ultraLabel2.TabIndex = 6;
			this.ultraLabel2.Text = "서버:";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(21, 113);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(35, 13);
			this.ultraLabel3.TabIndex = 7;
			this.ultraLabel3.Text = "위치:";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(21, 132);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(35, 13);
			this.ultraLabel4.TabIndex = 8;
			this.ultraLabel4.Text = "크기:";
			// 
			// lbl_Size
			// 
			this.lbl_Size.Location = new System.Drawing.Point(59, 132);
			this.lbl_Size.Name = "lbl_Size";
			this.lbl_Size.Size = new System.Drawing.Size(380, 16);
			this.lbl_Size.TabIndex = 12;
			this.lbl_Size.Text = "크기:";
			// 
			// lbl_Path
			// 
			this.lbl_Path.Location = new System.Drawing.Point(59, 113);
			this.lbl_Path.Name = "lbl_Path";
			this.lbl_Path.Size = new System.Drawing.Size(380, 16);
			this.lbl_Path.TabIndex = 11;
			this.lbl_Path.Text = "위치:";
			// 
			// lbl_Server
			// 
			this.lbl_Server.Location = new System.Drawing.Point(59, 94);
			this.lbl_Server.Name = "lbl_Server";
			this.lbl_Server.Size = new System.Drawing.Size(380, 16);
			this.lbl_Server.TabIndex = 10;
			this.lbl_Server.Text = "서버:";
			// 
			// lbl_Type
			// 
			this.lbl_Type.Location = new System.Drawing.Point(59, 75);
			this.lbl_Type.Name = "lbl_Type";
			this.lbl_Type.Size = new System.Drawing.Size(380, 16);
			this.lbl_Type.TabIndex = 9;
			this.lbl_Type.Text = "종류:";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.AutoSize = true;
			this.ultraLabel5.Location = new System.Drawing.Point(21, 171);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(58, 16);
			this.ultraLabel5.TabIndex = 13;
			this.ultraLabel5.Text = "현재 권한";
			// 
			// txt_Permission
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			this.txt_Permission.Appearance = appearance1;
			this.txt_Permission.BackColor = System.Drawing.Color.White;
			this.txt_Permission.Location = new System.Drawing.Point(84, 166);
			this.txt_Permission.MaxLength = 3;
			this.txt_Permission.Name = "txt_Permission";
			this.txt_Permission.ReadOnly = true;
			this.txt_Permission.Size = new System.Drawing.Size(86, 21);
			this.txt_Permission.TabIndex = 14;

			// 
			// Group_Owner
			// 
			this.Group_Owner.Controls.Add(chk_owner_run);
			this.Group_Owner.Controls.Add(chk_owner_write);
			this.Group_Owner.Controls.Add(chk_owner_read);
			this.Group_Owner.Location = new System.Drawing.Point(33, 200);
			this.Group_Owner.Name = "Group_Owner";
			this.Group_Owner.Size = new System.Drawing.Size(121, 105);
			this.Group_Owner.TabIndex = 15;
			this.Group_Owner.Text = "소유자";
			// 
			// chk_owner_run
			// 
			this.chk_owner_run.Location = new System.Drawing.Point(20, 74);
			this.chk_owner_run.Name = "chk_owner_run";
			this.chk_owner_run.Size = new System.Drawing.Size(78, 14);
			this.chk_owner_run.TabIndex = 2;
			this.chk_owner_run.Text = "실행(X)";
			// 
			// chk_owner_write
			// 
			this.chk_owner_write.Location = new System.Drawing.Point(20, 49);
			this.chk_owner_write.Name = "chk_owner_write";
			this.chk_owner_write.Size = new System.Drawing.Size(78, 14);
			this.chk_owner_write.TabIndex = 1;
			this.chk_owner_write.Text = "쓰기(W)";
			// 
			// chk_owner_read
			// 
			this.chk_owner_read.Location = new System.Drawing.Point(20, 24);
			this.chk_owner_read.Name = "chk_owner_read";
			this.chk_owner_read.Size = new System.Drawing.Size(78, 14);
			this.chk_owner_read.TabIndex = 0;
			this.chk_owner_read.Text = "읽기(R)";
			// 
			// Group_Group
			// 
			this.Group_Group.Controls.Add(chk_group_run);
			this.Group_Group.Controls.Add(chk_group_write);
			this.Group_Group.Controls.Add(chk_group_read);
			this.Group_Group.Location = new System.Drawing.Point(164, 200);
			this.Group_Group.Name = "Group_Group";
			this.Group_Group.Size = new System.Drawing.Size(120, 105);
			this.Group_Group.TabIndex = 16;
			this.Group_Group.Text = "그룹";
			// 
			// chk_group_run
			// 
			this.chk_group_run.Location = new System.Drawing.Point(20, 74);
			this.chk_group_run.Name = "chk_group_run";
			this.chk_group_run.Size = new System.Drawing.Size(78, 14);
			this.chk_group_run.TabIndex = 5;
			this.chk_group_run.Text = "실행(X)";
			// 
			// chk_group_write
			// 
			this.chk_group_write.Location = new System.Drawing.Point(20, 49);
			this.chk_group_write.Name = "chk_group_write";
			this.chk_group_write.Size = new System.Drawing.Size(78, 14);
			this.chk_group_write.TabIndex = 4;
			this.chk_group_write.Text = "쓰기(W)";
			// 
			// chk_group_read
			// 
			this.chk_group_read.Location = new System.Drawing.Point(20, 24);
			this.chk_group_read.Name = "chk_group_read";
			this.chk_group_read.Size = new System.Drawing.Size(78, 14);
			this.chk_group_read.TabIndex = 3;
			this.chk_group_read.Text = "읽기(R)";
			// 
			// Group_User
			// 
			this.Group_User.Controls.Add(chk_user_run);
			this.Group_User.Controls.Add(chk_user_write);
			this.Group_User.Controls.Add(chk_user_read);
			this.Group_User.Location = new System.Drawing.Point(295, 200);
			this.Group_User.Name = "Group_User";
			this.Group_User.Size = new System.Drawing.Size(121, 105);
			this.Group_User.TabIndex = 16;
			this.Group_User.Text = "사용자";
			// 
			// chk_user_run
			// 
			this.chk_user_run.Location = new System.Drawing.Point(20, 74);
			this.chk_user_run.Name = "chk_user_run";
			this.chk_user_run.Size = new System.Drawing.Size(78, 14);
			this.chk_user_run.TabIndex = 5;
			this.chk_user_run.Text = "실행(X)";
			// 
			// chk_user_write
			// 
			this.chk_user_write.Location = new System.Drawing.Point(20, 49);
			this.chk_user_write.Name = "chk_user_write";
			this.chk_user_write.Size = new System.Drawing.Size(78, 14);
			this.chk_user_write.TabIndex = 4;
			this.chk_user_write.Text = "쓰기(W)";
			// 
			// chk_user_read
			// 
			this.chk_user_read.Location = new System.Drawing.Point(20, 24);
			this.chk_user_read.Name = "chk_user_read";
			this.chk_user_read.Size = new System.Drawing.Size(78, 14);
			this.chk_user_read.TabIndex = 3;
			this.chk_user_read.Text = "읽기(R)";
			// 
			// cmd_Cancel
			// 
			this.cmd_Cancel.Location = new System.Drawing.Point(364, 331);
			this.cmd_Cancel.Name = "cmd_Cancel";
			this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
			this.cmd_Cancel.TabIndex = 18;
			this.cmd_Cancel.Text = "취소";
			this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
			// 
			// cmd_OK
			// 
			this.cmd_OK.Location = new System.Drawing.Point(278, 331);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(85, 25);
			this.cmd_OK.TabIndex = 17;
			this.cmd_OK.Text = "확인";
			this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// txt_changePermission
			// 
			appearance2.BackColor = System.Drawing.Color.White;
			this.txt_changePermission.Appearance = appearance2;
			this.txt_changePermission.BackColor = System.Drawing.Color.White;
			this.txt_changePermission.Location = new System.Drawing.Point(255, 166);
			this.txt_changePermission.MaxLength = 3;
			this.txt_changePermission.Name = "txt_changePermission";
			this.txt_changePermission.ReadOnly = true;
			this.txt_changePermission.Size = new System.Drawing.Size(86, 21);
			this.txt_changePermission.TabIndex = 19;

			// 
			// ultraLabel6
			// 
			this.ultraLabel6.AutoSize = true;
			this.ultraLabel6.Location = new System.Drawing.Point(191, 171);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(58, 16);
			this.ultraLabel6.TabIndex = 20;
			this.ultraLabel6.Text = "변경 권한";
			// 
			// frm_PermissionSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(465, 365);
			this.Controls.Add(ultraLabel6);
			this.Controls.Add(txt_changePermission);
			this.Controls.Add(cmd_Cancel);
			this.Controls.Add(cmd_OK);
			this.Controls.Add(Group_User);
			this.Controls.Add(Group_Group);
			this.Controls.Add(Group_Owner);
			this.Controls.Add(txt_Permission);
			this.Controls.Add(ultraLabel5);
			this.Controls.Add(lbl_Size);
			this.Controls.Add(lbl_Path);
			this.Controls.Add(lbl_Server);
			this.Controls.Add(lbl_Type);
			this.Controls.Add(ultraLabel4);
			this.Controls.Add(ultraLabel3);
			this.Controls.Add(ultraLabel2);
			this.Controls.Add(ultraLabel1);
			this.Controls.Add(lbl_FileName);
			this.Controls.Add(label3);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Controls.Add(PictureBox_FileImage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_PermissionSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "접근권한 설정";
			this.Load += new System.EventHandler(this.frm_PermissionSet_Load);
			((System.ComponentModel.ISupportInitialize)(txt_Permission)).EndInit();
			((System.ComponentModel.ISupportInitialize)(Group_Owner)).EndInit();
			Group_Owner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(Group_Group)).EndInit();
			Group_Group.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(Group_User)).EndInit();
			Group_User.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(txt_changePermission)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#region ---Properties---
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource"
		                                                         , System.Reflection.Assembly.GetExecutingAssembly());

		private System.Windows.Forms.ListViewItem m_selectedItem = null;
		public System.Windows.Forms.ListViewItem SelectedItem
		{
			set
			{
				m_selectedItem = value;
			}
		}

		private string m_serverPath = string.Empty;
		public string ServerPath
		{
			set
			{
				m_serverPath = value;
			}
		}

		private string m_serverAddress = string.Empty;
		public string ServerAddress
		{
			set
			{
				m_serverAddress = value;
			}
		}

		private bool m_isUnix = false;
		private string m_beforePermission = string.Empty;
		#endregion

		#region ---Constructor---
		public frm_PermissionSet()
		{
			InitializeComponent();
		}

		private void cmd_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion

		#region ---Events---
		private void frm_PermissionSet_Load(object sender, System.EventArgs e)
		{
			this.Text = m_Resource.GetString("APP_TITLE");
			CancelButton = this.cmd_Cancel;

			_SetEvent();
			_LoadPermissionState();
		}

		private void _SetEvent()
		{
			chk_owner_read.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_owner_write.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_owner_run.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_group_read.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_group_write.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_group_run.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_user_read.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_user_write.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
			chk_user_run.CheckedChanged += new System.EventHandler(this.CheckBox_Event_CheckedChanged);
		}

		private void _LoadPermissionState()
		{
			try
			{
				UI_API.ImageListManager m_Manager = UI_API.ImageListManager.Instance;
				int imageIndex = (int) m_selectedItem.Tag;

				this.PictureBox_FileImage.Image = m_Manager.FtpImageLarge.Images[imageIndex];
				this.lbl_FileName.Text = m_selectedItem.Text;
				this.lbl_Type.Text = m_selectedItem.SubItems[2].Text;
				this.lbl_Size.Text = m_selectedItem.SubItems[1].Text;
				this.lbl_Path.Text = m_serverPath;
				this.lbl_Server.Text = m_serverAddress;

				string ownerFlag = m_selectedItem.SubItems[4].Text;
				string groupFlag = m_selectedItem.SubItems[5].Text;
				string userFlag = m_selectedItem.SubItems[6].Text;

				if(ownerFlag != "")
				{
					if(ownerFlag[0] == 'r')
						chk_owner_read.Checked = true;
					if(ownerFlag[1] == 'w')
						chk_owner_write.Checked = true;
					if(ownerFlag[2] == 'x')
						chk_owner_run.Checked = true;

					m_isUnix = true;
				}

				if(groupFlag != "")
				{
					if(groupFlag[0] == 'r')
						chk_group_read.Checked = true;
					if(groupFlag[1] == 'w')
						chk_group_write.Checked = true;
					if(groupFlag[2] == 'x')
						chk_group_run.Checked = true;

					m_isUnix = true;
				}

				if(userFlag != "")
				{
					if(userFlag[0] == 'r')
						chk_user_read.Checked = true;
					if(userFlag[1] == 'w')
						chk_user_write.Checked = true;
					if(userFlag[2] == 'x')
						chk_user_run.Checked = true;

					m_isUnix = true;
				}

				txt_Permission.Text = _GetDecimalValue();
				m_beforePermission = txt_Permission.Text;

				if(! m_isUnix)
					cmd_OK.Enabled = false;
			}
			catch(System.Exception ex)
			{
                USER_API.AppEventLog.WriteLog(USER_API.LOGMSG_TYPE.MSG_ERROR, typeof(frm_PermissionSet), ex.Message);
			}
		}

		private void CheckBox_Event_CheckedChanged(object sender, System.EventArgs e)
		{
			txt_changePermission.Text = _GetDecimalValue();
		}

		private string _GetDecimalValue()
		{
			int baseValue = 0;

			string sOwner = string.Empty;
			string sGroup = string.Empty;
			string sUser = string.Empty;

			if(chk_owner_read.Checked)
				sOwner = sOwner + "1";
			else
				sOwner = sOwner + "0";

			if(chk_owner_write.Checked)
				sOwner = sOwner + "1";
			else
				sOwner = sOwner + "0";

			if(chk_owner_run.Checked)
				sOwner = sOwner + "1";
			else
				sOwner = sOwner + "0";

			baseValue = System.Convert.ToInt32(sOwner, 2);
			sOwner = System.Convert.ToString(baseValue, 10);


			if(chk_group_read.Checked)
				sGroup = sGroup + "1";
			else
				sGroup = sGroup + "0";

			if(chk_group_write.Checked)
				sGroup = sGroup + "1";
			else
				sGroup = sGroup + "0";

			if(chk_group_run.Checked)
				sGroup = sGroup + "1";
			else
				sGroup = sGroup + "0";

			baseValue = System.Convert.ToInt32(sGroup, 2);
			sGroup = System.Convert.ToString(baseValue, 10);


			if(chk_user_read.Checked)
				sUser = sUser + "1";
			else
				sUser = sUser + "0";

			if(chk_user_write.Checked)
				sUser = sUser + "1";
			else
				sUser = sUser + "0";

			if(chk_user_run.Checked)
				sUser = sUser + "1";
			else
				sUser = sUser + "0";

			baseValue = System.Convert.ToInt32(sUser, 2);
			sUser = System.Convert.ToString(baseValue, 10);

			return sOwner + sGroup + sUser;
		}
	
		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			if(m_beforePermission == txt_changePermission.Text)
				return;

			_UpdatePermission();
		}

		private void _UpdatePermission()
		{
			FTP_API.FTPUserCommand m_Commander = new FTP_API.FTPUserCommand();
			string serverFilePath = (m_serverPath == "/" ? m_serverPath + lbl_FileName.Text : m_serverPath + "/" + lbl_FileName.Text);
			string changePermission = txt_changePermission.Text;

			if(m_Commander.ChangePermission(changePermission, serverFilePath))
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_WORK_ERROR"), m_Resource.GetString("APP_TITLE"),
				                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
