/*
 * A modal dialog that keeps a tree of FTP sites sorted into groups, edits each site's account and
 * lets the user pick one to connect to. On load, the site manager's stored table is read and each
 * row becomes group and site nodes; selecting a site node loads its account into the edit fields.
 * Adds, renames and deletes go to the shared site manager first, and the tree changes only when it
 * reports success. Connecting saves the current fields into m_selectedSiteRow and closes with OK,
 * so the caller reads SelectedSite and OldConnectionClose after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;
using Infragistics.Win.UltraWinTree;
using System.Resources;



namespace SUB_FORM
{
	/// <summary>
	/// Group nodes carry NODETYPE.GROUP_NODE in their Tag and use image 0; site nodes carry
	/// SITE_NODE and use image 1. The handlers cast Tag to tell the two kinds apart.
	/// </summary>
	public class frm_SiteManager : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer components such as the image list; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraGroupBox GroupBox_Site;
		private Infragistics.Win.UltraWinTree.UltraTree Tree_Site;
		private Infragistics.Win.Misc.UltraButton cmd_delete;
		private Infragistics.Win.Misc.UltraButton cmd_NewSite;
		private Infragistics.Win.Misc.UltraButton cmd_NewGroup;
		private Infragistics.Win.Misc.UltraButton cmd_Close;
		private System.Windows.Forms.ImageList imageList_Tree;
		private Infragistics.Win.Misc.UltraGroupBox GroupBox_Account;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_SiteName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_UserPass;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_UserId;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_FtpIP;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_PassiveMode;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_SavePass;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_Anonymous;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_LocalPath;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_ServerPath;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private Infragistics.Win.Misc.UltraButton cmd_InsertAccount;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txt_TimeLimit;
		private Infragistics.Win.Misc.UltraButton cmd_SelectFolder;
		/// <summary>
		/// Looks up the window title and the messages shown to the user by key from the program's
		/// resource set.
		/// </summary>
		private System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// Owns the site table and the account rows; adds, renames and deletes are sent here before
		/// the tree is changed, and its ErrorMsg explains a false result.
		/// </summary>
		private UI_API.FtpSiteManager m_siteManager = new UI_API.FtpSiteManager();
		private Infragistics.Win.Misc.UltraButton cmd_Connect;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_SiteManShow;
		private System.Windows.Forms.Panel pan_Group;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_GroupName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		
		/// <summary>
		/// The account handed back to the caller through SelectedSite. Load replaces it with a
		/// fresh row from the site manager, and both _InsertAccount and _LoadAccountInfo write into
		/// it, so it must exist before either runs.
		/// </summary>
		private DataRow m_selectedSiteRow;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txt_Port;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		/// <summary>
		/// Set only in _ConnectionFtp, when the user agrees to drop an open connection; read by the
		/// caller through OldConnectionClose.
		/// </summary>
		private bool m_isOldConnectionClose = false;

		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose call, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SiteManager));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.GroupBox_Site = new Infragistics.Win.Misc.UltraGroupBox();
			this.cmd_delete = new Infragistics.Win.Misc.UltraButton();
			this.cmd_NewSite = new Infragistics.Win.Misc.UltraButton();
			this.cmd_NewGroup = new Infragistics.Win.Misc.UltraButton();
			this.Tree_Site = new Infragistics.Win.UltraWinTree.UltraTree();
			this.imageList_Tree = new System.Windows.Forms.ImageList(this.components);
			this.cmd_Close = new Infragistics.Win.Misc.UltraButton();
			this.GroupBox_Account = new Infragistics.Win.Misc.UltraGroupBox();
			this.pan_Group = new System.Windows.Forms.Panel();
			this.txt_GroupName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.txt_Port = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.cmd_SelectFolder = new Infragistics.Win.Misc.UltraButton();
			this.txt_TimeLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.cmd_InsertAccount = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.chk_PassiveMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chk_SavePass = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chk_Anonymous = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.txt_LocalPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txt_ServerPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txt_UserPass = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txt_UserId = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txt_FtpIP = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.txt_SiteName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.cmd_Connect = new Infragistics.Win.Misc.UltraButton();
			this.chk_SiteManShow = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Site)).BeginInit();
			this.GroupBox_Site.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Tree_Site)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Account)).BeginInit();
			this.GroupBox_Account.SuspendLayout();
			this.pan_Group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txt_GroupName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_Port)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_TimeLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_LocalPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_ServerPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_UserPass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_UserId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_FtpIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_SiteName)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// ultraLabel1
			// 
			appearance1.ForeColor = System.Drawing.Color.Black;
			this.ultraLabel1.Appearance = appearance1;
			this.ultraLabel1.Location = new System.Drawing.Point(58, 18);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(288, 16);
			this.ultraLabel1.TabIndex = 7;
			this.ultraLabel1.Text = "FTP 사이트 목록을 작성해 주세요";
			// 
			// GroupBox_Site
			// 
			this.GroupBox_Site.Controls.Add(this.cmd_delete);
			this.GroupBox_Site.Controls.Add(this.cmd_NewSite);
			this.GroupBox_Site.Controls.Add(this.cmd_NewGroup);
			this.GroupBox_Site.Controls.Add(this.Tree_Site);
			this.GroupBox_Site.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance2.ForeColor = System.Drawing.Color.Black;
			this.GroupBox_Site.HeaderAppearance = appearance2;
			this.GroupBox_Site.Location = new System.Drawing.Point(13, 52);
			this.GroupBox_Site.Name = "GroupBox_Site";
			this.GroupBox_Site.Size = new System.Drawing.Size(288, 405);
			this.GroupBox_Site.TabIndex = 10;
			this.GroupBox_Site.Text = "사이트 주소록";
			// 
			// cmd_delete
			// 
			this.cmd_delete.Location = new System.Drawing.Point(185, 364);
			this.cmd_delete.Name = "cmd_delete";
			this.cmd_delete.Size = new System.Drawing.Size(85, 25);
			this.cmd_delete.TabIndex = 6;
			this.cmd_delete.Text = "삭제";
			this.cmd_delete.Click += new System.EventHandler(this.cmd_delete_Click);
			// 
			// cmd_NewSite
			// 
			this.cmd_NewSite.Location = new System.Drawing.Point(99, 364);
			this.cmd_NewSite.Name = "cmd_NewSite";
			this.cmd_NewSite.Size = new System.Drawing.Size(85, 25);
			this.cmd_NewSite.TabIndex = 5;
			this.cmd_NewSite.Text = "사이트추가";
			this.cmd_NewSite.Click += new System.EventHandler(this.cmd_NewSite_Click);
			// 
			// cmd_NewGroup
			// 
			this.cmd_NewGroup.Location = new System.Drawing.Point(13, 364);
			this.cmd_NewGroup.Name = "cmd_NewGroup";
			this.cmd_NewGroup.Size = new System.Drawing.Size(85, 25);
			this.cmd_NewGroup.TabIndex = 4;
			this.cmd_NewGroup.Text = "그룹추가";
			this.cmd_NewGroup.Click += new System.EventHandler(this.cmd_NewGroup_Click);
			// 
			// Tree_Site
			// 
			this.Tree_Site.HideSelection = false;
			this.Tree_Site.ImageList = this.imageList_Tree;
			this.Tree_Site.Location = new System.Drawing.Point(8, 19);
			this.Tree_Site.Name = "Tree_Site";
			_override1.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
			this.Tree_Site.Override = _override1;
			this.Tree_Site.Size = new System.Drawing.Size(271, 339);
			this.Tree_Site.TabIndex = 0;
			this.Tree_Site.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.Tree_Site_AfterSelect);
			this.Tree_Site.AfterLabelEdit += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.Tree_Site_AfterLabelEdit);
			this.Tree_Site.ValidateLabelEdit += new Infragistics.Win.UltraWinTree.ValidateLabelEditEventHandler(this.Tree_Site_ValidateLabelEdit);
			this.Tree_Site.BeforeLabelEdit += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.Tree_Site_BeforeLabelEdit);
			this.Tree_Site.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Tree_Site_MouseDoubleClick);
			// 
			// imageList_Tree
			// 
			this.imageList_Tree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Tree.ImageStream")));
			this.imageList_Tree.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_Tree.Images.SetKeyName(0, "local_network_add.png");
			this.imageList_Tree.Images.SetKeyName(1, "db_add.png");
			// 
			// cmd_Close
			// 
			this.cmd_Close.Location = new System.Drawing.Point(527, 468);
			this.cmd_Close.Name = "cmd_Close";
			this.cmd_Close.Size = new System.Drawing.Size(85, 25);
			this.cmd_Close.TabIndex = 12;
			this.cmd_Close.Text = "닫기";
			this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
			// 
			// GroupBox_Account
			// 
			this.GroupBox_Account.Controls.Add(this.pan_Group);
			this.GroupBox_Account.Controls.Add(this.txt_Port);
			this.GroupBox_Account.Controls.Add(this.ultraLabel8);
			this.GroupBox_Account.Controls.Add(this.cmd_SelectFolder);
			this.GroupBox_Account.Controls.Add(this.txt_TimeLimit);
			this.GroupBox_Account.Controls.Add(this.cmd_InsertAccount);
			this.GroupBox_Account.Controls.Add(this.ultraLabel14);
			this.GroupBox_Account.Controls.Add(this.ultraLabel13);
			this.GroupBox_Account.Controls.Add(this.ultraLabel12);
			this.GroupBox_Account.Controls.Add(this.ultraLabel11);
			this.GroupBox_Account.Controls.Add(this.chk_PassiveMode);
			this.GroupBox_Account.Controls.Add(this.chk_SavePass);
			this.GroupBox_Account.Controls.Add(this.chk_Anonymous);
			this.GroupBox_Account.Controls.Add(this.txt_LocalPath);
			this.GroupBox_Account.Controls.Add(this.txt_ServerPath);
			this.GroupBox_Account.Controls.Add(this.txt_UserPass);
			this.GroupBox_Account.Controls.Add(this.txt_UserId);
			this.GroupBox_Account.Controls.Add(this.txt_FtpIP);
			this.GroupBox_Account.Controls.Add(this.ultraLabel10);
			this.GroupBox_Account.Controls.Add(this.ultraLabel9);
			this.GroupBox_Account.Controls.Add(this.ultraLabel7);
			this.GroupBox_Account.Controls.Add(this.ultraLabel6);
			this.GroupBox_Account.Controls.Add(this.ultraLabel5);
			this.GroupBox_Account.Controls.Add(this.ultraLabel4);
			this.GroupBox_Account.Controls.Add(this.ultraLabel3);
			this.GroupBox_Account.Controls.Add(this.txt_SiteName);
			this.GroupBox_Account.Controls.Add(this.ultraLabel2);
			appearance3.ForeColor = System.Drawing.Color.Black;
			this.GroupBox_Account.HeaderAppearance = appearance3;
			this.GroupBox_Account.Location = new System.Drawing.Point(307, 52);
			this.GroupBox_Account.Name = "GroupBox_Account";
			this.GroupBox_Account.Size = new System.Drawing.Size(309, 405);
			this.GroupBox_Account.TabIndex = 13;
			this.GroupBox_Account.Text = "사이트 정보";
			// 
			// pan_Group
			// 
			this.pan_Group.Controls.Add(this.txt_GroupName);
			this.pan_Group.Controls.Add(this.ultraLabel15);
			this.pan_Group.Location = new System.Drawing.Point(6, 21);
			this.pan_Group.Name = "pan_Group";
			this.pan_Group.Size = new System.Drawing.Size(297, 328);
			this.pan_Group.TabIndex = 31;
			// 
			// txt_GroupName
			// 
			this.txt_GroupName.Location = new System.Drawing.Point(81, 9);
			this.txt_GroupName.Name = "txt_GroupName";
			this.txt_GroupName.Size = new System.Drawing.Size(204, 21);
			this.txt_GroupName.TabIndex = 3;
			// 
			// ultraLabel15
			// 
			appearance4.TextHAlignAsString = "Center";
			appearance4.TextVAlignAsString = "Middle";
			this.ultraLabel15.Appearance = appearance4;
			this.ultraLabel15.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel15.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel15.Location = new System.Drawing.Point(14, 9);
			this.ultraLabel15.Name = "ultraLabel15";
			this.ultraLabel15.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel15.TabIndex = 2;
			this.ultraLabel15.Text = "이름";
			// 
			// txt_Port
			// 
			this.txt_Port.Location = new System.Drawing.Point(75, 241);
			this.txt_Port.MaxValue = 65535;
			this.txt_Port.MinValue = 1;
			this.txt_Port.Name = "txt_Port";
			this.txt_Port.PromptChar = ' ';
			this.txt_Port.Size = new System.Drawing.Size(78, 21);
			this.txt_Port.TabIndex = 32;
			this.txt_Port.Value = 22;
			// 
			// ultraLabel8
			// 
			appearance5.TextHAlignAsString = "Center";
			appearance5.TextVAlignAsString = "Middle";
			this.ultraLabel8.Appearance = appearance5;
			this.ultraLabel8.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel8.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel8.Location = new System.Drawing.Point(158, 241);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel8.TabIndex = 31;
			this.ultraLabel8.Text = "시간제한";
			// 
			// cmd_SelectFolder
			// 
			this.cmd_SelectFolder.Location = new System.Drawing.Point(266, 201);
			this.cmd_SelectFolder.Name = "cmd_SelectFolder";
			this.cmd_SelectFolder.Size = new System.Drawing.Size(34, 22);
			this.cmd_SelectFolder.TabIndex = 30;
			this.cmd_SelectFolder.Text = "...";
			this.cmd_SelectFolder.Click += new System.EventHandler(this.cmd_SelectFolder_Click);
			// 
			// txt_TimeLimit
			// 
			this.txt_TimeLimit.Location = new System.Drawing.Point(225, 241);
			this.txt_TimeLimit.MinValue = 30;
			this.txt_TimeLimit.Name = "txt_TimeLimit";
			this.txt_TimeLimit.PromptChar = ' ';
			this.txt_TimeLimit.Size = new System.Drawing.Size(75, 21);
			this.txt_TimeLimit.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.txt_TimeLimit.TabIndex = 27;
			this.txt_TimeLimit.Value = 30;
			// 
			// cmd_InsertAccount
			// 
			this.cmd_InsertAccount.Location = new System.Drawing.Point(215, 369);
			this.cmd_InsertAccount.Name = "cmd_InsertAccount";
			this.cmd_InsertAccount.Size = new System.Drawing.Size(85, 25);
			this.cmd_InsertAccount.TabIndex = 26;
			this.cmd_InsertAccount.Text = "저장";
			this.cmd_InsertAccount.Click += new System.EventHandler(this.cmd_InsertAccount_Click);
			// 
			// ultraLabel14
			// 
			appearance6.BackColor = System.Drawing.Color.Silver;
			this.ultraLabel14.Appearance = appearance6;
			this.ultraLabel14.Location = new System.Drawing.Point(6, 296);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Size = new System.Drawing.Size(294, 2);
			this.ultraLabel14.TabIndex = 22;
			// 
			// ultraLabel13
			// 
			appearance7.BackColor = System.Drawing.Color.Silver;
			this.ultraLabel13.Appearance = appearance7;
			this.ultraLabel13.Location = new System.Drawing.Point(8, 233);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(269, 2);
			this.ultraLabel13.TabIndex = 21;
			// 
			// ultraLabel12
			// 
			appearance8.BackColor = System.Drawing.Color.Silver;
			this.ultraLabel12.Appearance = appearance8;
			this.ultraLabel12.Location = new System.Drawing.Point(9, 168);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(294, 2);
			this.ultraLabel12.TabIndex = 20;
			// 
			// ultraLabel11
			// 
			appearance9.BackColor = System.Drawing.Color.Silver;
			this.ultraLabel11.Appearance = appearance9;
			this.ultraLabel11.Location = new System.Drawing.Point(8, 79);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(294, 2);
			this.ultraLabel11.TabIndex = 19;
			// 
			// chk_PassiveMode
			// 
			this.chk_PassiveMode.Location = new System.Drawing.Point(11, 272);
			this.chk_PassiveMode.Name = "chk_PassiveMode";
			this.chk_PassiveMode.Size = new System.Drawing.Size(105, 14);
			this.chk_PassiveMode.TabIndex = 18;
			this.chk_PassiveMode.Text = "Passive Mode";
			// 
			// chk_SavePass
			// 
			this.chk_SavePass.Location = new System.Drawing.Point(130, 148);
			this.chk_SavePass.Name = "chk_SavePass";
			this.chk_SavePass.Size = new System.Drawing.Size(105, 14);
			this.chk_SavePass.TabIndex = 17;
			this.chk_SavePass.Text = "비밀번호 저장";
			// 
			// chk_Anonymous
			// 
			this.chk_Anonymous.Location = new System.Drawing.Point(8, 148);
			this.chk_Anonymous.Name = "chk_Anonymous";
			this.chk_Anonymous.Size = new System.Drawing.Size(105, 14);
			this.chk_Anonymous.TabIndex = 16;
			this.chk_Anonymous.Text = "익명연결";
			this.chk_Anonymous.CheckedChanged += new System.EventHandler(this.chk_Anonymous_CheckedChanged);
			// 
			// txt_LocalPath
			// 
			appearance10.BackColor = System.Drawing.Color.White;
			this.txt_LocalPath.Appearance = appearance10;
			this.txt_LocalPath.BackColor = System.Drawing.Color.White;
			this.txt_LocalPath.Location = new System.Drawing.Point(105, 201);
			this.txt_LocalPath.Name = "txt_LocalPath";
			this.txt_LocalPath.Size = new System.Drawing.Size(159, 21);
			this.txt_LocalPath.TabIndex = 15;
			// 
			// txt_ServerPath
			// 
			this.txt_ServerPath.Location = new System.Drawing.Point(105, 176);
			this.txt_ServerPath.Name = "txt_ServerPath";
			this.txt_ServerPath.Size = new System.Drawing.Size(198, 21);
			this.txt_ServerPath.TabIndex = 14;
			// 
			// txt_UserPass
			// 
			this.txt_UserPass.Location = new System.Drawing.Point(74, 114);
			this.txt_UserPass.Name = "txt_UserPass";
			this.txt_UserPass.PasswordChar = '*';
			this.txt_UserPass.Size = new System.Drawing.Size(147, 21);
			this.txt_UserPass.TabIndex = 13;
			// 
			// txt_UserId
			// 
			this.txt_UserId.Location = new System.Drawing.Point(74, 88);
			this.txt_UserId.Name = "txt_UserId";
			this.txt_UserId.Size = new System.Drawing.Size(147, 21);
			this.txt_UserId.TabIndex = 12;
			this.txt_UserId.ValueChanged += new System.EventHandler(this.txt_UserId_ValueChanged);
			// 
			// txt_FtpIP
			// 
			this.txt_FtpIP.Location = new System.Drawing.Point(75, 53);
			this.txt_FtpIP.Name = "txt_FtpIP";
			this.txt_FtpIP.Size = new System.Drawing.Size(204, 21);
			this.txt_FtpIP.TabIndex = 11;
			// 
			// ultraLabel10
			// 
			appearance11.TextHAlignAsString = "Center";
			appearance11.TextVAlignAsString = "Middle";
			this.ultraLabel10.Appearance = appearance11;
			this.ultraLabel10.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel10.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel10.Location = new System.Drawing.Point(128, 268);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel10.TabIndex = 10;
			this.ultraLabel10.Text = "프로토콜";
			this.ultraLabel10.Visible = false;
			// 
			// ultraLabel9
			// 
			appearance12.TextHAlignAsString = "Center";
			appearance12.TextVAlignAsString = "Middle";
			this.ultraLabel9.Appearance = appearance12;
			this.ultraLabel9.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel9.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel9.Location = new System.Drawing.Point(9, 241);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(63, 22);
			this.ultraLabel9.TabIndex = 7;
			this.ultraLabel9.Text = "포트";
			// 
			// ultraLabel7
			// 
			appearance13.TextHAlignAsString = "Center";
			appearance13.TextVAlignAsString = "Middle";
			this.ultraLabel7.Appearance = appearance13;
			this.ultraLabel7.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel7.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel7.Location = new System.Drawing.Point(9, 201);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(93, 22);
			this.ultraLabel7.TabIndex = 6;
			this.ultraLabel7.Text = "다운로드경로";
			// 
			// ultraLabel6
			// 
			appearance14.TextHAlignAsString = "Center";
			appearance14.TextVAlignAsString = "Middle";
			this.ultraLabel6.Appearance = appearance14;
			this.ultraLabel6.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel6.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel6.Location = new System.Drawing.Point(9, 176);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(93, 22);
			this.ultraLabel6.TabIndex = 5;
			this.ultraLabel6.Text = "서버경로";
			// 
			// ultraLabel5
			// 
			appearance15.TextHAlignAsString = "Center";
			appearance15.TextVAlignAsString = "Middle";
			this.ultraLabel5.Appearance = appearance15;
			this.ultraLabel5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel5.Location = new System.Drawing.Point(8, 114);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel5.TabIndex = 4;
			this.ultraLabel5.Text = "비밀번호";
			// 
			// ultraLabel4
			// 
			appearance16.TextHAlignAsString = "Center";
			appearance16.TextVAlignAsString = "Middle";
			this.ultraLabel4.Appearance = appearance16;
			this.ultraLabel4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel4.Location = new System.Drawing.Point(8, 88);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel4.TabIndex = 3;
			this.ultraLabel4.Text = "아이디";
			// 
			// ultraLabel3
			// 
			appearance17.TextHAlignAsString = "Center";
			appearance17.TextVAlignAsString = "Middle";
			this.ultraLabel3.Appearance = appearance17;
			this.ultraLabel3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel3.Location = new System.Drawing.Point(8, 52);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel3.TabIndex = 2;
			this.ultraLabel3.Text = "주소";
			// 
			// txt_SiteName
			// 
			this.txt_SiteName.Location = new System.Drawing.Point(75, 27);
			this.txt_SiteName.Name = "txt_SiteName";
			this.txt_SiteName.Size = new System.Drawing.Size(204, 21);
			this.txt_SiteName.TabIndex = 1;
			// 
			// ultraLabel2
			// 
			appearance18.TextHAlignAsString = "Center";
			appearance18.TextVAlignAsString = "Middle";
			this.ultraLabel2.Appearance = appearance18;
			this.ultraLabel2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel2.Location = new System.Drawing.Point(8, 27);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(64, 22);
			this.ultraLabel2.TabIndex = 0;
			this.ultraLabel2.Text = "이름";
			// 
			// cmd_Connect
			// 
			this.cmd_Connect.Location = new System.Drawing.Point(441, 468);
			this.cmd_Connect.Name = "cmd_Connect";
			this.cmd_Connect.Size = new System.Drawing.Size(85, 25);
			this.cmd_Connect.TabIndex = 14;
			this.cmd_Connect.Text = "연결하기";
			this.cmd_Connect.Click += new System.EventHandler(this.cmd_Connect_Click);
			// 
			// chk_SiteManShow
			// 
			this.chk_SiteManShow.Location = new System.Drawing.Point(14, 473);
			this.chk_SiteManShow.Name = "chk_SiteManShow";
			this.chk_SiteManShow.Size = new System.Drawing.Size(377, 19);
			this.chk_SiteManShow.TabIndex = 15;
			this.chk_SiteManShow.Text = "프로그램 시작시 사이트맵을 보여 줍니다 ";
			this.chk_SiteManShow.CheckedChanged += new System.EventHandler(this.chk_SiteManShow_CheckedChanged);
			// 
			// frm_SiteManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(626, 508);
			this.Controls.Add(this.chk_SiteManShow);
			this.Controls.Add(this.cmd_Connect);
			this.Controls.Add(this.GroupBox_Account);
			this.Controls.Add(this.cmd_Close);
			this.Controls.Add(this.GroupBox_Site);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_SiteManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SiteManager_Form";
			this.Load += new System.EventHandler(this.frm_SiteManager_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Site)).EndInit();
			this.GroupBox_Site.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Tree_Site)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Account)).EndInit();
			this.GroupBox_Account.ResumeLayout(false);
			this.GroupBox_Account.PerformLayout();
			this.pan_Group.ResumeLayout(false);
			this.pan_Group.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txt_GroupName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_Port)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_TimeLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_LocalPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_ServerPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_UserPass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_UserId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_FtpIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_SiteName)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Holds the last saved account, with its password column holding the typed password even
		/// when Save Password is off.
		/// </summary>
		public DataRow SelectedSite
		{
			get
			{
				return m_selectedSiteRow;
			}
		}

		/// <summary>
		/// True once the user agreed in _ConnectionFtp to close the current connection.
		/// </summary>
		public bool OldConnectionClose
		{
			get
			{
				return m_isOldConnectionClose;
			}
		}

		public frm_SiteManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Order matters here: the sort comparer and path separator are set before any node is
		/// added or FullPath is read, and a fresh account row is created before anything writes
		/// into it. Port and time limit are reset to 21 and 30, the same defaults _InitDefaultValue
		/// uses. Any exception is swallowed, which leaves the dialog partly set up without a
		/// message.
		/// </summary>
		private void frm_SiteManager_Load(object sender, System.EventArgs e)
		{    
			try
			{
				//폼 텍스트설정
				this.Text = m_Resource.GetString("APP_TITLE");

				this.Tree_Site.Override.SortComparer = new UI_API.SiteMapTreeViewUserSort();
				this.Tree_Site.Override.Sort = SortType.Ascending;
				// FullPath joins node texts with this separator, and the account keys built in
				// _InsertGroup and _addNewSiteAccount depend on it.
				this.Tree_Site.PathSeparator = UI_API.FtpSiteManager.PATH_SEPARATOR;
				this.Tree_Site.HideSelection = false;
				m_selectedSiteRow = m_siteManager.GetNewAccountRow();

				pan_Group.Visible = false;
				txt_Port.Value = 21;
				this.txt_TimeLimit.Value = 30;
				// Pressing Esc now acts like the close button.
				this.CancelButton = this.cmd_Close;
				// The stored groups and sites must be loaded before SiteTable is read below.
				m_siteManager.LoadGroupInfo();
				// With an empty table no nodes are built and no site is preselected.
				if(m_siteManager.SiteTable.Rows.Count > 0)
				{
					_ShowSiteInfo();
					_SetLastConnectSite();
				}
				if(this.Tree_Site.Nodes.Count == 0)
				{
					pan_Group.Visible = false;
				}
				USER_API.EnvironmentConfig v = USER_API.EnvironmentConfig.Instance;
				// Assigning Checked raises chk_SiteManShow_CheckedChanged when the value changes,
				// which writes that value back to the config.
				chk_SiteManShow.Checked = v.FirstShowSiteMap;
			}
			catch
			{
			}
		}
		
		
		
		/// <summary>
		/// 마지막으로 연결한 사이트를 선택한다.
		/// </summary>
		private void _SetLastConnectSite()
		{
			USER_API.EnvironmentConfig env = USER_API.EnvironmentConfig.Instance;
			string lastKey = env.LastSite;
			if(lastKey != "")
			{
				// The stored last site is looked up as a node key. Its root is fully expanded so
				// the node is visible, and selecting it raises AfterSelect, which loads its
				// account.
				UltraTreeNode node = this.Tree_Site.GetNodeByKey(lastKey);
				if(node != null)
				{
					node.RootNode.ExpandAll();
					node.Selected = true;	
				}
				else
				{
					// A last site that no longer exists in the tree leaves nothing selected.
					this.Tree_Site.SelectedNodes.Clear();
				}
			}
			else
			{
				if(this.Tree_Site.Nodes.Count > 0)
				{
					// Without a saved last site, the first root node is selected, whether it is a
					// group or a site.
					this.Tree_Site.Nodes[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// 테이블의 내용을 트리에 로드 
		/// </summary>
		private void _ShowSiteInfo()
		{
			DataTable dt = m_siteManager.SiteTable;
			foreach(DataRow row in dt.Rows)
			{
				UltraTreeNode followParent = null;
				string fullPathName = row[UI_API.SITEHEADER.SITE_PATH.ToString()].ToString();
				string siteName = row[UI_API.SITEHEADER.SITE_NAME.ToString()].ToString();
				if(fullPathName != "")
				{
					// A path "A/B" with site name "S" calls _CheckNode(null, "A") and then
					// _CheckNode(A, "B"), reusing or creating each group, and then adds S under B.
					// A row with a path but no name only creates its groups.
					string[] nodeArray = fullPathName.Split('/');
					for(int i=0;i<nodeArray.Length;i++)
					{
						UltraTreeNode treeNode = _CheckNode(followParent, nodeArray[i]);
						// Each node on the path is marked as a group, including a node reused from
						// an earlier row.
						treeNode.Override.NodeAppearance.Image = 0;
						treeNode.Tag = UI_API.NODETYPE.GROUP_NODE;
						followParent = treeNode;
					}		
					if(siteName != "")
					{
						UltraTreeNode subNode = followParent.Nodes.Add(siteName);
						subNode.Override.NodeAppearance.Image = 1;
						subNode.Tag = UI_API.NODETYPE.SITE_NODE;
					}
				}
				else
				{
					// A row with an empty path is a site at the root.
					UltraTreeNode tNode = this.Tree_Site.Nodes.Add(siteName);
					tNode.Override.NodeAppearance.Image = 1;
					tNode.Tag = UI_API.NODETYPE.SITE_NODE;
				}
			}					
		}
		
		/// <summary>
		/// 해당노드가 강있는지 확인후 없는면 생성
		/// </summary>
		/// <param 이전노드텍값 ="treeNode"></param>
		/// <param 노드값 ="pathName"></param>
		/// <returns></returns>
		private UltraTreeNode _CheckNode(UltraTreeNode treeNode, string pathName)
		{
			// At the top level a group is found by node key; under a parent, only that parent's
			// direct children are compared by text. A node that is not found is added and
			// returned.
			if(treeNode == null)
			{
				UltraTreeNode topNode = this.Tree_Site.GetNodeByKey(pathName);
				if(topNode != null)
				{
					return topNode;
				}
				else
				{
					return this.Tree_Site.Nodes.Add(pathName);
				}
			}
			else
			{
				foreach(UltraTreeNode childNode in treeNode.Nodes)
				{
					if(childNode.Text == pathName)
					{
						return childNode;
					}
				}
				return treeNode.Nodes.Add(pathName);
			}
		}
		
		/// <summary>
		///  그룹생성
		/// </summary>
		/// <param name="posNode"></param>
		private void _InsertGroup(UltraTreeNode posNode , string groupName)
		{
			try
			{
				// The manager receives the full path: with a parent path "A" and the name "B" it
				// gets A, the separator, then B; at the root it gets just "B".
				string fullPath = (posNode == null)?groupName:posNode.FullPath +UI_API.FtpSiteManager.PATH_SEPARATOR + groupName;
				// The tree changes only after the manager accepts the group; on failure its
				// ErrorMsg is shown and the tree stays as it was.
				if(m_siteManager.InsertGroup(fullPath) == false)
				{
					throw new Exception(m_siteManager.ErrorMsg);
				}
				
				UltraTreeNode groupNode = null;
				if(posNode == null)
				{
					groupNode = this.Tree_Site.Nodes.Add(groupName);
				}
				else
				{
					groupNode = posNode.Nodes.Add(groupName);
				}
				groupNode.Override.NodeAppearance.Image = 0;
				groupNode.Tag = UI_API.NODETYPE.GROUP_NODE;
				// Expanding the parent makes the new node visible before it is selected.
				if(groupNode.Parent != null)
				{
					groupNode.Parent.ExpandAll();
				}
				//그룹을 선택된 상태로 만든다.
				groupNode.Selected = true;
				
				//노드의 재정렬을 위해 한번 순서를 변경했다가 다시 순차 순으로 만든다.
				this.Tree_Site.Override.Sort = SortType.Descending;
				this.Tree_Site.Override.Sort = SortType.Ascending;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Clears each account text field, resets the port to 21 and the time limit to 30, and
		/// unchecks the three account check boxes; used when no stored account is shown.
		/// </summary>
		private void _InitDefaultValue()
		{
			this.txt_SiteName.Text ="";
			this.txt_FtpIP.Text = "";
			this.txt_LocalPath.Text = "";
			this.txt_ServerPath.Text ="";
			this.txt_Port.Value = 21;
			this.txt_TimeLimit.Value = 30;
			this.txt_UserId.Text = "";
			this.txt_UserPass.Text = "";
			this.chk_Anonymous.Checked = false;
			this.chk_PassiveMode.Checked = false;
			this.chk_SavePass.Checked = false;
		}
		
		
		/// <summary>
		/// 사이트 생성
		/// </summary>
		/// <param name="posNode"></param>
		private void _InsertSite(UltraTreeNode posNode, string siteName)
		{
			try
			{
				// The parent path is passed separately from the site name; "" stands for the root.
				string fullPath = (posNode == null)?"":posNode.FullPath;
				if(m_siteManager.InsertSite(fullPath, siteName) == false)
				{
					throw new Exception(m_siteManager.ErrorMsg);
				}
				
				UltraTreeNode siteNode = null;
				if(posNode == null)
				{
					siteNode = this.Tree_Site.Nodes.Add(siteName);
				}
				else
				{
					siteNode = posNode.Nodes.Add(siteName);
				}
				siteNode.Override.NodeAppearance.Image = 1;
				siteNode.Tag = UI_API.NODETYPE.SITE_NODE;
				if(siteNode.Parent != null)
				{
					siteNode.Parent.ExpandAll();
				}
				//사이트를 선택된 상태로 만든다.
				siteNode.Selected = true;
				
				// Shows the new site's account, so it does not inherit the values shown for the
				// previously selected site: a new site has none, so the fields are cleared and
				// only the name is prefilled.
				this._LoadAccountInfo(siteNode.FullPath, siteName);
				
				//노드의 재정렬을 위해 한번 순서를 변경했다가 다시 순차 순으로 만든다.
				this.Tree_Site.Override.Sort = SortType.Descending;
				this.Tree_Site.Override.Sort = SortType.Ascending;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// 사이트삭제
		/// </summary>
		/// <param name="deleteNode"></param>
		private void _DeleteSite(UltraTreeNode deleteNode)
		{
			try
			{
				bool result = false;
				// A group is deleted together with its content by its own text, and a site is
				// deleted by its full path.
				if((UI_API.NODETYPE)deleteNode.Tag == UI_API.NODETYPE.GROUP_NODE)
				{
					result = m_siteManager.DeleteGroupContainChild(deleteNode.Text);
				}
				else
				{
					result = m_siteManager.DeleteSite(deleteNode.FullPath);
				}
				if(result == false)
				{
					throw new Exception(m_siteManager.ErrorMsg);
				}
				// The node leaves the tree only after the manager has deleted the entry; removing
				// a group node takes its child nodes with it.
				deleteNode.Remove();
				
				//노드의 재정렬을 위해 한번 순서를 변경했다가 다시 순차 순으로 만든다.
				this.Tree_Site.Override.Sort = SortType.Descending;
				this.Tree_Site.Override.Sort = SortType.Ascending;
				// The fields are cleared because they may still show the deleted site.
				this._InitDefaultValue();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		#region EventFunction===============================================================
		/// <summary>
		/// 그룹추가 버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_NewGroup_Click(object sender, System.EventArgs e)
		{       
			try
			{
				frm_NewSiteName frm = new frm_NewSiteName();
				UltraTreeNode insertNode = null;
				if(frm.ShowDialog() == DialogResult.OK)
				{
					// The new name is refused if any node already uses it as its key, so groups
					// and sites share one set of names.
					if(this.Tree_Site.GetNodeByKey(frm.NewName) != null)
					{
						throw new Exception(m_Resource.GetString("MSG_EXISTS_SITE"));
					}
					// Unless the dialog asked for the root, the group goes under the selected
					// group or under the parent of a selected site. A selected site at the root
					// has no parent, so the group then goes to the root, as it does when nothing
					// is selected.
					if(frm.IsRootPosition == false)
					{
						if(this.Tree_Site.SelectedNodes.Count == 0)
						{
							insertNode = null;
						}
						else
						{
							insertNode = this.Tree_Site.SelectedNodes[0];
							if((UI_API.NODETYPE)insertNode.Tag == UI_API.NODETYPE.SITE_NODE)
							{
								insertNode = insertNode.Parent;
							}
						}
					}
					this._InsertGroup(insertNode, frm.NewName);
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// 사이트추가버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_NewSite_Click(object sender, System.EventArgs e)
		{
			try
			{
				frm_NewSiteName frm = new frm_NewSiteName();
				UltraTreeNode insertNode = null;
				if(frm.ShowDialog() == DialogResult.OK)
				{
					// Same duplicate check and placement as a new group: under the selected group,
					// beside a selected site, or at the root.
					if(this.Tree_Site.GetNodeByKey(frm.NewName) != null)
					{
						throw new Exception(m_Resource.GetString("MSG_EXISTS_SITE"));
					}
					if(frm.IsRootPosition == false)
					{
						if(this.Tree_Site.SelectedNodes.Count == 0)
						{
							insertNode = null;
						}
						else
						{
							insertNode = this.Tree_Site.SelectedNodes[0];
							if((UI_API.NODETYPE)insertNode.Tag == UI_API.NODETYPE.SITE_NODE)
							{
								insertNode = insertNode.Parent;
							}
						}
					}
					this._InsertSite(insertNode, frm.NewName);
				}
					
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 삭제버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.Tree_Site.SelectedNodes.Count == 0)
				{
					return;
				}
				if(System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_CONFIRM_DELETE_SITE"),m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
				{
					return;
				}
				// Only the first selected node is deleted.
				this._DeleteSite(this.Tree_Site.SelectedNodes[0]);
				if(this.Tree_Site.Nodes.Count == 0)
				{
					pan_Group.Visible = false;
				}
				// When the deletion left nothing selected, the fields and the group panel are
				// cleared so nothing refers to the removed node.
				if(this.Tree_Site.SelectedNodes.Count == 0)
				{
					this._InitDefaultValue();
					pan_Group.Visible = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 계정추가 버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_InsertAccount_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With a group selected, the save button renames that group from txt_GroupName
				// instead of saving an account.
				if(this.Tree_Site.SelectedNodes.Count > 0 && (UI_API.NODETYPE)this.Tree_Site.SelectedNodes[0].Tag == UI_API.NODETYPE.GROUP_NODE)
				{
					if(txt_GroupName.Text == "")
					{
						throw new Exception("그룹명을 입력해 주세요");
					}
					this._UpdateGroupName(this.Tree_Site.SelectedNodes[0], txt_GroupName.Text);
					return;
				}
				// An empty site name saves nothing and shows no message.
				if(this.txt_SiteName.Text == "")
				{
					return;
				}
				// A download folder, when given, must already exist before anything is saved.
				if(txt_LocalPath.Text != "" && System.IO.Directory.Exists(this.txt_LocalPath.Text) == false)
				{
					System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_NOT_DOWNLOAD_FOLDER"),m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				this._addNewSiteAccount();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		private void _addNewSiteAccount()
		{
			try
			{
				bool updateFlag = false;
				bool selectedNodeFlag = false;
				if(this.Tree_Site.SelectedNodes.Count > 0)
				{
					selectedNodeFlag = true;
				}
				if(selectedNodeFlag)
				{
					// Only _ConnectionFtp reaches this with an empty name, because the save button
					// returns first; the node's own text is put back, so the key does not change.
					if(this.txt_SiteName.Text == "")
					{
						this.txt_SiteName.Text = this.Tree_Site.SelectedNodes[0].Text;				
					}
					string accountKey = this.Tree_Site.SelectedNodes[0].FullPath;
					string newAccountKey = string.Empty;
					// The key is the selected node's path with its last part replaced by the typed
					// name: "Work/Old" with the name "New" gives "Work/New", and a root site "Old"
					// gives just "New". A different key means a rename.
					string[] pathArray = accountKey.Split('/');
					for(int i=0;i<pathArray.Length-1;i++)
					{
						newAccountKey +=pathArray[i]+"/";
					}
					newAccountKey += this.txt_SiteName.Text;
					if(accountKey != newAccountKey)
					{
						updateFlag = true;
						// A rename to a name that already exists as a node key is refused, and
						// nothing is saved.
						if(this.Tree_Site.GetNodeByKey(this.txt_SiteName.Text) != null)
						{
							throw new Exception(m_Resource.GetString("MSG_EXISTS_SITE"));
						}
					}
					// The old key tells the manager which entry to replace, while the row carries
					// the new key; the node itself is renamed only after this save succeeds.
					_InsertAccount(accountKey, newAccountKey);
					if(updateFlag)
					{
						_UpdateSiteName(this.Tree_Site.SelectedNodes[0], this.txt_SiteName.Text);
					}					
				}
				else
				{
					// With nothing selected, the typed name is used as a root-level site key. The
					// account is saved from the typed fields first, because the new site node
					// loads its account into the fields; the node is created only if no node with
					// that key exists yet.
					_InsertAccount(this.txt_SiteName.Text,this.txt_SiteName.Text);
					if(this.Tree_Site.GetNodeByKey(this.txt_SiteName.Text) == null)
					{
						this._InsertSite(null,this.txt_SiteName.Text);
					}
				}
			}
			catch(Exception)
			{
				// The caller shows the error, and a failed save stops what would follow it.
				throw;
			}
		}
		private void _UpdateSiteName(UltraTreeNode siteNode, string newSiteName)
		{
			// The manager renames by the node's short text, not its full path, and the node text
			// changes only if the manager agrees.
			bool result = m_siteManager.ChangeSiteName(siteNode.Text, newSiteName);
			if(result)
			{
				siteNode.Text = newSiteName;
			}
		}


		private void _InsertAccount(string accountKey, string newAccountKey)
		{
			try
			{
				// A fresh row from the manager supplies the column layout, and every column is
				// filled from the edit fields.
				DataRow row = m_siteManager.GetNewAccountRow();
				string userId = this.txt_UserId.Text.Trim();
				string userPass = this.txt_UserPass.Text.Trim();
				
				row[UI_API.SITEACCOUNT.SITE_KEY.ToString()] = newAccountKey;
				row[UI_API.SITEACCOUNT.SITE_NAME.ToString()] = this.txt_SiteName.Text;
				row[UI_API.SITEACCOUNT.SITE_IP.ToString()] = this.txt_FtpIP.Text;
				row[UI_API.SITEACCOUNT.USER_ID.ToString()] = userId;
				if(this.chk_SavePass.Checked)
				{
					FtpCryptAPI.CryptAPI cryptApi = new FtpCryptAPI.CryptAPI();
					// The password is encrypted with the user id as one of the inputs, so Decrypt
					// in _LoadAccountInfo must be given the same id and the same numeric arguments
					// to read it back.
					string encPass = cryptApi.Encrypt(userPass, userId, 2, 256);
					// Encrypt reports failure by returning CRYPT_ERROR rather than by throwing.
					if(FtpCryptAPI.CryptAPI.CRYPT_ERROR == encPass)
					{
						throw new Exception(cryptApi.ErrorMsg);
					}					
					row[UI_API.SITEACCOUNT.USER_PASS.ToString()] = encPass;
				}
				else
				{
					// Without Save Password, an empty password is stored.
					row[UI_API.SITEACCOUNT.USER_PASS.ToString()] = "";
				}
				row[UI_API.SITEACCOUNT.ANONYMOUS_CONNECT.ToString()] = this.chk_Anonymous.Checked;
				row[UI_API.SITEACCOUNT.SAVE_PASS.ToString()] = this.chk_SavePass.Checked;
				row[UI_API.SITEACCOUNT.REMOTE_PATH.ToString()] = this.txt_ServerPath.Text;
				row[UI_API.SITEACCOUNT.LOCAL_PATH.ToString()] = this.txt_LocalPath.Text;
				row[UI_API.SITEACCOUNT.PORT_NUM.ToString()] = this.txt_Port.Value.ToString();
				row[UI_API.SITEACCOUNT.LIMIT_TIME.ToString()] = this.txt_TimeLimit.Value.ToString();
				row[UI_API.SITEACCOUNT.PASSIVE_MODE.ToString()] = this.chk_PassiveMode.Checked;
				// m_selectedSiteRow receives a copy of every value, and then its password column
				// is overwritten with the plain typed text. The stored row keeps only the
				// encrypted form or an empty string.
				this.m_selectedSiteRow.ItemArray = row.ItemArray;
				this.m_selectedSiteRow[UI_API.SITEACCOUNT.USER_PASS.ToString()] = userPass;
				m_siteManager.InsertNewAccount(accountKey, row);
			}
			catch(Exception)
			{
				// The caller shows the error, and a failed save stops what would follow it.
				throw;
			}
		}

		/// <summary>
		/// 트리의 노드가 선택되었을경우
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Tree_Site_AfterSelect(object sender, SelectEventArgs e)
		{
			// Site nodes hide the group panel, load their account and enable connecting. Group
			// nodes disable connecting and show the panel, which lies over the account fields,
			// with the group name filled in.
			if(this.Tree_Site.SelectedNodes.Count == 0)
			{
				return;
			}
			if((UI_API.NODETYPE)this.Tree_Site.SelectedNodes[0].Tag == UI_API.NODETYPE.SITE_NODE)
			{
				pan_Group.Visible = false;
				_LoadAccountInfo(this.Tree_Site.SelectedNodes[0].FullPath, this.Tree_Site.SelectedNodes[0].Text);
				this.cmd_Connect.Enabled = true;
				this.cmd_InsertAccount.Enabled = true;
			}
			else
			{
				this.cmd_Connect.Enabled = false;
				pan_Group.Visible = true;
				this.txt_GroupName.Text = this.Tree_Site.SelectedNodes[0].Text;
			}
		}
		
		/// <summary>
		/// 계정 정보 로드
		/// </summary>
		/// <param name="accountKey"></param>
		/// <param name="siteName"></param>
		private void _LoadAccountInfo(string accountKey , string siteName)
		{
			try
			{
				// Accounts are looked up by full node path, the same key that _addNewSiteAccount
				// saves under.
				DataRow row = m_siteManager.FindAccount(accountKey);

				if(row != null)
				{
					string id = row[UI_API.SITEACCOUNT.USER_ID.ToString()].ToString();
					string pass = row[UI_API.SITEACCOUNT.USER_PASS.ToString()].ToString();

					this.txt_SiteName.Text = row[UI_API.SITEACCOUNT.SITE_NAME.ToString()].ToString();
					this.txt_FtpIP.Text = row[UI_API.SITEACCOUNT.SITE_IP.ToString()].ToString();
					// The id is set before the anonymous box, because checking that box rewrites
					// the id to "anonymous", and any other id set afterwards would uncheck it.
					this.txt_UserId.Text = id;
					this.txt_LocalPath.Text = row[UI_API.SITEACCOUNT.LOCAL_PATH.ToString()].ToString();
					this.txt_ServerPath.Text = row[UI_API.SITEACCOUNT.REMOTE_PATH.ToString()].ToString();
					// bool.Parse accepts only true or false text, in any case. Other stored text
					// throws; the message is shown and the remaining fields keep their previous
					// values.
					this.chk_Anonymous.Checked = bool.Parse(row[UI_API.SITEACCOUNT.ANONYMOUS_CONNECT.ToString()].ToString());
					this.chk_SavePass.Checked = bool.Parse(row[UI_API.SITEACCOUNT.SAVE_PASS.ToString()].ToString());
					this.chk_PassiveMode.Checked = bool.Parse(row[UI_API.SITEACCOUNT.PASSIVE_MODE.ToString()].ToString());
					
					if(this.chk_SavePass.Checked)
					{
						FtpCryptAPI.CryptAPI cryptApi = new FtpCryptAPI.CryptAPI();
						string plainPass = cryptApi.Decrypt(pass, id, 2, 256);
						if(FtpCryptAPI.CryptAPI.CRYPT_ERROR == plainPass)
						{
							throw new Exception(cryptApi.ErrorMsg);
						}
						this.txt_UserPass.Text = plainPass;
						// Only the password column of m_selectedSiteRow is updated here;
						// _InsertAccount fills the rest when the site is saved or connected.
						m_selectedSiteRow[UI_API.SITEACCOUNT.USER_PASS.ToString()] = plainPass;
					}
					else
					{
						this.txt_UserPass.Text = "";
					}
					// Port and time limit are stored as strings and assigned directly to the numeric editors.
					this.txt_Port.Value = row[UI_API.SITEACCOUNT.PORT_NUM.ToString()].ToString();
					this.txt_TimeLimit.Value = row[UI_API.SITEACCOUNT.LIMIT_TIME.ToString()].ToString();
				}
				else
				{
					// A site without a stored account shows the empty defaults with only its name
					// filled in, as a newly added site does.
					this._InitDefaultValue();
					this.txt_SiteName.Text = siteName;
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 닫기 버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
	
		private void cmd_Close_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it.
			base.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// 폴더 선택 버튼
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_SelectFolder_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderBrowserDialog dialog = new FolderBrowserDialog();
				dialog.Description = m_Resource.GetString("UI_SELECT_FOLDER");
				dialog.ShowNewFolderButton = false;
				if(dialog.ShowDialog() == DialogResult.OK)
				{
					txt_LocalPath.Text = dialog.SelectedPath;
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 연결버튼 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmd_Connect_Click(object sender, System.EventArgs e)
		{
			try
			{				
				// This is the same download-folder check as the save button's, done before
				// connecting saves the fields.
				if(this.txt_LocalPath.Text != "" && System.IO.Directory.Exists(this.txt_LocalPath.Text) == false)
				{
					System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_NOT_DOWNLOAD_FOLDER"),m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				this._ConnectionFtp();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// 트리 더블 클릭 이벤트 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Tree_Site_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Point p = new Point();
				p.X = e.X;
				p.Y = e.Y;
				// The node under the pointer decides whether a connection is tried, but
				// _ConnectionFtp reads the edit fields, not that node.
				UltraTreeNode node = this.Tree_Site.GetNodeFromPoint(p);
				if(node == null)
				{
					throw new Exception(m_Resource.GetString("MSG_NOSELECT_SITE"));
				}
				if((UI_API.NODETYPE)node.Tag ==UI_API.NODETYPE.GROUP_NODE)
				{
					throw new Exception(m_Resource.GetString("MSG_NOSELECT_SITE"));
				}
				this._ConnectionFtp();
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// 연결
		/// </summary>
		private void _ConnectionFtp()
		{
			try
			{				
				// An empty address stops the connection before anything is saved.
				if(this.txt_FtpIP.Text == "")
				{
					throw new Exception(m_Resource.GetString("MSG_INPUT_ADDRESS"));
				}
				FTP_API.FTPSessionManager ftpSessionEnv = FTP_API.FTPSessionManager.Instance;
				// If a session is already connected, Yes records that the caller should close it.
				// No closes this dialog with Cancel without saving.
				if(ftpSessionEnv.MainFtpSession.Connected)
				{
					DialogResult ret = System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_RECONNECT_CONFIRM"),m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
					if(ret == DialogResult.Yes)
					{
						m_isOldConnectionClose = true;
					}
					else
					{
						base.DialogResult = DialogResult.Cancel;
						return;
					}
				}
				// The current fields are saved first, which also fills m_selectedSiteRow. OK is
				// set afterwards so the caller reads up-to-date values; a save that fails throws,
				// and the dialog stays open.
				this._addNewSiteAccount();
				base.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	
		
		/// <summary>
		/// 설정값 저장
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chk_SiteManShow_CheckedChanged(object sender, System.EventArgs e)
		{
			// The setting goes into the shared config instance at once, even if the dialog is
			// later cancelled.
			USER_API.EnvironmentConfig conf = USER_API.EnvironmentConfig.Instance;
			conf.FirstShowSiteMap = chk_SiteManShow.Checked;
		}

		/// <summary>
		/// 유저아이디 변경 이벤트
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_UserId_ValueChanged(object sender, System.EventArgs e)
		{
			// Typing any id other than exactly "anonymous" unchecks the anonymous box; the
			// comparison is case-sensitive.
			if(this.txt_UserId.Text != "anonymous")
			{
				this.chk_Anonymous.Checked = false;
			}
		}
		
		/// <summary>
		/// 익명 체크시에 유저아이디를 anonymous로 변경한다.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chk_Anonymous_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking the box leaves the id as it is.
			if(this.chk_Anonymous.Checked)
			{
				this.txt_UserId.Text = "anonymous";
			}
		}
		#endregion

		#region Tree_EditorEvent================================================
		/// <summary>
		/// Wired to the tree's label-edit events; these two handlers do nothing.
		/// </summary>
		private void Tree_Site_BeforeLabelEdit(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
		}

		private void Tree_Site_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
		}

		private void Tree_Site_ValidateLabelEdit(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e)
		{
			try
			{
				string newName = e.LabelEditText;
				// An empty name still reaches the key check below, but e.Cancel stays set, so
				// nothing is renamed.
				if(newName == "")
				{
					e.Cancel = true;
				}
				// Names are checked against node keys. An empty or duplicate name cancels the edit.
				if(this.Tree_Site.GetNodeByKey(newName) != null)
				{
					e.Cancel = true;
					System.Windows.Forms.MessageBox.Show(m_Resource.GetString("MSG_EXISTS_SITE"),m_Resource.GetString("APP_TITLE"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}
				if(e.Cancel)
					return;
				// Groups and sites are both renamed in the manager by their old text, and a
				// successful site rename also updates the name field. Any exception in this
				// handler is swallowed without a message.
				if((UI_API.NODETYPE)e.Node.Tag == UI_API.NODETYPE.GROUP_NODE)
				{
					m_siteManager.ChangeGroupName(e.OriginalText,e.LabelEditText);
				}
				else//사이트 이름 변경
				{
					if(m_siteManager.ChangeSiteName(e.OriginalText, e.LabelEditText))
					{
						this.txt_SiteName.Text = e.LabelEditText;
					}
				}
			}
			catch{}		
		}
		
		/// <summary>
		/// Used by the save button when a group is selected. Nothing happens when the name is
		/// unchanged, and the node text follows only a rename that the manager accepted.
		/// </summary>
		private void _UpdateGroupName(UltraTreeNode sender, string newName)
		{
			if(sender.Text == newName)
			{
				return;
			}			
			if(m_siteManager.ChangeGroupName(sender.Text, newName))
			{
				sender.Text = newName;
			}			
		}
		#endregion
	}	
}
