/*
 * Shows a failed z4exResult to the user in a small modal dialog. The constructor lays out three
 * stacked read-only multiline text boxes and a close button on a fixed-size form. Open fills the
 * boxes from the result's work, message-only and solutions texts before showing the dialog, and
 * hands the caller the dialog result, which is OK when the button closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using renteNex;

namespace zalveren
{
    /// <summary>
    /// The short error view for users who are not admin: the failed work, the message and the
    /// solutions, with a close button.
    /// </summary>
    public class z4exResultUserView : Form
    {
        private TextBox m_txtWork1;
        private TextBox m_txtErrorMessage;
        private TextBox m_txtSols;
        private Button btnOK;

        public z4exResultUserView()
        {
            this.m_txtWork1 = new TextBox();
            this.m_txtErrorMessage = new TextBox();
            this.m_txtSols = new TextBox();
            this.btnOK = new Button();
            // Layout is suspended while the controls are placed and resumed without forcing a
            // layout pass, since every position and size is set by hand.
            base.SuspendLayout();
            this.m_txtWork1.Location = new Point(12, 12);
            this.m_txtWork1.Multiline = true;
            this.m_txtWork1.ReadOnly = true;
            this.m_txtWork1.Size = new Size(400, 40);
            this.m_txtErrorMessage.Location = new Point(12, 60);
            this.m_txtErrorMessage.Multiline = true;
            this.m_txtErrorMessage.ReadOnly = true;
            this.m_txtErrorMessage.Size = new Size(400, 60);
            this.m_txtSols.Location = new Point(12, 128);
            this.m_txtSols.Multiline = true;
            this.m_txtSols.ReadOnly = true;
            this.m_txtSols.Size = new Size(400, 50);
            // DialogResult OK makes the button close the modal form and return OK from ShowDialog;
            // AcceptButton lets Enter do the same.
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(300, 186);
            this.btnOK.Size = new Size(112, 23);
            this.btnOK.Text = "닫기";
            base.AcceptButton = this.btnOK;
            base.ClientSize = new Size(424, 220);
            base.Controls.Add(this.m_txtWork1);
            base.Controls.Add(this.m_txtErrorMessage);
            base.Controls.Add(this.m_txtSols);
            base.Controls.Add(this.btnOK);
            // A fixed border and no maximize or minimize boxes keep the hand-placed layout at 424
            // by 220.
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "주머니4 통합관리자 오류입니다.";
            base.ResumeLayout(false);
        }

        public static DialogResult Open(z4exResult pEX)
        {
            z4exResultUserView uv = new z4exResultUserView();
            uv.m_txtWork1.Text = pEX.R_Work1;
            uv.m_txtErrorMessage.Text = pEX.R_ErrorMessageOnly;
            uv.m_txtSols.Text = pEX.R_Solutions;
            // Blocks until the dialog is closed.
            return uv.ShowDialog();
        }
    }
}
