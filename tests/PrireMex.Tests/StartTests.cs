/*
 * Drives the application's start-up end to end. A splash form is shown, App.StartMain opens the
 * main window, and the test checks that the splash is disposed, the server tree is empty and the
 * local tree is filled. It then browses to a fresh folder, sets a known window position and closes
 * the window. Finally it reloads the application settings from disk and starts again, to see that
 * the bounds and the local path come back.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using SUB_FORM;
using Xunit;

namespace PrireMex.Tests
{
    public class StartTests
    {
        // The splash gives way to the main window; closing saves its place and start folder,
        // and the next start restores them.
        [Fact]
        public void MainWindowOpensAndComesBackWhereItWasLeft()
        {
            string start = Path.Combine(App.BaseDir, "start-folder");
            Directory.CreateDirectory(start);
            File.WriteAllText(Path.Combine(start, "a.txt"), "a");

            var splash = new frm_about { SetSplashWindow = true };
            splash.Show();
            frm_FTPMain main = App.StartMain();
            Assert.True(splash.IsDisposed);
            Assert.NotNull(main.MainMenuStrip);
            Assert.Empty(App.Field<UltraTree>(main, "Tree_Server").Nodes.Cast<object>());
            Assert.NotEmpty(App.Field<UltraTree>(main, "Tree_Local").Nodes.Cast<object>());

            App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", start);
            App.Pump(300);
            // TrimEnd and App.Unix bring both paths to one form so the folder reported by
            // GetLocalPath can be compared with the combined path.
            Assert.Equal(start.TrimEnd('/'), App.Unix(main.GetLocalPath()));
            Assert.Contains(App.Field<ListView>(main, "lsv_Local").Items.Cast<ListViewItem>(), i => i.Text == "a.txt");
            // The window is made Normal first, so the Bounds set next apply to the restored window
            // rather than to a maximized one.
            main.WindowState = FormWindowState.Normal;
            main.Bounds = new Rectangle(40, 50, 900, 640);
            main.Close();
            App.Pump(200);

            var settings = (ApplicationSettingsBase)Type.GetType("PrireMex.Properties.Settings, PrireMex")
                .GetProperty("Default").GetValue(null, null);
            // Reload drops the in-memory settings values, so the second start reads what closing
            // saved, not values still held in memory.
            settings.Reload();
            frm_FTPMain again = App.StartMain();
            try
            {
                Assert.Equal(new Rectangle(40, 50, 900, 640), again.Bounds);
                Assert.Equal(start.TrimEnd('/'), App.Unix(again.GetLocalPath()));
            }
            finally { again.Close(); }
        }
    }
}
