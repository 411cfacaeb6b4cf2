using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FTP_API;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using SUB_FORM;
using Xunit;

namespace PrireMex.Tests
{
    public class ImageHostingTests : IClassFixture<ImageHostingTests.Hosting>
    {
        /// <summary>The FTP server and the hosting stand-in (stubs/ImageHosting) for its account.</summary>
        public sealed class Hosting : IDisposable
        {
            internal readonly FtpServer Ftp = new FtpServer();
            readonly Process m_process;

            public Hosting()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                string script = Path.GetFullPath(Path.Combine(App.BaseDir, "../../../../../stubs/ImageHosting/hosting.py"));
                m_process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                    script + " " + port + " " + FtpServer.User + " " + FtpServer.Pass + " " + Ftp.Dir) { UseShellExecute = false });
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", port)) break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                // Mono's WebRequest takes its proxy from http_proxy at the first request: the program's
                // URLs then go, unchanged, to the stand-in.
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            }

            public void Dispose()
            {
                m_process.Kill();
                m_process.WaitForExit();
                Ftp.Dispose();
            }
        }

        readonly Hosting m_hosting;

        public ImageHostingTests(Hosting hosting)
        {
            m_hosting = hosting;
        }

        // Opens the File menu's login as a user does, fills the dialog and presses OK (then Cancel, if it
        // stays open); returns the texts of the message boxes shown meanwhile, each answered.
        static List<string> LogIn(frm_FTPMain main, string id, string pass)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(App.Field<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                // (App.ClickTool finds no menu item under Mono: ToolStripItemCollection.Find skips drop-downs.)
                var file = (ToolStripMenuItem)main.MainMenuStrip.Items["MAINMENU_FILE"];
                App.Modal<frm_ImageHostingLogin, object>(() => { file.DropDownItems["MAINMENU_FILE_IMAGEHOST"].PerformClick(); return null; }, dialog =>
                {
                    App.Field<TextBox>(dialog, "txt_UserId").Text = id;
                    App.Field<TextBox>(dialog, "txt_UserPass").Text = pass;
                    App.Field<Button>(dialog, "cmd_OK").PerformClick();
                    if (dialog.DialogResult == DialogResult.None) App.Field<Button>(dialog, "cmd_Cancel").PerformClick();
                });
            }
            return texts;
        }

        static string Label(frm_FTPMain main, string name)
        {
            return App.Field<UltraLabel>(main, name).Text;
        }

        // The File menu's login checks the account with the hosting service, connects to its FTP
        // server and shows the hosting tab; refresh reads the space again; the server list's popup
        // copies an HTML tag for an image.
        [Fact]
        public void LoginShowsHostingInfoRefreshesAndCopiesATag()
        {
            App.Settings(c => { c.ImageHostFtpServer = "127.0.0.1"; c.ImageHostFtpPort = m_hosting.Ftp.Port; });
            File.WriteAllText(Path.Combine(m_hosting.Ftp.Dir, "photo.jpg"), "jpeg");
            frm_FTPMain main = App.StartMain();
            try
            {
                Assert.Equal(new[] { "FTP 사이트에 연결 되었습니다" }, LogIn(main, FtpServer.User, FtpServer.Pass));
                Assert.True(FTPSessionManager.Instance.ImageHostFtp);
                Assert.True(App.Field<UltraTabControl>(main, "TabControl_Log").Tabs[2].Selected);
                Assert.Equal("Image 100M", Label(main, "lbl_ServiceName"));
                Assert.Equal("2027-12-31", Label(main, "lbl_EndDate"));
                Assert.Equal("총 10G 중 3G 사용중", Label(main, "lbl_UseTraffic"));
                Assert.Equal("총 100Mbyte 중 4byte 사용중", Label(main, "lbl_UseHardDisk"));

                File.WriteAllText(Path.Combine(m_hosting.Ftp.Dir, "more.txt"), "123456");
                App.Field<UltraButton>(main, "cmd_RefreshHostInfo").PerformClick();
                Assert.Equal("총 100Mbyte 중 10byte 사용중", Label(main, "lbl_UseHardDisk"));

                ListView list = App.Field<ListView>(main, "lsv_Server");
                Assert.True(App.WaitUntil(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == "photo.jpg")));
                list.Items.Cast<ListViewItem>().First(i => i.Text == "photo.jpg").Selected = true;
                main.ShowCommonPopupMenu(list.Name);
                var popup = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main").Tools["POPUPTOOL_COMMON_UI"];
                ContextMenuStrip menu = App.Field<ContextMenuStrip>(popup, "m_contextMenu");
                ToolStripItem copyTag = menu.Items.Find("TOOLBUTTON_COPYTAG", true)[0];
                Assert.True(copyTag.Available);
                copyTag.PerformClick();
                menu.Close();
                Assert.Equal("<img src=\"http://tester.imagehost.example/photo.jpg\">", Clipboard.GetText());
            }
            finally
            {
                App.Call(main, "_CloseFtpConnection");
                main.Close();
            }
        }

        // A wrong password or an empty field: the service's reason is shown, the dialog stays open and
        // nothing is connected.
        [Theory]
        [InlineData("secret-not")]
        [InlineData("")]
        public void RefusedLoginConnectsNothing(string pass)
        {
            frm_FTPMain main = App.StartMain();
            try
            {
                Assert.Equal(new[] { "아이디 또는 비밀번호가 맞지 않습니다" }, LogIn(main, FtpServer.User, pass));
                Assert.False(FTPSessionManager.Instance.MainFtpSession.Connected);
                Assert.False(App.Field<UltraTabControl>(main, "TabControl_Log").Tabs[2].Visible);
            }
            finally { main.Close(); }
        }

        // A space of 2 GB or more still fills the hosting tab's space bar in proportion.
        [Fact]
        public void LargeSpaceFillsTheBarInProportion()
        {
            frm_FTPMain main = App.StartMain();
            try
            {
                USER_API.ImageHostingUserInfo info = USER_API.ImageHostingUserInfo.Instance;
                foreach (var field in new[] { Tuple.Create("m_receiveSpace", 4096L), Tuple.Create("m_usedSpace", 1L << 30) })
                    info.GetType().GetField(field.Item1, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(info, field.Item2);
                App.Call(main, "_LoadImageHost");
                var bar = App.Field<Infragistics.Win.UltraWinProgressBar.UltraProgressBar>(main, "ProgressBar_Hard");
                Assert.Equal(4, bar.Maximum / bar.Value);
            }
            finally { main.Close(); }
        }
    }
}
