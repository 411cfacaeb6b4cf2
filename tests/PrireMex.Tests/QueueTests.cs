using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using SUB_FORM;
using USER_API;
using Xunit;

namespace PrireMex.Tests
{
    public class QueueTests
    {
        // Each queued upload waits, then runs with its session, progress and speed shown, and leaves
        // the list when done; the server pane shows the files when the batch ends.
        [Fact]
        public void QueueShowsEachTransferAndRefreshesTheServerPane()
        {
            using (FtpServer server = FtpServer.Slow(20000))
            {
                string local = LocalFolder("q-list", 3, 100000);
                frm_FTPMain main = Connect(server, c => { });
                try
                {
                    var seen = new Dictionary<string, List<string>>();
                    Upload(main, local, "f0.bin", "f1.bin", "f2.bin");
                    Assert.True(App.WaitUntil(() => Watch(main, seen) && Queue(main).Items.Count == 0, 30000));
                    Assert.Equal(3, seen.Count);
                    foreach (List<string> states in seen.Values)
                    {
                        Assert.Equal("전송대기|||", states.First());
                        Assert.Contains(states, s => s.StartsWith("전송중|session_") && s.EndsWith("Bps") && s.Split('|')[2] != "0");
                    }
                    Assert.True(App.WaitUntil(() => Names(App.Field<ListView>(main, "lsv_Server")).Contains("f2.bin")));
                    for (int i = 0; i < 3; i++)
                        Assert.Equal(File.ReadAllBytes(Path.Combine(local, "f" + i + ".bin")), File.ReadAllBytes(Path.Combine(server.Dir, "f" + i + ".bin")));
                }
                finally { Close(main); }
            }
        }

        // Connected to a site at server path "/", an upload into "/" shows the files when the batch ends.
        [Fact]
        public void UploadIntoRootRefreshesTheServerPane()
        {
            using (var server = new FtpServer())
            {
                string local = LocalFolder("q-root", 2, 1000);
                frm_FTPMain main = Connect(server, c => { }, "/");
                try
                {
                    Upload(main, local, "f0.bin", "f1.bin");
                    Assert.True(Drained(main));
                    Assert.True(App.WaitUntil(() => Names(App.Field<ListView>(main, "lsv_Server")).Contains("f1.bin"), 5000));
                }
                finally { Close(main); }
            }
        }

        // A download cancelled from the queue's menu stops mid-way and leaves the list; "cancel all"
        // stops the rest, and nothing more arrives.
        [Fact]
        public void CancelSelectedThenAllStopsTheTransfers()
        {
            using (FtpServer server = FtpServer.Slow(200000))
            {
                string source = LocalFolder("q-cancel", 3, 4000000), local = LocalFolder("q-cancel-to", 0, 0);
                foreach (string f in Directory.GetFiles(source)) File.Copy(f, Path.Combine(server.Dir, Path.GetFileName(f)));
                frm_FTPMain main = Connect(server, c => { });
                try
                {
                    Download(main, local, "f0.bin", "f1.bin", "f2.bin");
                    Assert.True(App.WaitUntil(() => Progress(main, "f0.bin") > 0));
                    CancelFromQueue(main, "f0.bin", "TOOLBUTTON_TRANSFER_CANCEL");
                    Assert.True(App.WaitUntil(() => Progress(main, "f2.bin") > 0));
                    Assert.DoesNotContain("f0.bin", Queue(main).Items.Cast<UltraListViewItem>().Select(i => i.Text));
                    CancelFromQueue(main, "f2.bin", "TOOLBUTTON_TRANSFER_ALLCANCEL");
                    Assert.Equal(0, Queue(main).Items.Count);
                    Assert.True(App.WaitUntil(() => App.Field<DataTable>(main, "m_ftpQueueTable").Rows.Count == 0));
                    long[] sizes = Enumerable.Range(0, 3).Select(i => new FileInfo(Path.Combine(local, "f" + i + ".bin")).Length).ToArray();
                    App.Pump(1500);
                    Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(sizes[i], new FileInfo(Path.Combine(local, "f" + i + ".bin")).Length));
                    Assert.All(sizes, n => Assert.InRange(n, 1, 3999999));
                }
                finally { Close(main); }
            }
        }

