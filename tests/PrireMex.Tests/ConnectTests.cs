/*
 * Drives the FTP client's main window through its connect paths in xUnit tests against a local
 * FtpServer: site manager, quick connect, the password prompt, retries, cancel, close and
 * disconnect. Helpers find controls by their field names through App.Field, fill them and press
 * buttons. Dialog-opening steps go through App.Modal, which takes an opener and a callback that
 * works the dialog. A WinForms Timer polls the open forms every 100 ms, answering message boxes
 * and other dialogs that appear mid-step; AnswerBoxes records box texts in the shared Boxes list,
 * which tests compare in order with resource strings. Tests touching saved sites delete the
 * LocalDB XML files first, and every test closes the main window in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTree;
using SUB_FORM;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PrireMex.Tests
{
    /// <summary>
    /// Boxes and BoxForms are static and are cleared by each AnswerBoxes call, so a test sees only
    /// its own boxes as long as the tests of this class run one after another, as xUnit runs tests
    /// within one class.
    /// </summary>
    public class ConnectTests
    {
        /// <summary>
        /// Expected box texts are read by key from the application's own resource set, in the
        /// assembly holding frm_FTPMain, so the asserts match whatever language those resources
        /// give.
        /// </summary>
        static readonly ResourceManager Text = new ResourceManager("PrireMex.Resource.Resource", typeof(frm_FTPMain).Assembly);

        // Message boxes shown while AnswerBoxes runs: their text; each is answered with its first button (OK / Yes).
        static readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Kept only so that Close can dispose the answered boxes.
        /// </summary>
        static readonly List<Form> BoxForms = new List<Form>();

        /// <summary>Hands every form of the type that becomes visible to act, once, while the timer runs.</summary>
        static Timer Answer<TForm>(Action<TForm> act) where TForm : Form
        {
            // A form is handed to act only on the first tick where it is open and visible:
            // HashSet.Add returns false for a form already seen. A form not yet visible is never
            // added, so it is still caught on a later tick once it shows.
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // ToList copies the matches before act runs, because act may close forms and so
                // change Application.OpenForms while it would be enumerated.
                foreach (TForm form in Application.OpenForms.OfType<TForm>().Where(f => f.Visible && seen.Add(f)).ToList())
                    act(form);
            };
            // This timer ticks on the UI thread's message loop, so it fires only while messages
            // are pumped, for example inside a modal dialog's loop; callers dispose it with using,
            // which stops it.
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Clears the shared lists first, so Boxes holds only the boxes shown while the returned
        /// timer lives.
        /// </summary>
        static Timer AnswerBoxes()
        {
            Boxes.Clear();
            BoxForms.Clear();
            return Answer<Form>(box =>
            {
                // Compares the runtime type's name, so only that box class is answered and any
                // other form passes through untouched.
                if (box.GetType().Name != "MessageBoxForm") return;
                // The text is taken before the click, since the click closes the box.
                Boxes.Add(App.Field<string>(box, "msgbox_text"));
                BoxForms.Add(box);
                App.AllControls(box).OfType<Button>().First().PerformClick();
            });
        }

        /// <summary>
        /// Sets a control, found by field name, according to its kind: a numeric editor gets Value
        /// (a port or time limit as int), a check editor gets Checked with value cast to bool, and
        /// any other Control gets Text with value cast to string. A value of the wrong kind throws
        /// InvalidCastException, for example an int given for a text box.
        /// </summary>
        static void Type(Form form, string field, object value)
        {
            object control = App.Field<object>(form, field);
            if (control is UltraNumericEditor) ((UltraNumericEditor)control).Value = value;
            else if (control is UltraCheckEditor) ((UltraCheckEditor)control).Checked = (bool)value;
            else ((Control)control).Text = (string)value;
        }

        /// <summary>Opens a main-menu item's list and clicks one of its items (Mono's Items.Find skips drop-downs).</summary>
        static void ClickMenu(Form form, string menu, string key)
        {
            // Items is indexed by the item's Name; the cast throws if that item is not a drop-down
            // item.
            var dropDown = (ToolStripDropDownItem)form.MainMenuStrip.Items[menu];
            dropDown.ShowDropDown();
            dropDown.DropDownItems[key].PerformClick();
            // Hiding afterwards leaves no open menu to catch input in later steps.
            dropDown.HideDropDown();
        }

        static void Press(Form form, string button)
        {
            // PerformClick runs the Click handlers synchronously, so a handler that opens a modal
            // dialog blocks here until it closes; that is why dialog-opening presses are wrapped
            // in App.Modal.
            App.Field<Button>(form, button).PerformClick();
        }

        /// <summary>Presses the site manager's "new group" / "new site" button and names the new item.</summary>
        static void NewName(frm_SiteManager manager, string button, string name)
        {
            // The opener has no value to give, so it returns null; the name is typed and confirmed
            // inside the callback.
            App.Modal<frm_NewSiteName, object>(() => { Press(manager, button); return null; }, f =>
            {
                Type(f, "txt_NewSite", name);
                Press(f, "cmd_OK");
            });
        }

        /// <summary>Adds a site beside the selection and saves its account with the password.</summary>
        static void SaveSite(frm_SiteManager manager, string name, int port, string remotePath)
        {
            // The new site comes first so that the fields typed next belong to it; chk_SavePass is
            // set so the password is stored, and cmd_InsertAccount saves the account.
            NewName(manager, "cmd_NewSite", name);
            Type(manager, "txt_FtpIP", "127.0.0.1");
            Type(manager, "txt_UserId", FtpServer.User);
            Type(manager, "txt_UserPass", FtpServer.Pass);
            Type(manager, "chk_SavePass", true);
            Type(manager, "txt_Port", port);
            Type(manager, "txt_ServerPath", remotePath);
            Press(manager, "cmd_InsertAccount");
        }

        static T SiteManager<T>(frm_FTPMain main, Func<frm_SiteManager, T> act)
        {
            // Stays default(T) if act never runs.
            T result = default(T);
            // A connect that fails leaves the form open: it is closed, so that the asserts fail instead of the run waiting.
            App.Modal<frm_SiteManager, object>(() => { App.ClickTool(main, "BUTTONTOOL_SITEMAP"); return null; }, f =>
            {
                result = act(f);
                // DialogResult None means no button ended the form with a result, as after a
                // failed connect.
                if (f.DialogResult == DialogResult.None) f.Close();
            });
            return result;
        }

        /// <summary>
        /// The password may be empty or wrong; tests use this to reach the prompt and the retry
        /// paths. Passive mode is always checked.
        /// </summary>
        static void QuickConnect(frm_FTPMain main, int port, string pass)
        {
            App.Modal<frm_ConnectSite, object>(() => { App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"); return null; }, f =>
            {
                Type(f, "txt_FtpIP", "127.0.0.1");
                Type(f, "txt_UserId", FtpServer.User);
                Type(f, "txt_UserPass", pass);
                Type(f, "txt_Port", port);
                Type(f, "chk_PassiveMode", true);
                Press(f, "cmd_Connect");
            });
        }

        /// <summary>
        /// Read from the session manager's singleton main session, so it reflects the state after
        /// the dialogs have returned.
        /// </summary>
        static bool Connected { get { return FTP_API.FTPSessionManager.Instance.MainFtpSession.Connected; } }

        static string[] Status(frm_FTPMain main)
        {
            var bar = App.Field<UltraStatusBar>(main, "StatusBar_Main");
            // Panel 0 shows the site name or host and panel 1 the user, as the tests' asserts
            // compare them.
            return new[] { bar.Panels[0].Text, bar.Panels[1].Text };
        }

        static string[] ServerList(frm_FTPMain main)
        {
            // Item texts of the server list; a ".." entry can appear, which one test filters out.
            return App.Field<ListView>(main, "lsv_Server").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static void ForgetSites()
        {
            // File.Delete raises no error for a missing file, so this works on a clean run; a
            // missing LocalDB folder would still throw.
            File.Delete(Path.Combine(App.BaseDir, "LocalDB", "GroupTree.xml"));
            File.Delete(Path.Combine(App.BaseDir, "LocalDB", "SiteAccount.xml"));
        }

        static void Close(frm_FTPMain main)
        {
            // Closes the connection only when one is open, so a test whose connect failed does not
            // click the close tool.
            if (Connected) App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
            // Mono leaves message boxes to the finalizer, which would lay out their owners after those are gone.
            foreach (Form box in BoxForms) box.Dispose();
            // The main window is closed last, after the boxes it owns are disposed.
            main.Close();
        }

        // A group and a site in it, its account saved with the password encrypted, a download folder chosen,
        // a renamed site and a deleted one sorting before it, a click on the site left; connect by button; after a
        // restart the site comes back and a double-click connects.
        [Fact]
        public void SiteManagerKeepsSitesAndConnects()
        {
            // Starts with no saved sites, so the tree holds only what this test adds.
            ForgetSites();
            string down = Path.Combine(App.BaseDir, "down-p2");
            Directory.CreateDirectory(down);
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                // Written before the main window starts, so the first listing after connecting
                // shows it.
                File.WriteAllText(Path.Combine(server.Dir, "p2.txt"), "p2");
                frm_FTPMain main = App.StartMain();
                try
                {
                    SiteManager(main, f =>
                    {
                        NewName(f, "cmd_NewGroup", "work");
                        // Empty remote path, so the server's own start folder is listed.
                        SaveSite(f, "box", server.Port, "");
                        // This nested timer answers only the folder browser's dialog: it sets
                        // SelectedPath through the dialog's "owner" field and clicks OK. It is
                        // disposed right after the press, so it cannot act on later forms.
                        using (Answer<Form>(d =>
                        {
                            if (d.GetType().Name != "DialogForm") return;
                            App.Field<FolderBrowserDialog>(d, "owner").SelectedPath = down;
                            App.AllControls(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        }))
                            Press(f, "cmd_SelectFolder");
                        // Relabels the site to "srv" and saves again; its tree key stays "box", as
                        // the lookup below uses, while the status bar later shows "srv".
                        Type(f, "txt_SiteName", "srv");
                        Press(f, "cmd_InsertAccount");
                        // Port 21 is never dialed: this site only exists to be deleted, and the
                        // Yes on its confirmation puts MSG_CONFIRM_DELETE_SITE first in Boxes.
                        SaveSite(f, "dropped", 21, "");
                        Press(f, "cmd_delete");
                        UltraTreeNode site = App.Field<UltraTree>(f, "Tree_Site").GetNodeByKey("box");
                        // The point lies 2 px inside the node's bounds so that the tree's hit test
                        // lands on it; the protected mouse handlers are invoked through App.Call
                        // to simulate the click.
                        var at = new MouseEventArgs(MouseButtons.Left, 1, site.Bounds.X + 2, site.Bounds.Y + 2, 0);
                        App.Call(site.TreeView, "OnMouseDown", at);
                        App.Call(site.TreeView, "OnMouseUp", at);
                        Press(f, "cmd_Connect");
                        return 0;
                    });
                    Assert.True(Connected);
                    Assert.Equal(new[] { "srv", FtpServer.User }, Status(main));
                    Assert.Contains("p2.txt", ServerList(main));
                    Assert.Equal(down, App.Unix(main.GetLocalPath()));
                    string saved = File.ReadAllText(Path.Combine(App.BaseDir, "LocalDB", "SiteAccount.xml"));
                    // The plain password must not appear in the saved account file.
                    Assert.DoesNotContain(FtpServer.Pass, saved);
                    // The deleted site must be gone from both files, searched as one string.
                    Assert.DoesNotContain("dropped", saved + File.ReadAllText(Path.Combine(App.BaseDir, "LocalDB", "GroupTree.xml")));
                    // Disconnects before the second site manager opens, so the double-click below
                    // makes a fresh connection.
                    App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");

                    // A new site manager reads the saved sites back, the password decrypted; a double-click connects.
                    string pass = SiteManager(main, f =>
                    {
                        UltraTree tree = App.Field<UltraTree>(f, "Tree_Site");
                        // Single at both levels asserts exactly one group named "work" holding
                        // exactly one site, which also proves the deleted site did not come back.
                        UltraTreeNode node = tree.Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "work").Nodes.Cast<UltraTreeNode>().Single();
                        node.Selected = true;
                        // Read after selecting and before the double-click, so it shows the
                        // decrypted password loaded for that site.
                        string typed = App.Field<Control>(f, "txt_UserPass").Text + " " + node.Text;
                        var at = new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2);
                        App.Call(tree, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
                        return typed;
                    });
                    Assert.Equal(FtpServer.Pass + " srv", pass);
                    Assert.True(Connected);
                    // Three boxes in order: the delete confirmation, then one success box for the
                    // button connect and one for the double-click connect.
                    Assert.Equal(new[] { Text.GetString("MSG_CONFIRM_DELETE_SITE"), Text.GetString("MSG_FTP_CONNECT_OK"), Text.GetString("MSG_FTP_CONNECT_OK") }, Boxes);
                }
                finally { Close(main); }
            }
        }

        // Deleting a site removes its own account, not that of a same-named site in another group, and a path
        // that names no site removes none.
        [Fact]
        public void DeletingASiteKeepsOtherGroupsAccounts()
        {
            ForgetSites();
            // Works on the site store directly, with no forms.
            var sites = new UI_API.FtpSiteManager();
            Assert.True(sites.LoadGroupInfo());
            foreach (string group in new[] { "g1", "g2" })
            {
                sites.InsertGroup(group);
                sites.InsertSite(group, "s");
                System.Data.DataRow row = sites.GetNewAccountRow();
                row["SITE_KEY"] = group + "/s";
                row["SITE_NAME"] = "s";
                Assert.True(sites.InsertNewAccount(group + "/s", row));
            }
            // Its result is not asserted; only the survival of g1's account below matters.
            sites.DeleteSite("g3/none");
            Assert.NotNull(sites.FindAccount("g1/s"));
            Assert.True(sites.DeleteSite("g2/s"));
            Assert.NotNull(sites.FindAccount("g1/s"));
            Assert.Null(sites.FindAccount("g2/s"));
            // Removes the files written here so later tests start empty.
            ForgetSites();
        }

        // Fields typed with no site selected are saved as they were typed; selecting a site shows its own
        // time limit and password, and none where it saved none.
        [Fact]
        public void SiteFieldsFollowTheSelectedSite()
        {
            ForgetSites();
            frm_FTPMain main = App.StartMain();
            try
            {
                string[] shown = SiteManager(main, f =>
                {
                    // Typed with no site selected; these values are saved as typed under the name
                    // "typed".
                    Type(f, "txt_SiteName", "typed");
                    Type(f, "txt_FtpIP", "127.0.0.1");
                    Type(f, "txt_UserId", FtpServer.User);
                    Type(f, "txt_UserPass", FtpServer.Pass);
                    Type(f, "chk_SavePass", true);
                    Type(f, "txt_TimeLimit", 60);
                    Press(f, "cmd_InsertAccount");
                    // This site gets a host only, so it has no password and no time limit of its
                    // own.
                    NewName(f, "cmd_NewSite", "plain");
                    Type(f, "txt_FtpIP", "127.0.0.1");
                    Press(f, "cmd_InsertAccount");
                    UltraTree tree = App.Field<UltraTree>(f, "Tree_Site");
                    Func<string, string> select = key =>
                    {
                        tree.GetNodeByKey(key).Selected = true;
                        return App.Field<Control>(f, "txt_UserPass").Text + " " + App.Field<UltraNumericEditor>(f, "txt_TimeLimit").Value;
                    };
                    // Each entry is the shown password, a space and the shown time limit, read
                    // right after selecting that node.
                    return new[] { select("typed"), select("plain") };
                });
                // " 30" is an empty password and the limit the form shows for a site that saved
                // none.
                Assert.Equal(new[] { FtpServer.Pass + " 60", " 30" }, shown);
                // The user ID is stored as plain text in its element.
                Assert.Contains("<USER_ID>" + FtpServer.User + "</USER_ID>", File.ReadAllText(Path.Combine(App.BaseDir, "LocalDB", "SiteAccount.xml")));
            }
            finally { Close(main); }
        }

        // Quick connect with host, id, password, port and passive opens the server's folder.
        [Fact]
        public void QuickConnectOpensTheServer()
        {
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                File.WriteAllText(Path.Combine(server.Dir, "q.txt"), "q");
                frm_FTPMain main = App.StartMain();
                try
                {
                    QuickConnect(main, server.Port, FtpServer.Pass);
                    Assert.Equal(new[] { Text.GetString("MSG_FTP_CONNECT_OK") }, Boxes);
                    Assert.True(Connected);
                    // Passive mode chosen in the dialog reaches the session.
                    Assert.True(FTP_API.FTPSessionManager.Instance.MainFtpSession.Passive);
                    // With no site name, panel 0 shows the host.
                    Assert.Equal(new[] { "127.0.0.1", FtpServer.User }, Status(main));
                    Assert.Contains("q.txt", ServerList(main));
                }
                finally { Close(main); }
            }
        }

        // No password given: the connecting dialog asks for it and the next attempt logs in.
        [Fact]
        public void ConnectingDialogAsksForThePassword()
        {
            using (var server = new FtpServer())
            using (AnswerBoxes())
            using (Answer<frm_CommonInput>(f => { Type(f, "txt_Input", FtpServer.Pass); Press(f, "cmd_OK"); }))
            {
                frm_FTPMain main = App.StartMain();
                try
                {
                    QuickConnect(main, server.Port, "");
                    Assert.True(Connected);
                    // The prompt is not a message box, so only the success box is recorded.
                    Assert.Equal(new[] { Text.GetString("MSG_FTP_CONNECT_OK") }, Boxes);
                }
                finally { Close(main); }
            }
        }

        // After connecting: FEAT and SYST are sent, the site's local and server start folders open, the status
        // bar shows site and user, and the keep-alive timer sends NOOP.
        [Fact]
        public void ConnectingOpensTheSiteFoldersAndKeepsAlive()
        {
            ForgetSites();
            string local = Path.Combine(App.BaseDir, "local-p5");
            Directory.CreateDirectory(local);
            // A one-unit keep-alive makes the NOOP come within the five-second wait below; the
            // setting is put back in finally.
            App.Settings(c => c.KeepConnectionTime = 1);
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                Directory.CreateDirectory(Path.Combine(server.Dir, "sub"));
                File.WriteAllText(Path.Combine(server.Dir, "sub", "in-sub.txt"), "s");
                frm_FTPMain main = App.StartMain();
                try
                {
                    SiteManager(main, f =>
                    {
                        // Remote path "sub" is expected to open as "/sub" on the server side.
                        SaveSite(f, "p5", server.Port, "sub");
                        Type(f, "txt_LocalPath", local);
                        Press(f, "cmd_Connect");
                        return 0;
                    });
                    Assert.Equal(new[] { "p5", FtpServer.User }, Status(main));
                    Assert.Equal("/sub", main.GetServerPath());
                    Assert.Equal(new[] { "in-sub.txt" }, ServerList(main).Where(n => n != "..").ToArray());
                    Assert.Equal(local, App.Unix(main.GetLocalPath()));
                    ListBox log = App.Field<ListBox>(main, "listBox_Msg");
                    // NOOP appears only once the keep-alive timer fires, so it is waited for, up
                    // to 5000 ms; FEAT and SYST are sent while connecting, so they are checked at
                    // once.
                    Assert.True(App.WaitUntil(() => log.Items.Contains(">> NOOP"), 5000));
                    Assert.Contains(">> FEAT", log.Items.Cast<string>());
                    Assert.Contains(">> SYST", log.Items.Cast<string>());
                }
                finally { Close(main); App.Settings(c => c.KeepConnectionTime = -1); }
            }
        }

        // The connection close dialog in its default mode closes the connection and itself.
        [Fact]
        public void CloseDialogClosesTheConnection()
        {
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                frm_FTPMain main = App.StartMain();
                try
                {
                    QuickConnect(main, server.Port, FtpServer.Pass);
                    Assert.True(Connected);
                    // Created directly rather than from the main window; its ShowDialog is the
                    // opener, whose result App.Modal returns.
                    var dialog = new frm_ConnectionClose();
                    // A dialog that stays open is closed after five seconds, so the asserts fail instead of the run waiting.
                    DialogResult result = App.Modal<frm_ConnectionClose, DialogResult>(dialog.ShowDialog, f => { App.Pump(5000); f.Close(); });
                    Assert.Equal(DialogResult.OK, result);
                    Assert.False(Connected);
                }
                finally { Close(main); }
            }
        }

        // Disconnect from the toolbar and from the File menu.
        [Fact]
        public void DisconnectFromToolbarAndMenu()
        {
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                File.WriteAllText(Path.Combine(server.Dir, "d.txt"), "d");
                frm_FTPMain main = App.StartMain();
                try
                {
                    // Each way of disconnecting is tried on a fresh connection, and after each the
                    // server list, server tree and user panel must be empty.
                    foreach (Action disconnect in new Action[] { () => App.ClickTool(main, "BUTTONTOOL_FTPCLOSE"), () => ClickMenu(main, "MAINMENU_FILE", "MAINMENU_FILE_CLOSE") })
                    {
                        QuickConnect(main, server.Port, FtpServer.Pass);
                        Assert.True(Connected);
                        disconnect();
                        Assert.False(Connected);
                        Assert.Empty(ServerList(main));
                        Assert.Empty(App.Field<UltraTree>(main, "Tree_Server").Nodes.Cast<object>());
                        Assert.Equal("", Status(main)[1]);
                    }
                }
                finally { Close(main); }
            }
        }

        static int PassLines(frm_FTPMain main)
        {
            // Counts logged PASS commands, which is the number of login attempts sent.
            return App.Field<ListBox>(main, "listBox_Msg").Items.Cast<string>().Count(l => l.StartsWith(">> PASS"));
        }

        // A wrong password is not taken for a missing one: no prompt; the retry setting's number of attempts, then
        // an error.
        [Fact]
        public void WrongPasswordIsRetriedThenReported()
        {
            // Two attempts, so two PASS lines are expected; the setting goes back to 3 in finally.
            App.Settings(c => c.RetryConnection = 2);
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                int prompts = 0;
                frm_FTPMain main = App.StartMain();
                // Counts prompts and cancels any that appear; a wrong password must give none. The
                // using wraps the try, so the timer stops after Close.
                using (Answer<frm_CommonInput>(f => { prompts++; Press(f, "cmd_Cancel"); }))
                try
                {
                    QuickConnect(main, server.Port, "wrong");
                    Assert.False(Connected);
                    Assert.Equal(0, prompts);
                    Assert.Equal(2, PassLines(main));
                    Assert.Equal(new[] { Text.GetString("MSG_FTP_CONNECT_ERROR") }, Boxes);
                }
                finally { Close(main); App.Settings(c => c.RetryConnection = 3); }
            }
        }

        // A closed port: the connection is refused and an error is shown.
        [Fact]
        public void RefusedConnectionIsReported()
        {
            // Port 0 lets the system pick a free port, which is then released so nothing listens
            // on it and the connect is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (AnswerBoxes())
            {
                frm_FTPMain main = App.StartMain();
                try
                {
                    QuickConnect(main, port, FtpServer.Pass);
                    Assert.False(Connected);
                    Assert.Equal(new[] { Text.GetString("MSG_FTP_CONNECT_ERROR") }, Boxes);
                }
                finally { Close(main); }
            }
        }

        // Cancel clicked while an attempt runs stops the attempts that are left.
        [Fact]
        public void CancelStopsTheAttempts()
        {
            using (var server = new FtpServer())
            using (AnswerBoxes())
            {
                frm_FTPMain main = App.StartMain();
                // When the PASS command has been sent, this handler finds the connecting dialog
                // and presses its close button through BeginInvoke, which queues the press on the
                // dialog's UI thread. One PASS line is then expected despite the retry setting.
                Dart.PowerTCP.Ftp.SegmentEventHandler click = (s, e) =>
                {
                    if (!e.Segment.Sent || !e.Segment.ToString().StartsWith("PASS")) return;
                    frm_ConnectionWait wait = Application.OpenForms.OfType<frm_ConnectionWait>().Single();
                    wait.BeginInvoke(new Action(() => Press(wait, "cmd_Close")));
                };
                FTP_API.FTPSessionManager.Instance.MainFtpSession.Trace += click;
                try
                {
                    QuickConnect(main, server.Port, "wrong");
                    Assert.False(Connected);
                    Assert.Equal(1, PassLines(main));
                    Assert.Equal(new[] { Text.GetString("MSG_FTP_CONNECT_ERROR") }, Boxes);
                }
                finally { FTP_API.FTPSessionManager.Instance.MainFtpSession.Trace -= click; Close(main); }
            }
        }

        // Empty names and hosts keep their dialogs open with a warning, and so does a connect whose account can't be
        // saved (a one-letter ID can't key the password, a name is taken); an emptied site label is not stored.
        [Fact]
        public void EmptyNameOrHostIsRefused()
        {
            ForgetSites();
            using (AnswerBoxes())
            {
                frm_FTPMain main = App.StartMain();
                try
                {
                    App.Modal<frm_ConnectSite, object>(() => { App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"); return null; }, f =>
                    {
                        // Nothing typed: MSG_INPUT_ADDRESS is shown and the dialog must stay
                        // visible.
                        Press(f, "cmd_Connect");
                        Assert.True(f.Visible);
                        Press(f, "cmd_Close");
                    });
                    DialogResult notSaved = SiteManager(main, f =>
                    {
                        App.Modal<frm_NewSiteName, object>(() => { Press(f, "cmd_NewSite"); return null; }, n =>
                        {
                            // An empty name gives MSG_INPUT_NAME and keeps the name dialog open.
                            Press(n, "cmd_OK");
                            Assert.True(n.Visible);
                            Type(n, "txt_NewSite", "named");
                            Press(n, "cmd_OK");
                        });
                        // No host yet, so the second MSG_INPUT_ADDRESS.
                        Press(f, "cmd_Connect");
                        Type(f, "txt_FtpIP", "127.0.0.1");
                        // A one-letter ID with the password saved gives the fourth expected box,
                        // the array bounds message.
                        Type(f, "txt_UserId", "u");
                        Type(f, "chk_SavePass", true);
                        Press(f, "cmd_Connect");
                        NewName(f, "cmd_NewSite", "other");
                        Type(f, "txt_FtpIP", "127.0.0.1");
                        // A second site labelled "named" gives MSG_EXISTS_SITE, and the form's
                        // DialogResult stays None.
                        Type(f, "txt_SiteName", "named");
                        Press(f, "cmd_Connect");
                        // Read before the close button sets its own result.
                        DialogResult refused = f.DialogResult;
                        UltraTree tree = App.Field<UltraTree>(f, "Tree_Site");
                        UltraTreeNode node = tree.GetNodeByKey("named");
                        node.BeginEdit();
                        App.AllControls(tree).OfType<TextBox>().Single().Text = "";
                        // The label is emptied in the tree's edit box and the edit ended without
                        // cancel; the file must still hold "named", as asserted below.
                        node.EndEdit(false);
                        Press(f, "cmd_Close");
                        return refused;
                    });
                    Assert.Equal(DialogResult.None, notSaved);
                    Assert.Contains("<SITE_NAME>named</SITE_NAME>", File.ReadAllText(Path.Combine(App.BaseDir, "LocalDB", "GroupTree.xml")));
                    Assert.Equal(new[] { Text.GetString("MSG_INPUT_ADDRESS"), Text.GetString("MSG_INPUT_NAME"), Text.GetString("MSG_INPUT_ADDRESS"),
                        "Index was outside the bounds of the array.", Text.GetString("MSG_EXISTS_SITE") }, Boxes);
                }
                finally { Close(main); }
            }
        }
    }
}
