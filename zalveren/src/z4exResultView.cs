/*
 * Shows a captured exception report and, for non-admin runs, ships the default log file to FTP and
 * hands the report to a registered callback. Open picks the detailed admin form or the user view,
 * then calls UploadNInsertLogEx, which rewrites R_LogFileName into the three-part
 * "name;remote;ver:" form that the admin form's double-click handler later splits. A separate
 * attribute class keeps a static pool of message and solution arrays keyed by error value.
 */
namespace zalveren
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using renteNex;

    public class z4exResultView : Form
    {
        private IContainer components = null;
        private TextBox m_txtWork1;
        private Label label1;
        private Label label2;
        private TextBox m_txtMethodName1;
        private TextBox m_txtWork2;
        private Label label3;
        private TextBox m_txtMethodName2;
        private Label label4;
        private TextBox m_txtStackZ4;
        private TextBox m_txtStackEx;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox m_txtSols;
        private Label label8;
        private TextBox m_txtExceptionType;
        private Label label9;
        private TextBox m_txtErrorMessage;
        private TextBox m_txtLogFileName;
        private Label label10;
        private TextBox m_txtLocalLogFile;
        private static string m_logPreFix = "";

        /// <summary>
        /// Static hook shared by every caller; Open uploads only when it is set, but
        /// UploadNInsertLogEx invokes it without a null check, so it must be assigned before
        /// calling that method directly.
        /// </summary>
        public static z4exResultView.DEL_InsertExceptionInfo delImp_InsertExceptionInfo = null;
        public delegate void DEL_InsertExceptionInfo(z4exResult pEXRV);
        /// <summary>
        /// Builds the remote name: an empty R_LogFileName gets LogPreFix plus a timestamp and ".",
        /// otherwise R_LogFileName itself is the prefix. For example, "abc_" with default log
        /// "z4.log" uploads as "abc_z4.log".
        /// </summary>
        public static void UploadNInsertLogEx(z4exResult pEX)
        {
            string f = Z4Log.GetFileNameByLogChannel(LogChannel.Default);
            if (pEX.R_LogFileName.Length == 0)
            {
                f = LogPreFix + Z4Utility.DateFormat(DateTime.Now, Z4Utility.e_GDP.NS_14D) + "." + f;
            }
            else
            {
                f = pEX.R_LogFileName + f;
            }
            z4File.UploadToFtp(f, Z4Log.GetLogDir() + Z4Log.GetFileNameByLogChannel(LogChannel.Default));
            z4exResult result = pEX;
            // Appends the uploaded name and version, e.g. "abc_;abc_z4.log;ver:1.0", giving
            // exactly three ';' parts with the remote name in the middle.
            result.R_LogFileName = result.R_LogFileName + ";" + f + ";ver:" + m_CurVer;
            delImp_InsertExceptionInfo(pEX);
        }

        public static string LogPreFix
        {
            get
            {
                return m_logPreFix;
            }
            set
            {
                m_logPreFix = value;
            }
        }
        
        public static string m_CurVer = "";

        public z4exResultView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Admins see every field of the report, and the result stays OK whatever ShowDialog
        /// returns. Everyone else gets the user view's result. Only non-admin runs upload.
        /// </summary>
        public static DialogResult Open(z4exResult pEX)
        {
            DialogResult result = DialogResult.OK;
            if (!Z4CommandLine.IsExist(eCL.Admin))
            {
                result = z4exResultUserView.Open(pEX);
            }
            else
            {
                z4exResultView rv = new z4exResultView();
                rv.m_txtWork1.Text = pEX.R_Work1;
                rv.m_txtMethodName1.Text = pEX.R_MethodName1;
                rv.m_txtExceptionType.Text = pEX.R_ExceptionType;
                rv.m_txtWork2.Text = pEX.R_Work2;
                rv.m_txtMethodName2.Text = pEX.R_MethodName2;
                rv.m_txtErrorMessage.Text = pEX.R_ErrorMessage;
                rv.m_txtSols.Text = pEX.R_Solutions;
                rv.m_txtStackZ4.Text = pEX.R_StackTraceZ4;
                rv.m_txtStackEx.Text = pEX.R_StackTraceEx;
                rv.m_txtLogFileName.Text = pEX.R_LogFileName;
                rv.ShowDialog();
            }
            if ((delImp_InsertExceptionInfo != null) && (!Z4CommandLine.IsExist(eCL.Admin)))
            {
                UploadNInsertLogEx(pEX);
            }
            return result;
        }

        /// <summary>
        /// Disposes designer-owned components before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout. The placeholder texts are overwritten by Open, and the log-name box's
        /// DoubleClick is wired to the download handler here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(z4exResultView));
            this.m_txtWork1 = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.m_txtMethodName1 = new TextBox();
            this.m_txtWork2 = new TextBox();
            this.label3 = new Label();
            this.m_txtMethodName2 = new TextBox();
            this.label4 = new Label();
            this.m_txtStackZ4 = new TextBox();
            this.m_txtStackEx = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.m_txtSols = new TextBox();
            this.label8 = new Label();
            this.m_txtExceptionType = new TextBox();
            this.label9 = new Label();
            this.m_txtErrorMessage = new TextBox();
            this.m_txtLogFileName = new TextBox();
            this.label10 = new Label();
            this.m_txtLocalLogFile = new TextBox();
            base.SuspendLayout();
            this.m_txtWork1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtWork1.Location = new Point(0xac, 10);
            this.m_txtWork1.Multiline = true;
            this.m_txtWork1.Name = "m_txtWork1";
            this.m_txtWork1.Size = new Size(0x1bb, 40);
            this.m_txtWork1.TabIndex = 0;
            this.m_txtWork1.Text = "주문바꾸기(OS_UOSChange)";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x99, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "다음 작업이 실패 했습니다.";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x1c, 0x3b);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x69, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "작업중 메서드네임";
            this.m_txtMethodName1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtMethodName1.Location = new Point(0x8b, 0x38);
            this.m_txtMethodName1.Name = "m_txtMethodName1";
            this.m_txtMethodName1.Size = new Size(0x1dc, 0x15);
            this.m_txtMethodName1.TabIndex = 3;
            this.m_txtMethodName1.Text = "시작점 메서드 네임";
            this.m_txtWork2.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtWork2.Location = new Point(0x84, 110);
            this.m_txtWork2.Multiline = true;
            this.m_txtWork2.Name = "m_txtWork2";
            this.m_txtWork2.Size = new Size(0x1e3, 0x27);
            this.m_txtWork2.TabIndex = 4;
            this.m_txtWork2.Text = "에러 코드(e_ee enumvalue)";
            this.label3.Location = new Point(13, 0x71);
            this.label3.Name = "label3";
            this.label3.Size = new Size(120, 0x24);
            this.label3.TabIndex = 5;
            this.label3.Text = "오류 발생은 다음 작업중에 생겼습니다.";
            this.m_txtMethodName2.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtMethodName2.Location = new Point(0xd1, 0x9b);
            this.m_txtMethodName2.Name = "m_txtMethodName2";
            this.m_txtMethodName2.Size = new Size(0x197, 0x15);
            this.m_txtMethodName2.TabIndex = 7;
            this.m_txtMethodName2.Text = "error가 난 네임";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x19, 0x9e);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xb2, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "오류가 난 메서드네임 (throw키)";
            this.m_txtStackZ4.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtStackZ4.Location = new Point(15, 0x195);
            this.m_txtStackZ4.Multiline = true;
            this.m_txtStackZ4.Name = "m_txtStackZ4";
            this.m_txtStackZ4.ScrollBars = ScrollBars.Both;
            this.m_txtStackZ4.Size = new Size(600, 0x6b);
            this.m_txtStackZ4.TabIndex = 8;
            this.m_txtStackZ4.Text = "z4 스택";
            this.m_txtStackEx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.m_txtStackEx.Location = new Point(12, 530);
            this.m_txtStackEx.Multiline = true;
            this.m_txtStackEx.Name = "m_txtStackEx";
            this.m_txtStackEx.ScrollBars = ScrollBars.Both;
            this.m_txtStackEx.Size = new Size(0x25b, 0x99);
            this.m_txtStackEx.TabIndex = 9;
            this.m_txtStackEx.Text = "제네릭 스택";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 0x186);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x2a, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "z4스택";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 0x203);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x4d, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "Generic 스택";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(14, 0x105);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x29, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "해결책";
            this.m_txtSols.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtSols.Location = new Point(0x10, 0x114);
            this.m_txtSols.Multiline = true;
            this.m_txtSols.Name = "m_txtSols";
            this.m_txtSols.Size = new Size(600, 70);
            this.m_txtSols.TabIndex = 12;
            this.m_txtSols.Text = "해결책";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(13, 0x56);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x51, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "오류발생 종류";
            this.m_txtExceptionType.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtExceptionType.Location = new Point(100, 0x53);
            this.m_txtExceptionType.Name = "m_txtExceptionType";
            this.m_txtExceptionType.Size = new Size(0x203, 0x15);
            this.m_txtExceptionType.TabIndex = 15;
            this.m_txtExceptionType.Text = "일반, 비동기, 서버";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(14, 0xb3);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x41, 12);
            this.label9.TabIndex = 0x10;
            this.label9.Text = "오류메세지";
            this.m_txtErrorMessage.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtErrorMessage.Location = new Point(0x10, 0xc2);
            this.m_txtErrorMessage.Multiline = true;
            this.m_txtErrorMessage.Name = "m_txtErrorMessage";
            this.m_txtErrorMessage.Size = new Size(600, 0x40);
            this.m_txtErrorMessage.TabIndex = 0x11;
            this.m_txtErrorMessage.Text = "에러메세지";
            this.m_txtLogFileName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtLogFileName.Location = new Point(0x65, 0x162);
            this.m_txtLogFileName.Name = "m_txtLogFileName";
            this.m_txtLogFileName.Size = new Size(0x203, 0x15);
            this.m_txtLogFileName.TabIndex = 0x13;
            this.m_txtLogFileName.Text = "압축된 로그 파일 이름";
            this.m_txtLogFileName.DoubleClick += new EventHandler(this.m_txtLogFileName_DoubleClick);
            this.m_txtLogFileName.TextChanged += new EventHandler(this.m_txtLogFileName_TextChanged);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(14, 0x165);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x39, 12);
            this.label10.TabIndex = 0x12;
            this.label10.Text = "로그 네임";
            this.m_txtLocalLogFile.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.m_txtLocalLogFile.Location = new Point(100, 0x17a);
            this.m_txtLocalLogFile.Name = "m_txtLocalLogFile";
            this.m_txtLocalLogFile.Size = new Size(0x203, 0x15);
            this.m_txtLocalLogFile.TabIndex = 20;
            this.m_txtLocalLogFile.Text = "다운된 로그 경로- 위 텍스트 박스 더블 클릭 시 다운";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(0x273, 0x2b8);
            base.Controls.Add(this.m_txtLocalLogFile);
            base.Controls.Add(this.m_txtLogFileName);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.m_txtErrorMessage);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.m_txtExceptionType);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.m_txtSols);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.m_txtStackEx);
            base.Controls.Add(this.m_txtStackZ4);
            base.Controls.Add(this.m_txtMethodName2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.m_txtWork2);
            base.Controls.Add(this.m_txtMethodName1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.m_txtWork1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "z4exResultView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "z4exResultView";
            base.Load += new EventHandler(this.z4exResultView_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Expects the three-part text written by UploadNInsertLogEx. Any other part count, such as
        /// a prefix that itself contains ';', makes the double-click do nothing.
        /// </summary>
        private void m_txtLogFileName_DoubleClick(object sender, EventArgs e)
        {
            string[] spilit = this.m_txtLogFileName.Text.Split(";".ToCharArray());
            if (spilit == null || spilit.Length != 3)
            {
                return;
            }
            string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Resolves the remote name under the roaming AppData folder. GetFullPath collapses
            // "..", so a name like "..\x" resolves outside and is rejected by the check below.
            string appPath = Path.GetFullPath(Path.Combine(baseDir, spilit[1]));
            // The trailing separator stops a sibling folder such as "...\Roaming2" from passing a
            // prefix test against "...\Roaming".
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!appPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Z4Utility.DownloadFileFromUrl("ftp://z4img1.synelin.example/Zoomoney4Pack/" + spilit[1], appPath);
            this.m_txtLocalLogFile.Text = appPath;
            // Opens the downloaded file with the shell's default handler for its extension.
            Process.Start(appPath);
        }

        private void m_txtLogFileName_TextChanged(object sender, EventArgs e)
        {
        }
        
        private void z4exResultView_Load(object sender, EventArgs e)
        {
        }
    }

    public class z4error
    {
        public z4error()
        {
        }
    }

    public class z4errorMsgsAttribute : Attribute
    {
        private e_Z4ERROR_MSG[] m_pMSGs;
        private e_Z4ERROR_SOL[] m_pSOLs;

        public z4errorMsgsAttribute(params e_Z4ERROR_MSG[] pMSGS)
        {
            
        }

        public z4errorMsgsAttribute(params e_Z4ERROR_SOL[] pSOLS)
        {
        }

        public z4errorMsgsAttribute()
        {
        }

        /// <summary>
        /// Creates a pool entry only once per error value, so repeated Add calls replace arrays
        /// instead of failing on a duplicate key.
        /// </summary>
        private void AddKey(e_Z4ERROR pErr)
        {
            if (!z4errorMsgsAttribute.m_dicPool.ContainsKey(pErr))
            {
                z4errorMsgsAttribute.m_dicPool.Add(pErr, new z4errorMsgsAttribute());
            }
        }
        /// <summary>
        /// Messages and solutions live on the same pooled entry. Setting one leaves the other
        /// untouched.
        /// </summary>
        private void Add(e_Z4ERROR pErr, e_Z4ERROR_MSG[] pMSGS)
        {
            this.AddKey(pErr);
            z4errorMsgsAttribute.m_dicPool[pErr].m_pMSGs = pMSGS;
        }

        private void Add(e_Z4ERROR pErr, e_Z4ERROR_SOL[] pSOL)
        {
            this.AddKey(pErr);
            z4errorMsgsAttribute.m_dicPool[pErr].m_pSOLs = pSOL;
        }

        /// <summary>
        /// Static, so every instance of the attribute reads and writes this one dictionary.
        /// </summary>
        private static Dictionary<e_Z4ERROR, z4errorMsgsAttribute> m_dicPool = new Dictionary<e_Z4ERROR, z4errorMsgsAttribute>();

    }
}
