namespace zalveren
{
    partial class z4Async_FrmHide
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(z4Async_FrmHide));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // z4Async_FrmHide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(187, 112);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "z4Async_FrmHide";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "주머니 작업중";
            this.Load += new System.EventHandler(this.Frm_hide_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.z4Async_FrmHide_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.z4Async_FrmHide_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer timer1;
    }
}
