/*
 * Drives the FTP client's real windows as a user would and checks what they show or save. Each
 * test opens the main window and reaches menus, popups and dialogs through their private fields by
 * name, using the App helpers. App.Modal takes two lambdas: the first opens a dialog, and the
 * second fills that dialog in and closes it while it is shown. The settings tests share the saved
 * XML under LocalDB and the cached EnvironmentConfig singleton. Each one clears the singleton by
 * reflection before a fresh start and deletes the file afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using SUB_FORM;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PrireMex.Tests
{
    public class SettingsTests
    {
        // The server list's right-click menu and the File menu follow the connection and the selection.
        [Fact]
        public void ServerMenuItemsFollowConnectionAndSelection()
        {
            // The file written into the server's Dir is what the server list must show once
            // connected.
            using (var server = new FtpServer())
            {
                File.WriteAllText(Path.Combine(server.Dir, "a.txt"), "a");
                frm_FTPMain main = App.StartMain();
                // The timer answers message boxes for the whole try block, and it is disposed only
                // after the finally has closed main, so boxes raised while closing are answered
                // too.
                using (Timer boxes = OkBoxes())
                try
                {
                    ListView list = App.Field<ListView>(main, "lsv_Server");
                    // Before connecting, download, new folder and File > Close are all off.
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_DOWNLOAD").Enabled);
                    Assert.False(Popup(main, list, "TOOLBUTTON_NEWFOLDER").Enabled);
                    Assert.False(MenuItem(main, "MAINMENU_FILE", "MAINMENU_FILE_CLOSE").Enabled);

                    // The connect dialog is opened by the toolbar button and filled in while
                    // modal; the int result is unused.
                    App.Modal<frm_ConnectSite, int>(() => { App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"); return 0; }, d =>
                    {
                        App.Field<UltraTextEditor>(d, "txt_FtpIP").Text = "127.0.0.1";
                        App.Field<UltraTextEditor>(d, "txt_UserId").Text = FtpServer.User;
                        App.Field<UltraTextEditor>(d, "txt_UserPass").Text = FtpServer.Pass;
                        App.Field<UltraNumericEditor>(d, "txt_Port").Value = server.Port;
                        App.Field<Button>(d, "cmd_Connect").PerformClick();
                    });
                    // Connecting and listing finish later than the click, so the test waits for
                    // the server's file before checking any state.
                    Assert.True(App.WaitUntil(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == "a.txt")));
                    // Connected but with nothing selected, new folder and Close turn on while
                    // download stays off.
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_DOWNLOAD").Enabled);
                    Assert.True(Popup(main, list, "TOOLBUTTON_NEWFOLDER").Enabled);
                    Assert.True(MenuItem(main, "MAINMENU_FILE", "MAINMENU_FILE_CLOSE").Enabled);

                    // Selecting a file turns on the item commands.
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "a.txt").Selected = true;
                    foreach (string key in new[] { "TOOLBUTTON_FTP_DOWNLOAD", "TOOLBUTTON_DELETE", "TOOLBUTTON_RENAME" })
                        Assert.True(Popup(main, list, key).Enabled, key);
                    // Upload is checked through Available rather than Enabled, so on the server
                    // list it is hidden, not just greyed.
                    Assert.False(Popup(main, list, "TOOLBUTTON_FTP_UPLOAD").Available);
                    // Disconnects before the finally closes the window.
                    App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
                }
                finally { main.Close(); }
            }
        }

        // Settings chosen in the dialog are saved, come back after a restart and take effect.
        [Fact]
        public void SettingsAreSavedAndApplied()
        {
            // A dot-prefixed name and an ordinary one; with HiddenFileShow off, only the ordinary
            // one may be listed.
            string dir = Path.Combine(App.BaseDir, "p28");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, ".hidden"), "h");
            File.WriteAllText(Path.Combine(dir, "shown.txt"), "s");
            // The test starts from hidden files off and vertical layout, so every later assertion
            // sees a change.
            App.Settings(c => { c.HiddenFileShow = false; c.UiLayout = USER_API.FTPUILAYOUT.LAYOUT_VERTICAL; });
            frm_FTPMain main = App.StartMain();
            try
            {
                Assert.Equal(new[] { "shown.txt" }, LocalList(main, dir));
                // Vertical layout puts the two lists side by side, so they are not stacked yet.
                Assert.False(ListsStacked(main));
                App.Modal<frm_Envirment, int>(() => { MenuItem(main, "MAINMENU_CONFIG", "MAINMENU_CONFIG_ENVIROMENT").PerformClick(); return 0; }, f =>
                {
                    App.Field<CheckBox>(f, "chk_ShowHiddenFile").Checked = true;
                    App.Field<CheckBox>(f, "chk_SiteMapShow").Checked = true;
                    App.Field<UltraOptionSet>(f, "opt_uilayout").CheckedIndex = 1;
                    App.Field<TabControl>(f, "Tab_Envirment").SelectedIndex = 1;
                    // The restart check below expects SessionCount 4 for index 3.
                    App.Field<ComboBox>(f, "cbo_SessionCount").SelectedIndex = 3;
                    // The input dialog opens from the Add button while the environment dialog is
                    // still modal, hence the nested Modal.
                    App.Modal<frm_CommonInput, int>(() => { App.Field<Button>(f, "cmd_Add").PerformClick(); return 0; }, i =>
                    {
                        App.Field<TextBox>(i, "txt_Input").Text = "md";
                        App.Field<Button>(i, "cmd_OK").PerformClick();
                    });
                    App.Field<Button>(f, "cmd_OK").PerformClick();
                });
                // OK applies the layout at once, with no restart needed.
                Assert.True(ListsStacked(main));
            }
            finally { main.Close(); }
            string xml = File.ReadAllText(Path.Combine(App.BaseDir, "LocalDB", "envirmentConfig.xml"));
            // The entry typed as md must appear in the XML as text ending in /.MD just before a
            // tag, so it is not stored as typed.
            Assert.Contains("/.MD<", xml);

            // The next start shows the site manager first, then the hidden file and the layout.
            typeof(USER_API.EnvironmentConfig).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The singleton was cleared just above, so this window reloads every setting from the
            // saved XML.
            main = new frm_FTPMain();
            bool siteManager = false;
            // Show sits inside App.Modal because, with the site map set to show first, the site
            // manager opens modally during start. The opener then waits until the callback has
            // seen it and closed it.
            App.Modal<frm_SiteManager, bool>(() => { main.Show(); return App.WaitUntil(() => siteManager); },
                m => { siteManager = true; App.Field<Button>(m, "cmd_Close").PerformClick(); });
            try
            {
                Assert.True(siteManager);
                // After the reload, the hidden file is listed, combo index 3 comes back as 4
                // sessions, and the layout stays horizontal.
                Assert.Equal(new[] { ".hidden", "shown.txt" }, LocalList(main, dir));
                Assert.Equal(4, USER_API.EnvironmentConfig.Instance.SessionCount);
                Assert.True(ListsStacked(main));
            }
            finally
            {
                main.Close();
                // Deleting the saved file keeps these choices from carrying into other tests.
                File.Delete(Path.Combine(App.BaseDir, "LocalDB", "envirmentConfig.xml"));
            }
        }

        // About shows the program's name; a Help link is handed to the system's opener.
        [Fact]
        public void AboutShowsAndHelpLinkGoesToTheOpener()
        {
            // FakeOpener records what the program hands to the system's opener; Opened returns it,
            // and it is disposed in the finally.
            var opener = new FakeOpener();
            frm_FTPMain main = App.StartMain();
            try
            {
                string title = null;
                App.Modal<frm_about, object>(() => { MenuItem(main, "MAINMENU_HELF", "MAINMENU_HELF_ABOUT").PerformClick(); return null; }, f =>
                {
                    title = App.Field<Label>(f, "lbl_title").Text;
                    App.Field<Button>(f, "cmd_OK").PerformClick();
                });
                // The title is checked only for its ending, a space and the version.
                Assert.EndsWith(" 2.0", title);
                MenuItem(main, "MAINMENU_HELF", "MAINMENU_HELF_GO_BLOG").PerformClick();
                Assert.Equal("http://www.product-blog.example", opener.Opened());
            }
            finally
            {
                main.Close();
                opener.Dispose();
            }
        }

        // A start deletes logs older than three days; with "write log" on, an error (here a
        // settings value that doesn't parse) is written to today's log, and the load falls back to
        // defaults from that value on. (Old logs go through LocalFileSystemManager's SHFileOperation,
        // which the ShellDll stand-in answers from the file system.)
        [Fact]
        public void ErrorsAreLoggedAndOldLogsDeleted()
        {
            // Log names are LOG plus the date as yyyyMMdd plus .LOG; today's file is where the
            // error must appear.
            string logs = Path.Combine(App.BaseDir, "APPLOG"), today = Path.Combine(logs, "LOG" + DateTime.Now.ToString("yyyyMMdd") + ".LOG");
            Directory.CreateDirectory(logs);
            string old = Path.Combine(logs, "LOG20200101.LOG"), recent = Path.Combine(logs, "LOG20200105.LOG");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");
            // Age is taken from the last write time, not from the name. With a three-day cutoff,
            // the file touched five days ago goes and the one touched two days ago stays.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-5));
            File.SetLastWriteTime(recent, DateTime.Now.AddDays(-2));
            // With today's log gone, the asserted error text can only come from this start.
            File.Delete(today);
            BadSettings(true);
            frm_FTPMain main = Start();
            try
            {
                // Old logs are removed after start returns, so the test waits for the deletion.
                Assert.True(App.WaitUntil(() => !File.Exists(old)));
                Assert.True(File.Exists(recent));
                Assert.Contains("[MSG_ERROR] EnvironmentConfig: [LoadEnvirmentConfig]", File.ReadAllText(today));
                // HiddenFileShow, read before the bad value, keeps true. The thumbnail period
                // falls back to 7, and SessionCount, saved as 5 but read after it, falls back to
                // 2.
                USER_API.EnvironmentConfig config = USER_API.EnvironmentConfig.Instance;
                Assert.True(config.HiddenFileShow);
                Assert.Equal(7, config.SaveThumbNailPeriod);
                Assert.Equal(2, config.SessionCount);
            }
            finally
            {
                main.Close();
                File.Delete(Path.Combine(App.BaseDir, "LocalDB", "envirmentConfig.xml"));
                // The whole log folder is removed so the next test begins with none.
                Directory.Delete(logs, true);
            }
        }

        // With "write log" off the same error leaves no log.
        [Fact]
        public void NoLogWhenTheSettingIsOff()
        {
            string logs = Path.Combine(App.BaseDir, "APPLOG");
            // With no log folder at the start, any file found afterwards came from this start.
            if (Directory.Exists(logs)) Directory.Delete(logs, true);
            BadSettings(false);
            frm_FTPMain main = Start();
            main.Close();
            File.Delete(Path.Combine(App.BaseDir, "LocalDB", "envirmentConfig.xml"));
            // The check passes whether the folder was never created or exists but stays empty.
            Assert.False(Directory.Exists(logs) && Directory.GetFiles(logs).Length > 0);
        }

        /// <summary>Saved settings whose thumbnail days don't parse, with the sessions after them set to 5.</summary>
        static void BadSettings(bool writeLog)
        {
            // Valid settings are saved first, so the file exists with real values before one is
            // spoiled.
            App.Settings(c => { c.WriteLog = writeLog; c.HiddenFileShow = true; c.SessionCount = 5; c.FirstShowSiteMap = false; });
            string file = Path.Combine(App.BaseDir, "LocalDB", "envirmentConfig.xml");
            // Replace changes every field whose value is exactly 7 into text that cannot be parsed
            // as a number.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<FIELD_VALUE>7</FIELD_VALUE>", "<FIELD_VALUE>seven</FIELD_VALUE>"));
        }

        /// <summary>Opens the main window as Program.Main does, with the saved settings as they are.</summary>
        static frm_FTPMain Start()
        {
            // Clearing the private cached instance makes EnvironmentConfig.Instance read the file
            // again, as in a new process.
            typeof(USER_API.EnvironmentConfig).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var main = new frm_FTPMain();
            main.Show();
            // Pumping messages gives start-up work such as log cleanup and layout time to run
            // before the caller checks anything.
            App.Pump(500);
            return main;
        }

        /// <summary>Horizontal layout: the server pane above the local one, their lists one over the other.</summary>
        static bool ListsStacked(frm_FTPMain main)
        {
            // Screen coordinates make the two lists comparable, whichever panel holds each one.
            Point local = App.Field<Control>(main, "lsv_Local").PointToScreen(Point.Empty);
            Point server = App.Field<Control>(main, "lsv_Server").PointToScreen(Point.Empty);
            // A shared left edge with local lower means stacked; side by side gives different X
            // values.
            return local.X == server.X && local.Y > server.Y;
        }

        /// <summary>
        /// Navigates the local tree to dir through its private SelectPath, then waits for the list
        /// to fill. It returns the local names sorted, without the parent entry "..", so listing
        /// order does not matter.
        /// </summary>
        static string[] LocalList(frm_FTPMain main, string dir)
        {
            App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", dir);
            App.Pump(300);
            return App.Field<ListView>(main, "lsv_Local").Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => t != "..").OrderBy(t => t).ToArray();
        }

        /// <summary>The item of a main menu, with the menu opened as a user opens it.</summary>
        static ToolStripItem MenuItem(frm_FTPMain main, string menu, string key)
        {
            // Showing and then hiding the dropdown raises its opening events, which can set item
            // states, without leaving the menu open.
            var top = (ToolStripMenuItem)main.MainMenuStrip.Items[menu];
            top.ShowDropDown();
            top.HideDropDown();
            return top.DropDownItems[key];
        }

        /// <summary>Answers OK to each message box while the timer runs.</summary>
        static Timer OkBoxes()
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The matches are copied with ToList, because clicking a button closes its form
                // and changes OpenForms during the loop.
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
            // OnMouseUp is protected, so it is invoked by reflection with a right-button event at
            // (5,5). The list's own handler then shows the popup tool's menu.
            App.Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            var tools = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main");
            var menu = App.Field<ContextMenuStrip>(tools.Tools["POPUPTOOL_COMMON_UI"], "m_contextMenu");
            App.Pump(100);
            // Closing after the pump leaves the items with the state set while the menu was open.
            menu.Close();
            // Find with false searches only the top level, and First throws when the key is
            // missing, which fails the test.
            return menu.Items.Find(key, false).First();
        }
    }
}
