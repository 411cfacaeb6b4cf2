/*
 * A modal dialog that asks for a folder name. The OK button and the Enter key both run _SetValue.
 * It rejects an empty name. In NEW_FOLDER mode it also rejects a name already used by a folder row
 * in the ListView the caller passed in. Only an accepted name sets DialogResult.OK, which closes
 * the dialog. After that the caller reads the text through GetFolderName. The caller must set
 * ListView and DialogMode before showing the form, because _ExistsName and the Load handler read
 * them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using UI_API;

namespace SUB_FORM
{
	/// <summary>
	/// frm_NewFolderName에 대한 요약 설명입니다.
	/// </summary>
	public class frm_NewFolderName : System.Windows.Forms.Form
	{
        /// <summary>
        /// Looks up the message and label strings by key in the "PrireMex.Resource.Resource" table
        /// of the running assembly; GetString returns null when a key is absent.
        /// </summary>
        private ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource",
                                        Assembly.GetExecutingAssembly());
		private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraButton cmd_Cancel;
        private Infragistics.Win.Misc.UltraButton cmd_OK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txt_NewFolder;
        private PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraLabel lbl_title;
        /// <summary>
        /// This field stays null until the ListView setter runs, and _ExistsName reads its Name
        /// without a null check, so a NEW_FOLDER validation needs it set first.
        /// </summary>
        private ListView m_listView;

        /// <summary>
        /// NEW_FOLDER turns on the duplicate-name check and picks the label text; every other mode
        /// skips the check.
        /// </summary>
        private DIALOG_MODE m_dlgMode;

		public frm_NewFolderName()
		{
			InitializeComponent();
		}

        #region SET/GET
        /// <summary>
        /// ObjectListView에 Item 추가
        /// </summary>
        public ListView ListView
        {
            set { m_listView = value; }
        }

        /// <summary>
        /// 대화상자 모드
        /// </summary>
        public DIALOG_MODE DialogMode
        {
            set { m_dlgMode = value; }
        }

        #endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(frm_NewFolderName));
            this.cmd_Cancel = new Infragistics.Win.Misc.UltraButton();
            this.cmd_OK = new Infragistics.Win.Misc.UltraButton();
            this.txt_NewFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_title = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txt_NewFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(277, 76);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(85, 25);
            this.cmd_Cancel.TabIndex = 19;
            this.cmd_Cancel.Text = "취소";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // cmd_OK
            // 
            this.cmd_OK.Location = new System.Drawing.Point(189, 76);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(85, 25);
            this.cmd_OK.TabIndex = 18;
            this.cmd_OK.Text = "확인";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // txt_NewFolder
            // 
            this.txt_NewFolder.Location = new System.Drawing.Point(10, 48);
            this.txt_NewFolder.Name = "txt_NewFolder";
            this.txt_NewFolder.Size = new System.Drawing.Size(352, 21);
            this.txt_NewFolder.TabIndex = 15;
            this.txt_NewFolder.KeyPress += 
                new System.Windows.Forms.KeyPressEventHandler(this.txt_NewFolder_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_title
            // 
            this.lbl_title.Location = new System.Drawing.Point(46, 20);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(288, 12);
            this.lbl_title.TabIndex = 16;
            this.lbl_title.Text = "생성할 폴더이름을 입력해 주세요";
            // 
            // frm_NewFolderName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(372, 108);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.txt_NewFolder);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbl_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_NewFolderName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "새폴더 생성하기";
            this.Load += 
                new System.EventHandler(this.frm_NewFolderName_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txt_NewFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region private method
        /// <summary>
        /// Input Data Check
        /// </summary>
        private void _SetValue()
        {
            //폴더명 입력유무 확인
            if (txt_NewFolder.Text == "")
            {
                // Only an exactly empty string is rejected here; whitespace such as " " passes
                // this check.
                MessageBox.Show(m_Resource.GetString("MSG_INPUT_NAME"), 
                                m_Resource.GetString("APP_TITLE"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning without setting DialogResult keeps the dialog open so the user can
                // correct the name.
                return;
            }
            // 생성일 경우 처리
            if (m_dlgMode == DIALOG_MODE.NEW_FOLDER)
            {
                // Both sides are upper-cased before comparing, so the match ignores case: typing
                // "Docs" against an existing "DOCS" compares "DOCS" with "DOCS" and is rejected.
                if (_ExistsName(txt_NewFolder.Text.ToUpper()))
                {
                    MessageBox.Show(m_Resource.GetString("MSG_EXISTS_FOLDER"),
                        m_Resource.GetString("APP_TITLE"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The dialog stays open on a duplicate, just as it does for an empty name.
                    return;
                }
            }
            //폴더명 입력
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 이미 존재하는 폴더명인지 확인
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        private bool _ExistsName(string folderName)
        {
            // The column holding the item type depends on which list was passed in: 6 for
            // "lsv_Local", 9 for any other name. An item with fewer subitems makes the SubItems
            // indexer throw.
            int itemTypeSubIndex =0;
            if (m_listView.Name == "lsv_Local")
            {
                itemTypeSubIndex = 6;
            }
            else
                        itemTypeSubIndex = 9;

            foreach (ListViewItem item in m_listView.Items)
            {
                string itemType = item.SubItems[itemTypeSubIndex].Text;
                // Only rows typed FOLDER_ITEM are compared, so a file with the same name does not
                // block a new folder.
                if (itemType != ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                    continue;

                // folderName arrives already upper-cased from _SetValue; only the item text is
                // upper-cased here.
                if (folderName == item.Text.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// OK Button 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_OK_Click(object sender, System.EventArgs e)
        {
            _SetValue();
        }

        /// <summary>
        /// Form Rtn 값으로 DirPath 전달
        /// </summary>
        /// <returns></returns>
        public string GetFolderName()
        {
            // Returns the text exactly as typed, not upper-cased; it holds an accepted name only
            // after the dialog closed with OK.
            return txt_NewFolder.Text;
        }

        /// <summary>
        /// 취소 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cmd_Cancel_Click(object sender, System.EventArgs e)
		{
            // Setting DialogResult on a modal form closes it and hands Cancel back to the
            // ShowDialog caller.
            DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Form 초기화
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_NewFolderName_Load(object sender, System.EventArgs e)
        {
            // ESC Key를 Cancel 버튼에 적용
            this.CancelButton = cmd_Cancel;

            // Every mode other than NEW_FOLDER shows the move prompt instead.
            if (m_dlgMode == DIALOG_MODE.NEW_FOLDER)
            {
                lbl_title.Text = m_Resource.GetString("UI_NEWFOLDER_INPUT_MSG");
            }
            else
            {
                lbl_title.Text = m_Resource.GetString("UI_MOVE_INPUT_MSG");
            }
        }
        
        /// <summary>
        /// 폴더명 입력 Key 입력중
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_NewFolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as '\r' and runs the same validation as the OK button.
            if (e.KeyChar == '\r')
            {
                _SetValue();
            }
        }
	}
}
