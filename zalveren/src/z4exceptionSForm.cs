/*
 * A modal error dialog. Open creates the form, keeps the exception it was given, fills the
 * description box with the message of the innermost exception, then blocks in ShowDialog and
 * returns its result. The details button passes the kept outer exception, with its whole
 * InnerException chain, to z4exceptionForm.Open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;


namespace zalveren
{
    public class z4exceptionSForm : Form
    {
        /// <summary>
        /// Set only by Open before ShowDialog, and read by btnSendEx_Click.
        /// </summary>
        System.Exception m_ex;



        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSols;
        private System.Windows.Forms.TextBox txtErrorDesc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSendEx;
        private System.Windows.Forms.Button btnViewServerErrors;

        /// <summary>
        /// Protected, so other code gets this dialog through Open or a subclass.
        /// </summary>
        protected z4exceptionSForm()
        {
            InitializeComponent();
        }

        private void z4exceptionSForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows InnerException down to the innermost exception.
        /// </summary>
        private static Exception GetFirstException(Exception pEx)
        {
            // Recursion stops at the first exception with no inner one. For example, B wrapping A
            // returns A.
            if (pEx.InnerException == null)
                return pEx;

            return GetFirstException(pEx.InnerException);
        }
        /// <summary>
        /// Modal. Shows the innermost exception's message; the send button opens the details of ex.
        /// </summary>
        public static DialogResult Open(Exception ex)
        {
            z4exceptionSForm f = new z4exceptionSForm();
            f.m_ex = ex;
            // Only the innermost message is shown, so a wrapper's own message never appears here.
            f.txtErrorDesc.Text = GetFirstException(ex).Message;
            return f.ShowDialog();
        }

        private void btnSendEx_Click(object sender, EventArgs e)
        {
            // Opens another form with the exception given to Open.
            z4exceptionForm.Open( m_ex, "오류상세 보기");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog in Open then returns
            // OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnViewServerErrors_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so the check is needed.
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtSols = new System.Windows.Forms.TextBox();
            this.txtErrorDesc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSendEx = new System.Windows.Forms.Button();
            this.btnViewServerErrors = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "해결방법";
            // 
            // txtSols
            // 
            this.txtSols.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtSols.Location = new System.Drawing.Point(12, 109);
            this.txtSols.MaxLength = 0;
            this.txtSols.Multiline = true;
            this.txtSols.Name = "txtSols";
            this.txtSols.ReadOnly = true;
            this.txtSols.Size = new System.Drawing.Size(348, 57);
            this.txtSols.TabIndex = 10;
            this.txtSols.WordWrap = false;
            // 
            // txtErrorDesc
            // 
            this.txtErrorDesc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtErrorDesc.Location = new System.Drawing.Point(12, 23);
            this.txtErrorDesc.MaxLength = 0;
            this.txtErrorDesc.Multiline = true;
            this.txtErrorDesc.Name = "txtErrorDesc";
            this.txtErrorDesc.ReadOnly = true;
            this.txtErrorDesc.Size = new System.Drawing.Size(348, 56);
            this.txtErrorDesc.TabIndex = 9;
            this.txtErrorDesc.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "오류 내용";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(248, 174);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "닫기";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSendEx
            // 
            this.btnSendEx.Location = new System.Drawing.Point(130, 174);
            this.btnSendEx.Name = "btnSendEx";
            this.btnSendEx.Size = new System.Drawing.Size(112, 23);
            this.btnSendEx.TabIndex = 13;
            this.btnSendEx.Text = "상세 보기";
            this.btnSendEx.UseVisualStyleBackColor = true;
            this.btnSendEx.Click += new System.EventHandler(this.btnSendEx_Click);
            // 
            // btnViewServerErrors
            // 
            this.btnViewServerErrors.Location = new System.Drawing.Point(12, 174);
            this.btnViewServerErrors.Name = "btnViewServerErrors";
            this.btnViewServerErrors.Size = new System.Drawing.Size(112, 23);
            this.btnViewServerErrors.TabIndex = 15;
            this.btnViewServerErrors.Text = "서버 오류 보기";
            this.btnViewServerErrors.UseVisualStyleBackColor = true;
            this.btnViewServerErrors.Click += new System.EventHandler(this.btnViewServerErrors_Click);
            // 
            // z4exceptionSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(374, 208);
            this.Controls.Add(this.btnViewServerErrors);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSendEx);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSols);
            this.Controls.Add(this.txtErrorDesc);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "z4exceptionSForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "주머니4 통합관리자 오류입니다.";
            this.Load += new System.EventHandler(this.z4exceptionSForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
