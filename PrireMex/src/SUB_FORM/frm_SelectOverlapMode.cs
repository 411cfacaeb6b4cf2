/*
 * A modal dialog shown when a transfer meets a file that already exists. The caller passes the
 * file name with SetFileName, shows the form, then reads SelectedMode and IsApplyAll. Loading the
 * form resets the choice to the first option and clears the apply-all box. OK returns
 * DialogResult.OK and the all-cancel button returns DialogResult.Cancel. Neither handler changes
 * the selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace SUB_FORM
{
    public class frm_SelectOverlapMode : System.Windows.Forms.Form
	{
		private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", Assembly.GetExecutingAssembly());

		#region windows form designer

		private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_FileName;
        private Infragistics.Win.Misc.UltraGroupBox GroupBox_Mode;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk_applyAll;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet opt_overlapMode;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton cmd_OK;
        private Infragistics.Win.Misc.UltraButton cmd_CancelAll;
        private PictureBox pictureBox1;
		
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
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SelectOverlapMode));
			this.txt_FileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.GroupBox_Mode = new Infragistics.Win.Misc.UltraGroupBox();
			this.chk_applyAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.opt_overlapMode = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.cmd_OK = new Infragistics.Win.Misc.UltraButton();
			this.cmd_CancelAll = new Infragistics.Win.Misc.UltraButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txt_FileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Mode)).BeginInit();
			this.GroupBox_Mode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.opt_overlapMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// txt_FileName
			// 
			this.txt_FileName.Location = new System.Drawing.Point(10, 49);
			this.txt_FileName.Name = "txt_FileName";
			this.txt_FileName.Size = new System.Drawing.Size(343, 21);
			this.txt_FileName.TabIndex = 0;
			// 
			// GroupBox_Mode
			// 
			this.GroupBox_Mode.Controls.Add(this.chk_applyAll);
			this.GroupBox_Mode.Controls.Add(this.opt_overlapMode);
			this.GroupBox_Mode.Location = new System.Drawing.Point(11, 76);
			this.GroupBox_Mode.Name = "GroupBox_Mode";
			this.GroupBox_Mode.Size = new System.Drawing.Size(344, 91);
			this.GroupBox_Mode.TabIndex = 3;
			this.GroupBox_Mode.Text = "중복파일 처리 선택";
			// 
			// chk_applyAll
			// 
			this.chk_applyAll.Location = new System.Drawing.Point(34, 55);
			this.chk_applyAll.Name = "chk_applyAll";
			this.chk_applyAll.Size = new System.Drawing.Size(202, 21);
			this.chk_applyAll.TabIndex = 4;
			this.chk_applyAll.Text = "모든 파일에 적용하기";
			// 
			// opt_overlapMode
			// 
			this.opt_overlapMode.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.opt_overlapMode.CheckedIndex = 0;
			valueListItem1.DataValue = "Default Item";
			valueListItem1.DisplayText = "덮어쓰기";
			valueListItem2.DataValue = "ValueListItem1";
			valueListItem2.DisplayText = "건너뛰기";
			valueListItem3.DataValue = "ValueListItem2";
			valueListItem3.DisplayText = "이어받기";
			this.opt_overlapMode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
			this.opt_overlapMode.Location = new System.Drawing.Point(51, 30);
			this.opt_overlapMode.Name = "opt_overlapMode";
			this.opt_overlapMode.Size = new System.Drawing.Size(237, 19);
			this.opt_overlapMode.TabIndex = 3;
			this.opt_overlapMode.Text = "덮어쓰기";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(49, 20);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(312, 14);
			this.ultraLabel1.TabIndex = 4;
			this.ultraLabel1.Text = "같은 파일이 존재 합니다. 어떻게 전송 하시겠습니까?";
			// 
			// cmd_OK
			// 
			this.cmd_OK.Location = new System.Drawing.Point(179, 175);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new System.Drawing.Size(85, 26);
			this.cmd_OK.TabIndex = 5;
			this.cmd_OK.Text = "확인";
			this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// cmd_CancelAll
			// 
			this.cmd_CancelAll.Location = new System.Drawing.Point(267, 175);
			this.cmd_CancelAll.Name = "cmd_CancelAll";
			this.cmd_CancelAll.Size = new System.Drawing.Size(85, 26);
			this.cmd_CancelAll.TabIndex = 6;
			this.cmd_CancelAll.Text = "전체취소";
			this.cmd_CancelAll.Click += new System.EventHandler(this.cmd_CancelAll_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(10, 11);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// frm_SelectOverlapMode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(365, 220);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.cmd_CancelAll);
			this.Controls.Add(this.cmd_OK);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.GroupBox_Mode);
			this.Controls.Add(this.txt_FileName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_SelectOverlapMode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelectOverlapMode_Form";
			this.Load += new System.EventHandler(this.SelectOverlapMode_Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.txt_FileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox_Mode)).EndInit();
			this.GroupBox_Mode.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.opt_overlapMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public frm_SelectOverlapMode()
		{
			InitializeComponent();
		}

		private void SelectOverlapMode_Form_Load(object sender, System.EventArgs e)
		{
			_InitControl();
		}

		private void _InitControl()
		{
			this.Text = m_Resource.GetString( "APP_TITLE" );
			txt_FileName.ReadOnly = true;//기존(회색)-->화이트
			txt_FileName.Appearance.BackColor = System.Drawing.Color.White;
			opt_overlapMode.CheckedIndex = 0;
			chk_applyAll.Checked = false;
		}

		/// <summary>
		/// The caller uses this to show the clashing file. The box is made read-only on load, so
		/// the user cannot edit it.
		/// </summary>
		public void SetFileName( string fileName )
		{
			txt_FileName.Text = fileName;
		}

		public bool IsApplyAll()
		{
			return chk_applyAll.Checked;
		}

		/// <summary>
		/// Returns the zero-based position of the checked option, in the order the three items were
		/// added, not its DataValue.
		/// </summary>
		public int SelectedMode()
		{
			return opt_overlapMode.CheckedIndex;
		}

		private void cmd_OK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void cmd_CancelAll_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

	}
}
