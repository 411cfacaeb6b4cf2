using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using SUB_FORM;
using Xunit;

namespace PrireMex.Tests
{
    public class BrowseTests
    {
        // A folder of a few files and subfolders, on the server or on this machine.
        static string MakeFolder(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "docs", "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "pics"));
            File.WriteAllText(Path.Combine(dir, "readme.txt"), new string('r', 3000));
            File.WriteAllText(Path.Combine(dir, "docs", "b.txt"), "b");
            new System.Drawing.Bitmap(8, 8).Save(Path.Combine(dir, "top.png"));
            return dir;
        }

        static ListView List(frm_FTPMain main, string name) { return App.Field<ListView>(main, name); }

        static string[] Names(ListView list) { return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        // Double-clicks the item with this text, through the handler the list view calls.
        static void DoubleClick(frm_FTPMain main, string list, string text)
        {
            ListView lsv = List(main, list);
            ListViewItem item = lsv.Items.Cast<ListViewItem>().First(i => i.Text == text);
            lsv.EnsureVisible(item.Index);
            var at = item.Bounds;
            App.Call(main, list == "lsv_Local" ? "BasicListViewLocal_ItemDoubleClick" : "BasicListViewServer_ItemDoubleClick",
                lsv, new MouseEventArgs(MouseButtons.Left, 2, at.X + 2, at.Y + at.Height / 2, 0));
            App.Pump(300);
        }

        // Connects as the quick-connect button does after its dialog (whose port box stops at 100):
        // the connecting dialog, then the main window's set-up; its message box is answered.
        static frm_FTPMain Connect(FtpServer server)
        {
            frm_FTPMain main = App.StartMain();
            DataRow site = App.SiteRow(server.Port);
            site["SITE_KEY"] = "127.0.0.1";
            var wait = new frm_ConnectionWait { ConnectionRow = site };
            Assert.Equal(DialogResult.OK, wait.ShowDialog());
            Answered(() => App.Call(main, "_ConnectFTPSite", site, wait.FtpResult));
            Assert.True(App.WaitUntil(() => List(main, "lsv_Server").Items.Count > 0));
            return main;
        }

        // Clicks a toolbar or menu item and lets the window update.
        static void Click(frm_FTPMain main, string key)
        {
            App.ClickTool(main, key);
            App.Pump(200);
        }

        // Runs open() and closes each message box it shows.
        static void Answered(Action open)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
                        f.Close();
                };
                timer.Start();
                open();
            }
        }

        static void Close(frm_FTPMain main)
        {
            App.Call(main, "_CloseFtpConnection");
            main.Close();
        }

        // The local tree fills a folder on expand; double-click enters a folder and ".." goes up,
        // the navigation bar following.
        [Fact]
        public void LocalPaneBrowsesFolders()
        {
            string dir = MakeFolder(Path.Combine(App.BaseDir, "local-" + Guid.NewGuid().ToString("N")));
            frm_FTPMain main = App.StartMain();
            try
            {
                App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", dir);
                App.Pump(300);
                UltraTreeNode node = App.Field<UltraTree>(main, "Tree_Local").SelectedNodes[0];
                Assert.Empty(node.Nodes.Cast<UltraTreeNode>());
                node.Expanded = true;
                Assert.Equal(new[] { "docs", "pics" }, node.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).OrderBy(n => n));

                DoubleClick(main, "lsv_Local", "docs");
                Assert.Equal(Path.Combine(dir, "docs"), App.Unix(main.GetLocalPath()));
                Assert.Equal(new[] { "..", "sub", "b.txt" }, Names(List(main, "lsv_Local")));
                Assert.Equal("docs", App.Field<UltraNavigationBar>(main, "NavigationBar_Local").Text.Trim());

                DoubleClick(main, "lsv_Local", "..");
                Assert.Equal(dir, App.Unix(main.GetLocalPath()));

                // An image opens with the system's opener (here a fake xdg-open that records its argument).
                using (var opener = new FakeOpener())
                {
                    DoubleClick(main, "lsv_Local", "top.png");
                    Assert.Equal(Path.Combine(dir, "top.png"), opener.Opened());
                }
            }
            finally { main.Close(); }
        }

        // The server tree fills a folder on expand; double-click enters a folder, ".." goes up,
        // the path history keeps both; a server image opens from its cached thumbnail copy.
        [Fact]
        public void ServerPaneBrowsesFoldersAndOpensACachedImage()
        {
            // The site's thumbnail cache starts empty (other tests fill it for the same site name).
            string cacheDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ImageCache");
            if (Directory.Exists(cacheDir)) Directory.Delete(cacheDir, true);
            using (var server = new FtpServer())
            {
                MakeFolder(server.Dir);
                frm_FTPMain main = Connect(server);
                try
                {
                    UltraTreeNode docs = App.Field<UltraTree>(main, "Tree_Server").GetNodeByKey("/docs");
                    Assert.Empty(docs.Nodes.Cast<UltraTreeNode>());
                    docs.Expanded = true;
                    Assert.True(App.WaitUntil(() => docs.Nodes.Cast<UltraTreeNode>().Any(n => n.Text == "sub")));

                    DoubleClick(main, "lsv_Server", "docs");
                    Assert.True(App.WaitUntil(() => Names(List(main, "lsv_Server")).Contains("b.txt")));
                    Assert.Equal("/docs", main.GetServerPath());
                    DoubleClick(main, "lsv_Server", "..");
                    Assert.True(App.WaitUntil(() => Names(List(main, "lsv_Server")).Contains("readme.txt")));
                    Assert.Equal("/", main.GetServerPath());
                    Assert.DoesNotContain("..", Names(List(main, "lsv_Server")));
                    var history = App.Field<ComboBox>(main, "cbo_FtpHistory");
                    Assert.Contains("/docs", history.Items.Cast<object>().Select(i => i.ToString()));

                    // The thumbnail view caches the image.
                    Click(main, "TOOLBUTTON_THUMBNAIL_LIST");
                    Assert.True(App.WaitUntil(() => ThumbnailShown(main, "top.png")));
                    // The cached copy is recorded (the thumbnail session and the completion log both
                    // write the cache index, each in its own time).
                    Assert.True(App.WaitUntil(() =>
                    {
                        var cache = new USER_API.ImageCacheData();
                        cache.LoadCache();
                        cache.InsertTempCacheLog();
                        return File.Exists(cache.GetCachePath("/top.png"));
                    }));
                    string copy = Path.Combine(App.BaseDir, "tempthumbnail", "top.png");
                    File.Delete(copy);
                    using (var opener = new FakeOpener())
                    {
                        DoubleClick(main, "lsv_Server", "top.png");
                        Assert.True(File.Exists(copy));
                        Assert.Equal(App.Unix(copy), opener.Opened());
                    }
                }
                finally { Close(main); }
            }
        }

        // Whether the server list shows the thumbnail of this item (its image slot is keyed so).
        static bool ThumbnailShown(frm_FTPMain main, string name)
        {
            ListViewItem item = List(main, "lsv_Server").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
            return item != null && UI_API.ImageListManager.Instance.ThumbNailServer.Images.Keys.Contains("Thumbnail_" + item.Tag);
        }

        static string[] Sorted(frm_FTPMain main, string list, int column)
        {
            App.Call(main, list + "_ColumnClick", List(main, list), new ColumnClickEventArgs(column));
            return Names(List(main, list));
        }

        // A click on a column header sorts by it, a second click turns the order round;
        // ".." stays first.
        [Fact]
        public void ListsSortByAColumn()
        {
            using (var server = new FtpServer())
            {
                MakeFolder(server.Dir);
                // Made before the window opens, so the local tree finds it.
                string dir = MakeFolder(Path.Combine(App.BaseDir, "sort-" + Guid.NewGuid().ToString("N")));
                frm_FTPMain main = Connect(server);
                try
                {
                    DoubleClick(main, "lsv_Server", "docs");
                    File.WriteAllText(Path.Combine(server.Dir, "docs", "a.txt"), new string('a', 5000));
                    Click(main, "MAINMENU_EDIT_REFRESH");
                    Assert.True(App.WaitUntil(() => Names(List(main, "lsv_Server")).Contains("a.txt")));
                    Assert.Equal(new[] { "..", "b.txt", "a.txt", "sub" }, Sorted(main, "lsv_Server", 0));
                    Assert.Equal(new[] { "..", "sub", "a.txt", "b.txt" }, Sorted(main, "lsv_Server", 0));
                    Assert.Equal(new[] { "..", "sub", "b.txt", "a.txt" }, Sorted(main, "lsv_Server", 1));

                    App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", dir);
                    App.Pump(300);
                    Assert.Equal(dir, App.Unix(main.GetLocalPath()));
                    Assert.Equal(new[] { "..", "docs", "pics", "top.png", "readme.txt" }, Sorted(main, "lsv_Local", 1));
                    Assert.Equal(new[] { "..", "readme.txt", "top.png", "docs", "pics" }, Sorted(main, "lsv_Local", 1));
                }
                finally { Close(main); }
            }
        }

        // The view modes; the thumbnail view shows local images and fetches the server's
        // through the thumbnail session into the thumbnail cache.
        [Fact]
        public void ViewModesAndThumbnails()
        {
            using (var server = new FtpServer())
            {
                MakeFolder(server.Dir);
                frm_FTPMain main = Connect(server);
                try
                {
                    App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", MakeFolder(Path.Combine(App.BaseDir, "view-" + Guid.NewGuid().ToString("N"))));
                    App.Pump(300);
                    Click(main, "TOOLBUTTON_LISTVIEW_LIST");
                    Assert.Equal(View.List, List(main, "lsv_Server").View);
                    Click(main, "TOOLBUTTON_LISTVIEW_ICON");
                    Assert.Equal(View.LargeIcon, List(main, "lsv_Local").View);
                    Click(main, "TOOLBUTTON_LISTVIEW_DETAIL");
                    Assert.Equal(View.Details, List(main, "lsv_Server").View);

                    Click(main, "TOOLBUTTON_THUMBNAIL_LIST");
                    Assert.True(App.WaitUntil(() => ThumbnailShown(main, "top.png")));
                    ListViewItem local = List(main, "lsv_Local").Items.Cast<ListViewItem>().First(i => i.Text == "top.png");
                    Assert.True(App.WaitUntil(() => UI_API.ImageListManager.Instance.ThumbNailLocal.Images.Keys.Contains("Thumbnail_" + local.Tag)));
                    string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ImageCache", "127.0.0.1");
                    Assert.NotEmpty(Directory.GetFiles(cache, "*.cimg"));
                }
                finally { Close(main); }
            }
        }

        // The two panes dock side by side (vertical) or one above the other (horizontal).
        [Fact]
        public void LayoutTurnsHorizontalAndVertical()
        {
            frm_FTPMain main = App.StartMain();
            try
            {
                Func<int> dx = () => List(main, "lsv_Server").PointToScreen(System.Drawing.Point.Empty).X - List(main, "lsv_Local").PointToScreen(System.Drawing.Point.Empty).X;
                Click(main, "TOOLBARBUTTON_LAYOUT_HORIZONTAL");
                Assert.Equal(0, dx());
                Assert.Equal(USER_API.FTPUILAYOUT.LAYOUT_HORIZONTAL, USER_API.EnvironmentConfig.Instance.UiLayout);
                Click(main, "TOOLBARBUTTON_LAYOUT_VERTICAL");
                Assert.True(dx() > 100);
                Assert.Equal(USER_API.FTPUILAYOUT.LAYOUT_VERTICAL, USER_API.EnvironmentConfig.Instance.UiLayout);
            }
            finally { main.Close(); }
        }

        // Refresh (F5) shows what changed on the server; select all / invert / clear leave ".." out.
        [Fact]
        public void RefreshAndSelection()
        {
            using (var server = new FtpServer())
            {
                MakeFolder(server.Dir);
                frm_FTPMain main = Connect(server);
                try
                {
                    ListView lsv = List(main, "lsv_Server");
                    DoubleClick(main, "lsv_Server", "docs");
                    File.WriteAllText(Path.Combine(server.Dir, "docs", "new.txt"), "n");
                    main.ActiveControl = lsv;
                    Click(main, "MAINMENU_EDIT_REFRESH");
                    Assert.True(App.WaitUntil(() => Names(lsv).Contains("new.txt")));
                    Click(main, "MAINMENU_EDIT_SELECT_ALL");
                    Assert.Equal(new[] { "sub", "b.txt", "new.txt" }, lsv.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
                    lsv.Items[1].Selected = false;
                    Click(main, "MAINMENU_EDIT_SELECT_INVERSE");
                    Assert.Equal(new[] { "sub" }, lsv.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
                    Click(main, "MAINMENU_EDIT_SELECT_CLEAR");
                    Assert.Empty(lsv.SelectedItems);
                }
                finally { Close(main); }
            }
        }

        // Connecting trims the site's thumbnail cache: files past the kept days go, with their
        // index rows; fresh ones stay.
        [Fact]
        public void ExpiredThumbnailsAreDeletedOnConnect()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ImageCache", "127.0.0.1");
            Directory.CreateDirectory(dir);
            string old = Path.Combine(dir, "old.cimg"), fresh = Path.Combine(dir, "fresh.cimg");
            File.WriteAllText(old, "o");
            File.WriteAllText(fresh, "f");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-30));
            FTP_API.FTPSessionManager.Instance.MainFtpSession.Account = "127.0.0.1";
            USER_API.ThumbNailCacheLog.Instance.InsertCacheLog("/old.png", old);
            USER_API.ThumbNailCacheLog.Instance.InsertCacheLog("/fresh.png", fresh);
            var cache = new USER_API.ImageCacheData();
            cache.LoadCache();
            cache.InsertTempCacheLog();

            using (var server = new FtpServer())
            {
                MakeFolder(server.Dir);
                Close(Connect(server));
            }
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(fresh));
            cache.LoadCache();
            Assert.Equal("", cache.GetCachePath("/old.png"));
            Assert.Equal(fresh, cache.GetCachePath("/fresh.png"));
        }
    }
}