        // For each file already on the server the dialog asks; overwrite makes it equal the source,
        // skip leaves it untouched, resume completes a partial file.
        [Fact]
        public void ExistingFileDialogOverwritesSkipsAndResumes()
        {
            using (var server = new FtpServer())
            {
                string local = LocalFolder("q-exists", 3, 300000);
                byte[] old = Encoding.ASCII.GetBytes("old");
                File.WriteAllBytes(Path.Combine(server.Dir, "f0.bin"), old);
                File.WriteAllBytes(Path.Combine(server.Dir, "f1.bin"), old);
                File.WriteAllBytes(Path.Combine(server.Dir, "f2.bin"), File.ReadAllBytes(Path.Combine(local, "f2.bin")).Take(100000).ToArray());
                frm_FTPMain main = Connect(server, c => { });
                try
                {
                    var asked = new List<string>();
                    Assert.True(Answer(() => { Upload(main, local, "f0.bin", "f1.bin", "f2.bin"); return Drained(main); }, f => Choose(f, asked, n => n.EndsWith("f0.bin") ? 0 : n.EndsWith("f1.bin") ? 1 : 2, false)));
                    Assert.Equal(3, asked.Count);
                    Assert.Equal(File.ReadAllBytes(Path.Combine(local, "f0.bin")), File.ReadAllBytes(Path.Combine(server.Dir, "f0.bin")));
                    Assert.Equal(old, File.ReadAllBytes(Path.Combine(server.Dir, "f1.bin")));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(local, "f2.bin")), File.ReadAllBytes(Path.Combine(server.Dir, "f2.bin")));
                }
                finally { Close(main); }
            }
        }

        // "apply to all" answers the other files without asking; "cancel all" stops the whole queue.
        [Fact]
        public void ExistingFileDialogAppliesToAllOrCancelsAll()
        {
            using (var server = new FtpServer())
            {
                string local = LocalFolder("q-exists-all", 3, 1000);
                foreach (string n in new[] { "f0.bin", "f1.bin", "f2.bin" }) File.WriteAllText(Path.Combine(server.Dir, n), "old");
                frm_FTPMain main = Connect(server, c => c.SessionCount = 1);
                try
                {
                    var asked = new List<string>();
                    Assert.True(Answer(() => { Upload(main, local, "f0.bin", "f1.bin", "f2.bin"); return Drained(main); }, f => Choose(f, asked, n => 1, true)));
                    Assert.Single(asked);
                    Assert.True(Answer(() => { Upload(main, local, "f0.bin", "f1.bin", "f2.bin"); return Drained(main); }, f => Cancel(f, asked)));
                    Assert.Equal(2, asked.Count);
                    Assert.All(Directory.GetFiles(server.Dir), f => Assert.Equal("old", File.ReadAllText(f)));
                }
                finally { Close(main); }
            }
        }

        // The transfer-type tools: ASCII sends even a .bin file as text (the server stores its CRLF as
        // LF), Binary sends even a .txt file byte for byte.
        [Fact]
        public void TransferTypeToolsChooseAsciiOrBinary()
        {
            using (var server = new FtpServer())
            {
                string local = TextFolder("q-type", "x.bin", "y.txt");
                frm_FTPMain main = Connect(server, c => { });
                try
                {
                    ClickTransferType(main, "TOOLBUTTON_ASCII_MODE");
                    Upload(main, local, "x.bin");
                    Assert.True(Drained(main));
                    ClickTransferType(main, "TOOLBUTTON_BINARY_MODE");
                    Upload(main, local, "y.txt");
                    Assert.True(Drained(main));
                    Assert.Equal("a\nb\n", File.ReadAllText(Path.Combine(server.Dir, "x.bin")));
                    Assert.Equal("a\r\nb\r\n", File.ReadAllText(Path.Combine(server.Dir, "y.txt")));
                }
                finally { Close(main); }
            }
        }

        // In Auto mode a file goes as ASCII when its extension is in the ASCII list, else as binary.
        [Fact]
        public void AutoModeChoosesAsciiByExtension()
        {
            using (var server = new FtpServer())
            {
                string local = TextFolder("q-auto", "a.log", "a.bin");
                frm_FTPMain main = Connect(server, c => c.AsciiList = ".TXT/.LOG");
                try
                {
                    Upload(main, local, "a.log", "a.bin");
                    Assert.True(Drained(main));
                    Assert.Equal("a\nb\n", File.ReadAllText(Path.Combine(server.Dir, "a.log")));
                    Assert.Equal("a\r\nb\r\n", File.ReadAllText(Path.Combine(server.Dir, "a.bin")));
                }
                finally { Close(main); }
            }
        }

        // The command log tab shows the commands and replies of every session, the password masked.
        [Fact]
        public void CommandLogMasksThePassword()
        {
            using (var server = new FtpServer())
            {
                string local = LocalFolder("q-log", 1, 1000);
                frm_FTPMain main = Connect(server, c => { });
                try
                {
                    Upload(main, local, "f0.bin");
                    Assert.True(Drained(main));
                    string[] log = App.Field<ListBox>(main, "listBox_Msg").Items.Cast<string>().ToArray();
                    Assert.Contains(">> PASS ########", log);
                    Assert.Contains(">> STOR /f0.bin", log);
                    Assert.Contains(log, l => l.StartsWith("<< 226"));
                    Assert.DoesNotContain(log, l => l.Contains(FtpServer.Pass));
                }
                finally { Close(main); }
            }
        }

        // A transfer the server refuses is retried as often as the setting says, then marked as an
        // error and listed in the error window when the batch ends; the other files still go.
        [Fact]
        public void RefusedUploadIsRetriedThenListedAsError()
        {
            using (var server = new FtpServer())
            {
                string local = LocalFolder("q-retry", 2, 1000);
                Directory.CreateDirectory(Path.Combine(server.Dir, "f0.bin"));
                frm_FTPMain main = Connect(server, c => c.RetryTransfer = 2);
                try
                {
                    var errors = new List<string>();
                    var marked = new List<string>();
                    App.Field<DataTable>(main, "m_ftpQueueTable").RowChanged += (s, e) =>
                    {
                        if (e.Row["TRANSFER_STATE"].ToString() == "TRANSFER_ERROR") lock (marked) marked.Add(e.Row["FILE_STATUS"].ToString());
                    };
                    Assert.True(Answer(() => { Upload(main, local, "f0.bin", "f1.bin"); return Drained(main) && App.WaitUntil(() => errors.Count > 0); }, f =>
                    {
                        if (!(f is frm_FtpWorkError)) return;
                        errors.AddRange(App.Field<ListView>(f, "lsv_Error").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
                        f.Close();
                    }));
                    Assert.Equal(new[] { "[UPLOAD ERROR] f0.bin" }, errors);
                    Assert.Equal(new[] { "전송오류" }, marked.Distinct());
                    Assert.Equal(3, App.Field<ListBox>(main, "listBox_Msg").Items.Cast<string>().Count(l => l == ">> STOR /f0.bin"));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(local, "f1.bin")), File.ReadAllBytes(Path.Combine(server.Dir, "f1.bin")));
                }
                finally { Close(main); }
            }
        }

        /// <summary>Opens the toolbar's transfer-type drop-down and clicks one of its items.</summary>
        private static void ClickTransferType(frm_FTPMain main, string key)
        {
            ToolStripDropDownItem button = App.AllControls(main).OfType<ToolStrip>()
                .SelectMany(s => s.Items.Find("POPUPTOOL_TRANSFER_MODE", false)).OfType<ToolStripDropDownItem>().First();
            button.ShowDropDown();
            button.DropDownItems.Find(key, false)[0].PerformClick();
            button.HideDropDown();
        }

        /// <summary>A local folder of text files with Windows line ends.</summary>
        private static string TextFolder(string name, params string[] files)
        {
            string dir = LocalFolder(name, 0, 0);
            foreach (string file in files) File.WriteAllText(Path.Combine(dir, file), "a\r\nb\r\n");
            return dir;
        }

        /// <summary>A local folder of count random files (f0.bin ...) of size bytes each.</summary>
        private static string LocalFolder(string name, int count, int size)
        {
            string dir = Path.Combine(App.BaseDir, name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            var random = new Random(size);
            for (int i = 0; i < count; i++)
            {
                byte[] bytes = new byte[size];
                random.NextBytes(bytes);
                File.WriteAllBytes(Path.Combine(dir, "f" + i + ".bin"), bytes);
            }
            return dir;
        }

        /// <summary>
        /// Opens the main window with the given settings and connects it as the quick-connect button does
        /// once its dialog is filled: the connecting dialog, then the main window's connect handler. A server path
        /// is a saved site's (the site manager connects the same way).
        /// </summary>
        private static frm_FTPMain Connect(FtpServer server, Action<EnvironmentConfig> settings, string serverPath = "")
        {
            App.Settings(c =>
            {
                c.SessionCount = 2;
                c.RetryTransfer = 3;
                c.OverlapMode = OVERLAPMODE.SHOW_DIALOG;
                c.FtpTransMode = FTPTRANSFERMODE.FTP_AUTO_MODE;
                settings(c);
            });
            frm_FTPMain main = App.StartMain();
            DataRow site = App.SiteRow(server.Port);
            site["SITE_KEY"] = "127.0.0.1";
            site["LIMIT_TIME"] = "30";
            site["REMOTE_PATH"] = serverPath;
            var wait = new frm_ConnectionWait { ConnectionRow = site };
            Assert.Equal(DialogResult.OK, wait.ShowDialog());
            Answer(() => App.Call(main, "_ConnectFTPSite", site, wait.FtpResult));
            return main;
        }

        /// <summary>Runs open(), handing each dialog it shows to act (when given) and closing its message boxes.</summary>
        private static T Answer<T>(Func<T> open, Action<Form> act = null)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is frm_FTPMain)).ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm") f.Close();
                        else if (act != null) act(f);
                    }
                };
                timer.Start();
                return open();
            }
        }

        /// <summary>Selects the named files in the local list of folder and clicks the upload tool, as a user does.</summary>
        private static void Upload(frm_FTPMain main, string folder, params string[] names)
        {
            App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", folder);
            App.Pump(300);
            var list = App.Field<ListView>(main, "lsv_Local");
            foreach (ListViewItem item in list.Items) item.Selected = names.Contains(item.Text);
            main.ActiveControl = list;
            App.ClickTool(main, "BUTTONTOOL_FILE_UPLOAD");
        }

        /// <summary>The progress the queue shows for a file, -1 while it shows none.</summary>
        private static int Progress(frm_FTPMain main, string name)
        {
            UltraListViewItem item = Queue(main).Items.Cast<UltraListViewItem>().FirstOrDefault(i => i.Text == name);
            return item == null || item.SubItems["FILE_PROGRESS"].Text == "" ? -1 : int.Parse(item.SubItems["FILE_PROGRESS"].Text);
        }

        /// <summary>Right-clicks a file's row in the queue and clicks an item of the menu that opens.</summary>
        private static void CancelFromQueue(frm_FTPMain main, string name, string key)
        {
            UltraListView queue = Queue(main);
            ListViewItem row = ((ListView)queue).Items.Cast<ListViewItem>().First(i => i.Text == name);
            App.Call(main, "_listViewMouseDown", queue, new MouseEventArgs(MouseButtons.Right, 1, row.Bounds.X + 5, row.Bounds.Y + 5, 0));
            var tools = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main");
            var menu = App.Field<ContextMenuStrip>(tools.Tools["POPUPTOOL_TRANSFER_CANCEL"], "m_contextMenu");
            menu.Items.Find(key, true)[0].PerformClick();
            menu.Close();
        }

        /// <summary>Opens folder in the local pane, selects the named files in the server list and clicks the download tool.</summary>
        private static void Download(frm_FTPMain main, string folder, params string[] names)
        {
            App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", folder);
            App.Pump(300);
            var list = App.Field<ListView>(main, "lsv_Server");
            foreach (ListViewItem item in list.Items) item.Selected = names.Contains(item.Text);
            main.ActiveControl = list;
            App.ClickTool(main, "BUTTONTOOL_FILE_DOWNLOAD");
        }

        /// <summary>Pumps until the queue list and table are empty; true when they are.</summary>
        private static bool Drained(frm_FTPMain main)
        {
            return App.WaitUntil(() => Queue(main).Items.Count == 0 && App.Field<DataTable>(main, "m_ftpQueueTable").Rows.Count == 0, 20000);
        }

        /// <summary>Answers an existing-file dialog with the mode chosen for its file name (0 overwrite, 1 skip, 2 resume).</summary>
        private static void Choose(Form form, List<string> asked, Func<string, int> mode, bool applyAll)
        {
            var dialog = form as frm_SelectOverlapMode;
            if (dialog == null) return;
            string name = App.Field<UltraTextEditor>(dialog, "txt_FileName").Text;
            asked.Add(name);
            App.Field<UltraOptionSet>(dialog, "opt_overlapMode").CheckedIndex = mode(name);
            App.Field<UltraCheckEditor>(dialog, "chk_applyAll").Checked = applyAll;
            App.Field<UltraButton>(dialog, "cmd_OK").PerformClick();
        }

        private static void Cancel(Form form, List<string> asked)
        {
            var dialog = form as frm_SelectOverlapMode;
            if (dialog == null) return;
            asked.Add(App.Field<UltraTextEditor>(dialog, "txt_FileName").Text);
            App.Field<UltraButton>(dialog, "cmd_CancelAll").PerformClick();
        }

        private static UltraListView Queue(frm_FTPMain main)
        {
            return App.Field<UltraListView>(main, "lsv_transfer");
        }

        /// <summary>Notes each queue item's new "status|session|progress|speed"; always true.</summary>
        private static bool Watch(frm_FTPMain main, Dictionary<string, List<string>> seen)
        {
            foreach (UltraListViewItem item in Queue(main).Items)
            {
                string state = string.Join("|", new[] { "FILE_STATUS", "FTP_SESSIONID", "FILE_PROGRESS", "SEND_SPEED" }.Select(k => item.SubItems[k].Text));
                if (!seen.ContainsKey(item.Text)) seen[item.Text] = new List<string>();
                if (seen[item.Text].LastOrDefault() != state) seen[item.Text].Add(state);
            }
            return true;
        }

        private static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Close(frm_FTPMain main)
        {
            Answer(() => { App.ClickTool(main, "BUTTONTOOL_FTPCLOSE"); return 0; });
            main.Close();
        }
    }
}
