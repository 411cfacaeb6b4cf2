using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using SUB_FORM;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PrireMex.Tests
{
    public class SettingsTests
    {
        // P27: the server list's right-click menu follows the connection and the selection.
        [Fact]
        public void ServerMenuItemsFollowConnectionAndSelection()
        {
            using (var server = new FtpServer())
            {
                File.WriteAllText(Path.Combine(server.Dir, "a.txt"), "a");
                frm_FTPMain main = App.StartMain();
                using (Timer boxes = OkBoxes())
                try
                {
                    ListView list = App.Field<ListView>(main, "lsv_Server");
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_DOWNLOAD").Enabled);
                    Assert.False(Popup(main, list, "TOOLBUTTON_NEWFOLDER").Enabled);

                    App.Modal<frm_ConnectSite, int>(() => { App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"); return 0; }, d =>
                    {
                        App.Field<UltraTextEditor>(d, "txt_FtpIP").Text = "127.0.0.1";
                        App.Field<UltraTextEditor>(d, "txt_UserId").Text = FtpServer.User;
                        App.Field<UltraTextEditor>(d, "txt_UserPass").Text = FtpServer.Pass;
                        App.Field<UltraNumericEditor>(d, "txt_Port").Value = server.Port;
                        App.Field<Button>(d, "cmd_Connect").PerformClick();
                    });
                    Assert.True(App.WaitUntil(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == "a.txt")));
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_DOWNLOAD").Enabled);
                    Assert.True(Popup(main, list, "TOOLBUTTON_NEWFOLDER").Enabled);

                    list.Items.Cast<ListViewItem>().First(i => i.Text == "a.txt").Selected = true;
                    foreach (string key in new[] { "TOOLBUTTON_FTP_DOWNLOAD", "TOOLBUTTON_DELETE", "TOOLBUTTON_RENAME" })
                        Assert.True(Popup(main, list, key).Enabled, key);
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_UPLOAD").Available);
                    App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
                }
                finally { main.Close(); }
            }
        }

        /// <summary>Answers OK to each message box while the timer runs.</summary>
        static Timer OkBoxes()
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    App.AllControls(box).OfType<Button>().First().PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>Right-clicks the control and returns the item of the popup menu that shows.</summary>
        static ToolStripItem Popup(frm_FTPMain main, Control control, string key)
        {
            control.Focus();
            App.Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            var tools = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main");
            var menu = App.Field<ContextMenuStrip>(tools.Tools["POPUPTOOL_COMMON_UI"], "m_contextMenu");
            App.Pump(100);
            menu.Close();
            return menu.Items.Find(key, false).First();
        }
    }
}
