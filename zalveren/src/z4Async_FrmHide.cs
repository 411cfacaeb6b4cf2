/*
 * Keeps an invisible, borderless form open until other code sets IsClose. On Load the form moves
 * off-screen and hides itself. Its timer runs at the default 100 ms interval and closes the form
 * on the first tick after the flag becomes true. The setter of PParam stores a parameter object,
 * which nothing in this class reads.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace zalveren
{
    public partial class z4Async_FrmHide : Form
    {
        bool m_bIsClose = false;
        z4Async_parameter pParam;
        public z4Async_FrmHide()
        {
            InitializeComponent();
        }

        private void Frm_hide_Load(object sender, EventArgs e)
        {
            this.Left = -300;
            this.Top = -300;
            this.Hide();
        }

        internal z4Async_parameter PParam
        {
            get { return pParam; }
            set { pParam = value; }
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_bIsClose)
            {
                timer1.Enabled = false;
                this.Close();
            }
        }

        public bool IsClose
        {
            get { return m_bIsClose; }
            set { m_bIsClose = value; }
        }

        private void z4Async_FrmHide_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void z4Async_FrmHide_FormClosed(object sender, FormClosedEventArgs e)
        {

        }


    }
}
