/*
 * Shows an exception in a modal dialog: the error code, the description, a solution for
 * z4exception_old errors, the message of every exception in the inner chain, and on request the
 * innermost stack trace in a separate window. Open sets the message label, and the other fields
 * are filled from the stored exception when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using renteNex;
namespace zalveren
{
    public class z4exceptionForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtContinueEx;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtErrorCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtErrorDesc;
        private System.Windows.Forms.TextBox txtSols;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnViewStackTrace;
        private System.Windows.Forms.Button btnSendEx;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label lblMessage;

        #region VS gen code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtContinueEx = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtErrorCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtErrorDesc = new System.Windows.Forms.TextBox();
            this.txtSols = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnViewStackTrace = new System.Windows.Forms.Button();
            this.btnSendEx = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtContinueEx
            // 
            this.txtContinueEx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContinueEx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtContinueEx.Location = new System.Drawing.Point(13, 270);
            this.txtContinueEx.MaxLength = 0;
            this.txtContinueEx.Multiline = true;
            this.txtContinueEx.Name = "txtContinueEx";
            this.txtContinueEx.ReadOnly = true;
            this.txtContinueEx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtContinueEx.Size = new System.Drawing.Size(541, 207);
            this.txtContinueEx.TabIndex = 0;
            this.txtContinueEx.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(13, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "오류 번호";
            // 
            // txtErrorCode
            // 
            this.txtErrorCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtErrorCode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtErrorCode.Location = new System.Drawing.Point(13, 51);
            this.txtErrorCode.MaxLength = 0;
            this.txtErrorCode.Name = "txtErrorCode";
            this.txtErrorCode.ReadOnly = true;
            this.txtErrorCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorCode.Size = new System.Drawing.Size(541, 21);
            this.txtErrorCode.TabIndex = 2;
            this.txtErrorCode.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(13, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "오류 내용";
            // 
            // txtErrorDesc
            // 
            this.txtErrorDesc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtErrorDesc.Location = new System.Drawing.Point(12, 102);
            this.txtErrorDesc.MaxLength = 0;
            this.txtErrorDesc.Multiline = true;
            this.txtErrorDesc.Name = "txtErrorDesc";
            this.txtErrorDesc.ReadOnly = true;
            this.txtErrorDesc.Size = new System.Drawing.Size(542, 56);
            this.txtErrorDesc.TabIndex = 4;
            this.txtErrorDesc.WordWrap = false;
            // 
            // txtSols
            // 
            this.txtSols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSols.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtSols.Location = new System.Drawing.Point(12, 188);
            this.txtSols.MaxLength = 0;
            this.txtSols.Multiline = true;
            this.txtSols.Name = "txtSols";
            this.txtSols.ReadOnly = true;
            this.txtSols.Size = new System.Drawing.Size(542, 57);
            this.txtSols.TabIndex = 5;
            this.txtSols.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label3.Location = new System.Drawing.Point(11, 255);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "연속 오류 메세지";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label4.Location = new System.Drawing.Point(12, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "해결방법";
            // 
            // btnViewStackTrace
            // 
            this.btnViewStackTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewStackTrace.Location = new System.Drawing.Point(205, 486);
            this.btnViewStackTrace.Name = "btnViewStackTrace";
            this.btnViewStackTrace.Size = new System.Drawing.Size(112, 23);
            this.btnViewStackTrace.TabIndex = 8;
            this.btnViewStackTrace.Text = "스택보기";
            this.btnViewStackTrace.UseVisualStyleBackColor = true;
            this.btnViewStackTrace.Click += new System.EventHandler(this.btnViewStackTrace_Click);
            // 
            // btnSendEx
            // 
            this.btnSendEx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendEx.Location = new System.Drawing.Point(323, 486);
            this.btnSendEx.Name = "btnSendEx";
            this.btnSendEx.Size = new System.Drawing.Size(112, 23);
            this.btnSendEx.TabIndex = 9;
            this.btnSendEx.Text = "오류 전송";
            this.btnSendEx.UseVisualStyleBackColor = true;
            this.btnSendEx.Click += new System.EventHandler(this.btnSendEx_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(441, 486);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "닫기";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusStrip1.Location = new System.Drawing.Point(0, 516);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(566, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblMessage.Location = new System.Drawing.Point(13, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(41, 12);
            this.lblMessage.TabIndex = 12;
            this.lblMessage.Text = "메세지";
            // 
            // z4exceptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(566, 538);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSendEx);
            this.Controls.Add(this.btnViewStackTrace);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSols);
            this.Controls.Add(this.txtErrorDesc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtErrorCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtContinueEx);
            this.Name = "z4exceptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "주머니4 통합관리자 오류입니다.";
            this.Load += new System.EventHandler(this.z4exceptionForm_Load);
            this.Shown += new System.EventHandler(this.z4exceptionForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

        /// <summary>
        /// The exception shown by this form, set once in the constructor.
        /// </summary>
        System.Exception m_ex;
        protected z4exceptionForm(System.Exception ex)
        {
            InitializeComponent();

            this.m_ex = ex;
        }

        void SetTextBox(System.Exception ex)
        {
        }


        /// <summary>
        /// Walks the chain recursively, starting with ex itself, and puts a line break, "---&gt;"
        /// and a line break before each level, so A with inner B gives A's text and then B's text,
        /// each under its own arrow line.
        /// </summary>
        string SetInnerExcetion(System.Exception ex)
        {
            string strEx = string.Empty;

            if (ex is z4exception_old)
            {
                z4exception_old exWrap = (z4exception_old)ex;

                strEx += "\r\n--->\r\n" + SetInnerExceptionZ4Exception(exWrap) ;
            }
            else
            {
                strEx += "\r\n--->\r\n" + SetInnerExceptionGeneric(ex);
            }

            if (ex != null)
            {
                if (ex.InnerException != null)
                {
                    strEx += SetInnerExcetion(ex.InnerException);
                }
            }
            return strEx;
        }

        string SetInnerExceptionGeneric(System.Exception pEx)
        {
            string strEx = pEx.Message;

            return strEx;
        }

        /// <summary>
        /// Key and message, then each ObjParams entry on its own line.
        /// </summary>
        string SetInnerExceptionZ4Exception(z4exception_old pEx)
        {
            string strEx = pEx.Key + "-" + pEx.Message;
            if (pEx.ObjParams != null)
            {
                foreach (object obj in pEx.ObjParams)
                {
                    strEx += "\r\n" + obj.ToString();
                }
            }

            return strEx;
        }


        private void z4exceptionForm_Load(object sender, EventArgs e)
        {
            // z4exception_old supplies the code, description and solution; any other exception
            // shows UnknownError, its message and an empty solution.
            if (m_ex is z4exception_old)
            {
                z4exception_old exWrap;
                exWrap = (z4exception_old)m_ex;

                txtErrorCode.Text = exWrap.ErrorCode.ToString() + "-" + exWrap.EeStrError.ToString(); 
                txtErrorDesc.Text = _st._s(e_se.errFormat_DescError, exWrap.Key, exWrap.Message);
                txtSols.Text = z4errorAttribute.GetSolution(exWrap.ErrorCode);
            }
            else
            {
                txtErrorCode.Text = e_Z4ErrorCode.UnknownError.ToString();
                txtErrorDesc.Text = m_ex.Message;
                txtSols.Text = string.Empty;
            }

            string strEx = this.SetInnerExcetion(m_ex);
            txtContinueEx.Text = strEx;
        }

        private void z4exceptionForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the message label before ShowDialog so that it is in place when Load fills the
        /// other fields.
        /// </summary>
        public static DialogResult Open(System.Exception ex, string pMsg)
        {
            z4exceptionForm f = new z4exceptionForm(ex);
            f.lblMessage.Text = pMsg;
            
            return f.ShowDialog();
        }

        /// <summary>
        /// Returns only the innermost exception's stack trace, so the traces of outer exceptions
        /// are not shown.
        /// </summary>
        string GetStack(System.Exception pEX)
        {
            if (pEX.InnerException != null)
                return GetStack(pEX.InnerException);

            return pEX.StackTrace;
        }

        private void btnViewStackTrace_Click(object sender, EventArgs e)
        {
            z4exceptionStackForm.Open(GetStack(m_ex));
        }

        private void btnSendEx_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }
    }
}
