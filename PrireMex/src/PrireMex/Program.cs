/*
 * Shows the about form as a splash screen that fades in, then runs the main FTP form's message
 * loop.
 */
using System;
using System.Windows.Forms;
using SUB_FORM;
using System.Threading;

namespace PrireMex
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frm_about splash = new frm_about();
            splash.SetSplashWindow = true;
            splash.Opacity = 0.0;
            splash.Show();

            // 101 steps of 0.01 raise the opacity from 0.0 to about 1.0, with 5 ms sleeps, and
            // DoEvents keeps the splash repainting.
            for (int i = 0; i <= 100; i++)
            {
                splash.Opacity += 0.01;
                Thread.Sleep(5);
                Application.DoEvents();
            }

            Application.Run(new frm_FTPMain());
        }
    }
}
