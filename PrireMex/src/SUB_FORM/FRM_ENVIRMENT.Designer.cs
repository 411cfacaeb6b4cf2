namespace SUB_FORM
{
    partial class frm_Envirment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Envirment));
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.cbo_ThumbnailPeriod = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chk_writeLog = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.GroupBox_Layout = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.opt_uilayout = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.chk_SiteMapShow = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chk_ShowHiddenFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chk_deleteType = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chk_SingleMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cbo_ExistsFileWork = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.cbo_ReTryTransfer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.cbo_ReTryConnection = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.cbo_SessionCount = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.cbo_KeepTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chk_UseKeepConnection = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txt_AnonymousPass = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.GroupBox_TransferSet = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.cmd_Remove = new Infragistics.Win.Misc.UltraButton();
            this.cmd_Add = new Infragistics.Win.Misc.UltraButton();
            this.listBox_Ascii = new System.Windows.Forms.ListBox();
            this.opt_TransferMode = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.Tab_Envirment = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmd_Cancel = new Infragistics.Win.Misc.UltraButton();
            this.cmd_OK = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ThumbnailPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_Layout)).BeginInit();
            this.GroupBox_Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opt_uilayout)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ExistsFileWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ReTryTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ReTryConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_SessionCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_KeepTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_AnonymousPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_TransferSet)).BeginInit();
            this.GroupBox_TransferSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opt_TransferMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Envirment)).BeginInit();
            this.Tab_Envirment.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel7);
            this.ultraTabPageControl1.Controls.Add(this.cbo_ThumbnailPeriod);
            this.ultraTabPageControl1.Controls.Add(this.chk_writeLog);
            this.ultraTabPageControl1.Controls.Add(this.GroupBox_Layout);
            this.ultraTabPageControl1.Controls.Add(this.chk_SiteMapShow);
            this.ultraTabPageControl1.Controls.Add(this.chk_ShowHiddenFile);
            this.ultraTabPageControl1.Controls.Add(this.chk_deleteType);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(489, 401);
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Location = new System.Drawing.Point(21, 132);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(128, 16);
            this.ultraLabel7.TabIndex = 6;
            this.ultraLabel7.Text = "썸네일 파일 저장 기간";
            // 
            // cbo_ThumbnailPeriod
            // 
            this.cbo_ThumbnailPeriod.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem24.DataValue = "ValueListItem0";
            valueListItem24.DisplayText = "7일";
            valueListItem25.DataValue = "ValueListItem1";
            valueListItem25.DisplayText = "14일";
            valueListItem26.DataValue = "ValueListItem2";
            valueListItem26.DisplayText = "21일";
            this.cbo_ThumbnailPeriod.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem24,
            valueListItem25,
            valueListItem26});
            this.cbo_ThumbnailPeriod.Location = new System.Drawing.Point(157, 128);
            this.cbo_ThumbnailPeriod.Name = "cbo_ThumbnailPeriod";
            this.cbo_ThumbnailPeriod.Size = new System.Drawing.Size(101, 21);
            this.cbo_ThumbnailPeriod.TabIndex = 5;
            // 
            // chk_writeLog
            // 
            this.chk_writeLog.Location = new System.Drawing.Point(21, 97);
            this.chk_writeLog.Name = "chk_writeLog";
            this.chk_writeLog.Size = new System.Drawing.Size(435, 20);
            this.chk_writeLog.TabIndex = 4;
            this.chk_writeLog.Text = "로그 파일을 기록 합니다";
            this.chk_writeLog.Visible = false;
            // 
            // GroupBox_Layout
            // 
            this.GroupBox_Layout.Controls.Add(this.ultraLabel4);
            this.GroupBox_Layout.Controls.Add(this.ultraLabel16);
            this.GroupBox_Layout.Controls.Add(this.ultraLabel3);
            this.GroupBox_Layout.Controls.Add(this.ultraLabel5);
            this.GroupBox_Layout.Controls.Add(this.ultraLabel1);
            this.GroupBox_Layout.Controls.Add(this.ultraLabel15);
            this.GroupBox_Layout.Controls.Add(this.opt_uilayout);
            this.GroupBox_Layout.Controls.Add(this.ultraPictureBox1);
            this.GroupBox_Layout.Location = new System.Drawing.Point(21, 155);
            this.GroupBox_Layout.Name = "GroupBox_Layout";
            this.GroupBox_Layout.Size = new System.Drawing.Size(449, 225);
            this.GroupBox_Layout.TabIndex = 3;
            this.GroupBox_Layout.Text = "화면 구성";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(317, 55);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel4.TabIndex = 13;
            this.ultraLabel4.Text = "서버";
            // 
            // ultraLabel16
            // 
            this.ultraLabel16.AutoSize = true;
            this.ultraLabel16.Location = new System.Drawing.Point(317, 105);
            this.ultraLabel16.Name = "ultraLabel16";
            this.ultraLabel16.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel16.TabIndex = 12;
            this.ultraLabel16.Text = "로컬";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(302, 148);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(54, 16);
            this.ultraLabel3.TabIndex = 11;
            this.ultraLabel3.Text = "진행상황";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(91, 148);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(54, 16);
            this.ultraLabel5.TabIndex = 10;
            this.ultraLabel5.Text = "진행상황";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(149, 81);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel1.TabIndex = 9;
            this.ultraLabel1.Text = "서버";
            // 
            // ultraLabel15
            // 
            this.ultraLabel15.AutoSize = true;
            this.ultraLabel15.Location = new System.Drawing.Point(55, 81);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel15.TabIndex = 8;
            this.ultraLabel15.Text = "로컬";
            // 
            // opt_uilayout
            // 
            this.opt_uilayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "수직 구성";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "수평 구성";
            this.opt_uilayout.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.opt_uilayout.ItemSpacingHorizontal = 150;
            this.opt_uilayout.ItemSpacingVertical = 3;
            this.opt_uilayout.Location = new System.Drawing.Point(71, 194);
            this.opt_uilayout.Name = "opt_uilayout";
            this.opt_uilayout.Size = new System.Drawing.Size(327, 21);
            this.opt_uilayout.TabIndex = 7;
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
            this.ultraPictureBox1.Location = new System.Drawing.Point(20, 19);
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.Size = new System.Drawing.Size(411, 167);
            this.ultraPictureBox1.TabIndex = 0;
            // 
            // chk_SiteMapShow
            // 
            this.chk_SiteMapShow.Location = new System.Drawing.Point(21, 71);
            this.chk_SiteMapShow.Name = "chk_SiteMapShow";
            this.chk_SiteMapShow.Size = new System.Drawing.Size(435, 20);
            this.chk_SiteMapShow.TabIndex = 2;
            this.chk_SiteMapShow.Text = "처음 실행시 사이트맵을 보여 줍니다";
            this.chk_SiteMapShow.CheckedChanged += new System.EventHandler(this.chk_SiteMapShow_CheckedChanged);
            // 
            // chk_ShowHiddenFile
            // 
            this.chk_ShowHiddenFile.Location = new System.Drawing.Point(21, 45);
            this.chk_ShowHiddenFile.Name = "chk_ShowHiddenFile";
            this.chk_ShowHiddenFile.Size = new System.Drawing.Size(435, 20);
            this.chk_ShowHiddenFile.TabIndex = 1;
            this.chk_ShowHiddenFile.Text = "숨겨진 파일(폴더)을 보여 줍니다";
            // 
            // chk_deleteType
            // 
            this.chk_deleteType.Location = new System.Drawing.Point(21, 19);
            this.chk_deleteType.Name = "chk_deleteType";
            this.chk_deleteType.Size = new System.Drawing.Size(435, 20);
            this.chk_deleteType.TabIndex = 0;
            this.chk_deleteType.Text = "내컴퓨터에 있는 파일(폴더) 삭제시 휴지통으로 보냅니다";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.chk_SingleMode);
            this.ultraTabPageControl2.Controls.Add(this.cbo_ExistsFileWork);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel14);
            this.ultraTabPageControl2.Controls.Add(this.cbo_ReTryTransfer);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel13);
            this.ultraTabPageControl2.Controls.Add(this.cbo_ReTryConnection);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel12);
            this.ultraTabPageControl2.Controls.Add(this.cbo_SessionCount);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel11);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel8);
            this.ultraTabPageControl2.Controls.Add(this.cbo_KeepTime);
            this.ultraTabPageControl2.Controls.Add(this.chk_UseKeepConnection);
            this.ultraTabPageControl2.Controls.Add(this.txt_AnonymousPass);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel10);
            this.ultraTabPageControl2.Controls.Add(this.GroupBox_TransferSet);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(489, 401);
            // 
            // chk_SingleMode
            // 
            this.chk_SingleMode.Location = new System.Drawing.Point(35, 192);
            this.chk_SingleMode.Name = "chk_SingleMode";
            this.chk_SingleMode.Size = new System.Drawing.Size(124, 20);
            this.chk_SingleMode.TabIndex = 20;
            this.chk_SingleMode.Text = "단일 세션을 사용";
            this.chk_SingleMode.AfterCheckStateChanged += new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(this.chk_SingleMode_AfterCheckStateChanged);
            // 
            // cbo_ExistsFileWork
            // 
            this.cbo_ExistsFileWork.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem29.DataValue = "ValueListItem0";
            valueListItem29.DisplayText = "덮어쓰기";
            valueListItem30.DataValue = "ValueListItem1";
            valueListItem30.DisplayText = "건너뛰기";
            valueListItem31.DataValue = "ValueListItem2";
            valueListItem31.DisplayText = "이어받기";
            valueListItem32.DataValue = "ValueListItem3";
            valueListItem32.DisplayText = "확인하기";
            this.cbo_ExistsFileWork.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem29,
            valueListItem30,
            valueListItem31,
            valueListItem32});
            this.cbo_ExistsFileWork.Location = new System.Drawing.Point(122, 300);
            this.cbo_ExistsFileWork.Name = "cbo_ExistsFileWork";
            this.cbo_ExistsFileWork.Size = new System.Drawing.Size(150, 21);
            this.cbo_ExistsFileWork.TabIndex = 19;
            // 
            // ultraLabel14
            // 
            this.ultraLabel14.AutoSize = true;
            this.ultraLabel14.Location = new System.Drawing.Point(35, 304);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(83, 16);
            this.ultraLabel14.TabIndex = 18;
            this.ultraLabel14.Text = "중복파일 처리";
            // 
            // cbo_ReTryTransfer
            // 
            this.cbo_ReTryTransfer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem33.DataValue = "ValueListItem0";
            valueListItem33.DisplayText = "1";
            valueListItem34.DataValue = "ValueListItem1";
            valueListItem34.DisplayText = "2";
            valueListItem35.DataValue = "ValueListItem2";
            valueListItem35.DisplayText = "3";
            valueListItem36.DataValue = "ValueListItem3";
            valueListItem36.DisplayText = "4";
            valueListItem37.DataValue = "ValueListItem4";
            valueListItem37.DisplayText = "5";
            this.cbo_ReTryTransfer.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem33,
            valueListItem34,
            valueListItem35,
            valueListItem36,
            valueListItem37});
            this.cbo_ReTryTransfer.Location = new System.Drawing.Point(122, 274);
            this.cbo_ReTryTransfer.Name = "cbo_ReTryTransfer";
            this.cbo_ReTryTransfer.Size = new System.Drawing.Size(67, 21);
            this.cbo_ReTryTransfer.TabIndex = 17;
            // 
            // ultraLabel13
            // 
            this.ultraLabel13.AutoSize = true;
            this.ultraLabel13.Location = new System.Drawing.Point(35, 278);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(70, 16);
            this.ultraLabel13.TabIndex = 16;
            this.ultraLabel13.Text = "재전송 시도";
            // 
            // cbo_ReTryConnection
            // 
            this.cbo_ReTryConnection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem38.DataValue = "ValueListItem0";
            valueListItem38.DisplayText = "1";
            valueListItem39.DataValue = "ValueListItem1";
            valueListItem39.DisplayText = "2";
            valueListItem40.DataValue = "ValueListItem2";
            valueListItem40.DisplayText = "3";
            valueListItem41.DataValue = "ValueListItem3";
            valueListItem41.DisplayText = "4";
            valueListItem42.DataValue = "ValueListItem4";
            valueListItem42.DisplayText = "5";
            this.cbo_ReTryConnection.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem38,
            valueListItem39,
            valueListItem40,
            valueListItem41,
            valueListItem42});
            this.cbo_ReTryConnection.Location = new System.Drawing.Point(122, 249);
            this.cbo_ReTryConnection.Name = "cbo_ReTryConnection";
            this.cbo_ReTryConnection.Size = new System.Drawing.Size(67, 21);
            this.cbo_ReTryConnection.TabIndex = 15;
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.AutoSize = true;
            this.ultraLabel12.Location = new System.Drawing.Point(35, 254);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(70, 16);
            this.ultraLabel12.TabIndex = 14;
            this.ultraLabel12.Text = "재연결 시도";
            // 
            // cbo_SessionCount
            // 
            this.cbo_SessionCount.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem43.DataValue = "ValueListItem0";
            valueListItem43.DisplayText = "1";
            valueListItem44.DataValue = "ValueListItem1";
            valueListItem44.DisplayText = "2";
            valueListItem45.DataValue = "ValueListItem2";
            valueListItem45.DisplayText = "3";
            valueListItem46.DataValue = "ValueListItem3";
            valueListItem46.DisplayText = "4";
            valueListItem47.DataValue = "ValueListItem4";
            valueListItem47.DisplayText = "5";
            this.cbo_SessionCount.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem43,
            valueListItem44,
            valueListItem45,
            valueListItem46,
            valueListItem47});
            this.cbo_SessionCount.Location = new System.Drawing.Point(254, 190);
            this.cbo_SessionCount.Name = "cbo_SessionCount";
            this.cbo_SessionCount.Size = new System.Drawing.Size(67, 21);
            this.cbo_SessionCount.TabIndex = 13;
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.AutoSize = true;
            this.ultraLabel11.Location = new System.Drawing.Point(173, 195);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(70, 16);
            this.ultraLabel11.TabIndex = 12;
            this.ultraLabel11.Text = "전송 세션수";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Location = new System.Drawing.Point(219, 226);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel8.TabIndex = 11;
            this.ultraLabel8.Text = "간격";
            // 
            // cbo_KeepTime
            // 
            this.cbo_KeepTime.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem3.DataValue = "ValueListItem0";
            valueListItem3.DisplayText = "120초";
            valueListItem4.DataValue = "ValueListItem1";
            valueListItem4.DisplayText = "180초";
            valueListItem5.DataValue = "ValueListItem2";
            valueListItem5.DisplayText = "240초";
            this.cbo_KeepTime.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4,
            valueListItem5});
            this.cbo_KeepTime.Location = new System.Drawing.Point(254, 222);
            this.cbo_KeepTime.Name = "cbo_KeepTime";
            this.cbo_KeepTime.Size = new System.Drawing.Size(67, 21);
            this.cbo_KeepTime.TabIndex = 10;
            // 
            // chk_UseKeepConnection
            // 
            this.chk_UseKeepConnection.Location = new System.Drawing.Point(35, 222);
            this.chk_UseKeepConnection.Name = "chk_UseKeepConnection";
            this.chk_UseKeepConnection.Size = new System.Drawing.Size(179, 20);
            this.chk_UseKeepConnection.TabIndex = 9;
            this.chk_UseKeepConnection.Text = "접속유지 기능을 사용합니다";
            this.chk_UseKeepConnection.CheckedChanged += new System.EventHandler(this.chk_UseKeepConnection_CheckedChanged);
            // 
            // txt_AnonymousPass
            // 
            this.txt_AnonymousPass.Location = new System.Drawing.Point(221, 345);
            this.txt_AnonymousPass.Name = "txt_AnonymousPass";
            this.txt_AnonymousPass.Size = new System.Drawing.Size(246, 21);
            this.txt_AnonymousPass.TabIndex = 8;
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.AutoSize = true;
            this.ultraLabel10.Location = new System.Drawing.Point(19, 350);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(195, 16);
            this.ultraLabel10.TabIndex = 7;
            this.ultraLabel10.Text = "익명 연결시 비밀번호(이메일주소)";
            // 
            // GroupBox_TransferSet
            // 
            this.GroupBox_TransferSet.Controls.Add(this.ultraLabel9);
            this.GroupBox_TransferSet.Controls.Add(this.cmd_Remove);
            this.GroupBox_TransferSet.Controls.Add(this.cmd_Add);
            this.GroupBox_TransferSet.Controls.Add(this.listBox_Ascii);
            this.GroupBox_TransferSet.Controls.Add(this.opt_TransferMode);
            appearance39.ForeColor = System.Drawing.Color.Black;
            this.GroupBox_TransferSet.HeaderAppearance = appearance39;
            this.GroupBox_TransferSet.Location = new System.Drawing.Point(35, 16);
            this.GroupBox_TransferSet.Name = "GroupBox_TransferSet";
            this.GroupBox_TransferSet.Size = new System.Drawing.Size(421, 167);
            this.GroupBox_TransferSet.TabIndex = 0;
            this.GroupBox_TransferSet.Text = "파일 전송 방식";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Location = new System.Drawing.Point(192, 67);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(196, 25);
            this.ultraLabel9.TabIndex = 21;
            this.ultraLabel9.Text = "아스키 형식으로 전송할 확장자를 지정해 주세요";
            // 
            // cmd_Remove
            // 
            this.cmd_Remove.Location = new System.Drawing.Point(192, 129);
            this.cmd_Remove.Name = "cmd_Remove";
            this.cmd_Remove.Size = new System.Drawing.Size(85, 25);
            this.cmd_Remove.TabIndex = 20;
            this.cmd_Remove.Text = "삭제";
            this.cmd_Remove.Click += new System.EventHandler(this.cmd_Remove_Click);
            // 
            // cmd_Add
            // 
            this.cmd_Add.Location = new System.Drawing.Point(192, 98);
            this.cmd_Add.Name = "cmd_Add";
            this.cmd_Add.Size = new System.Drawing.Size(85, 25);
            this.cmd_Add.TabIndex = 19;
            this.cmd_Add.Text = "추가";
            this.cmd_Add.Click += new System.EventHandler(this.cmd_Add_Click);
            // 
            // listBox_Ascii
            // 
            this.listBox_Ascii.FormattingEnabled = true;
            this.listBox_Ascii.ItemHeight = 12;
            this.listBox_Ascii.Location = new System.Drawing.Point(19, 55);
            this.listBox_Ascii.Name = "listBox_Ascii";
            this.listBox_Ascii.Size = new System.Drawing.Size(167, 100);
            this.listBox_Ascii.TabIndex = 9;
            // 
            // opt_TransferMode
            // 
            this.opt_TransferMode.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            valueListItem6.DataValue = "Default Item";
            valueListItem6.DisplayText = "아스키";
            valueListItem7.DataValue = "ValueListItem1";
            valueListItem7.DisplayText = "바이너리";
            valueListItem8.DataValue = "ValueListItem2";
            valueListItem8.DisplayText = "자동";
            this.opt_TransferMode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.opt_TransferMode.ItemSpacingHorizontal = 20;
            this.opt_TransferMode.ItemSpacingVertical = 3;
            this.opt_TransferMode.Location = new System.Drawing.Point(22, 27);
            this.opt_TransferMode.Name = "opt_TransferMode";
            this.opt_TransferMode.Size = new System.Drawing.Size(224, 21);
            this.opt_TransferMode.TabIndex = 8;
            // 
            // Tab_Envirment
            // 
            this.Tab_Envirment.Controls.Add(this.ultraTabSharedControlsPage1);
            this.Tab_Envirment.Controls.Add(this.ultraTabPageControl1);
            this.Tab_Envirment.Controls.Add(this.ultraTabPageControl2);
            this.Tab_Envirment.Location = new System.Drawing.Point(13, 14);
            this.Tab_Envirment.Name = "Tab_Envirment";
            this.Tab_Envirment.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.Tab_Envirment.Size = new System.Drawing.Size(493, 427);
            this.Tab_Envirment.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "프로그램 환경";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "FTP 환경";
            this.Tab_Envirment.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(489, 401);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(418, 448);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
            this.cmd_Cancel.TabIndex = 22;
            this.cmd_Cancel.Text = "취소";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // cmd_OK
            // 
            this.cmd_OK.Location = new System.Drawing.Point(330, 448);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(85, 25);
            this.cmd_OK.TabIndex = 21;
            this.cmd_OK.Text = "확인";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // frm_Envirment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(517, 487);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.Tab_Envirment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Envirment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Envirment_Form";
            this.Load += new System.EventHandler(this.Envirment_Form_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ThumbnailPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_Layout)).EndInit();
            this.GroupBox_Layout.ResumeLayout(false);
            this.GroupBox_Layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opt_uilayout)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ExistsFileWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ReTryTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_ReTryConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_SessionCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_KeepTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_AnonymousPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox_TransferSet)).EndInit();
            this.GroupBox_TransferSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opt_TransferMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab_Envirment)).EndInit();
            this.Tab_Envirment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl Tab_Envirment;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_ShowHiddenFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_deleteType;
        private Infragistics.Win.Misc.UltraGroupBox GroupBox_Layout;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_SiteMapShow;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet opt_uilayout;
        private Infragistics.Win.Misc.UltraGroupBox GroupBox_TransferSet;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet opt_TransferMode;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_ThumbnailPeriod;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_writeLog;
        private System.Windows.Forms.ListBox listBox_Ascii;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraButton cmd_Remove;
        private Infragistics.Win.Misc.UltraButton cmd_Add;
        private Infragistics.Win.Misc.UltraButton cmd_Cancel;
        private Infragistics.Win.Misc.UltraButton cmd_OK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_AnonymousPass;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_SessionCount;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_KeepTime;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_UseKeepConnection;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_ReTryConnection;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_ReTryTransfer;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbo_ExistsFileWork;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_SingleMode;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;

    }
}
