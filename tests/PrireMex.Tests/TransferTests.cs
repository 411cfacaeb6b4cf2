/*
 * Drives the FTP client's main window against a local test FTP server through the same entry
 * points a user has: toolbar buttons, the main menu, the shared popup menu and simulated
 * drag-and-drop. Each test builds temporary folders of random files with LocalFolder and opens and
 * connects the window with Connect. It then triggers one transfer and waits with Done for the
 * queue table m_ftpQueueTable to fill and drain, and finally compares bytes on both sides with
 * Same. Private controls, fields and methods are reached by name through App.Field and App.Call,
 * and message boxes raised along the way are read and dismissed by Boxes. Every test closes the
 * window in finally, inside the server's using block, so the client disconnects before its server
 * is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using SUB_FORM;
using Xunit;

namespace PrireMex.Tests
{
    public class TransferTests
    {
        // The selected local files go up through the toolbar's upload button, in one session.
        [Fact]
        public void UploadSelection()
        {
            using (var ftp = new FtpServer())
            {
                // Three files are made but only two are selected; c.zip must stay off the server,
                // which shows that unselected items are not sent.
                string local = LocalFolder("up", "a.dat", "b.bin", "c.zip");
                // Passes 0 as the session count, so this upload runs with SessionCount set to 0
                // instead of Connect's default of 2.
                frm_FTPMain main = Connect(ftp, local, 0);
                try
                {
                    var list = App.Field<ListView>(main, "lsv_Local");
                    // Every item's Selected is assigned, so anything outside the two names is
                    // explicitly deselected as well.
                    foreach (ListViewItem i in list.Items) i.Selected = i.Text == "a.dat" || i.Text == "b.bin";
                    // Focus moves to the list before the tool is clicked, which is the state a
                    // user leaves after selecting there.
                    list.Focus();
                    App.ClickTool(main, "BUTTONTOOL_FILE_UPLOAD");
                    Done(main);
                    Same(Path.Combine(local, "a.dat"), Path.Combine(ftp.Dir, "a.dat"));
                    Same(Path.Combine(local, "b.bin"), Path.Combine(ftp.Dir, "b.bin"));
                    Assert.False(File.Exists(Path.Combine(ftp.Dir, "c.zip")));
                }
                finally { Close(main); }
            }
        }

        // A whole local folder goes up from the local tree's right-click menu, in parallel sessions (at most 3).
        [Fact]
        public void UploadFolderInParallelSessions()
        {
            // The slowed server keeps transfers in progress long enough for Done's watch to see
            // more than one session at work.
            using (var ftp = FtpServer.Slow(200000))
            {
                string parent = LocalFolder("upf");
                // Passing "upf<suffix>\f" as the name nests the new folder inside parent, where
                // LocalFolder gives it its own six-character suffix, e.g. parent\f1a2b3c.
                string folder = LocalFolder(Path.Combine(Path.GetFileName(parent), "f"), "1.dat", "2.dat", "3.dat", "4.dat", "5.dat", "6.dat");
                // Rebuilds the nested folder's path as parent plus the created folder's name; this
                // is the path the files are read from and compared against.
                folder = Path.Combine(parent, Path.GetFileName(folder));
                // Overwrites the six files with 200000 zero bytes each, much larger than the
                // roughly 70000 random bytes LocalFolder writes, so each transfer lasts longer on
                // the slow server.
                foreach (string f in Directory.GetFiles(folder)) File.WriteAllBytes(f, new byte[200000]);
                // A session count of 3 is the upper bound the later assertion allows.
                frm_FTPMain main = Connect(ftp, folder, 3);
                try
                {
                    App.Field<Control>(main, "Tree_Local").Focus();
                    main.ShowCommonPopupMenu("Tree_Local");
                    // Find searches all nested items and takes the first match, so the upload item
                    // is clicked wherever it sits in the popup.
                    Popup(main).Items.Find("TOOLBUTTON_FTP_UPLOAD", true)[0].PerformClick();
                    var queue = App.Field<Infragistics.Win.UltraWinListView.UltraListView>(main, "lsv_transfer");
                    var sessions = new System.Collections.Generic.HashSet<string>();
                    // The watch delegate runs on every poll of both of Done's waits, so session
                    // identities are sampled for as long as the transfer is live.
                    Done(main, () =>
                    {
                        // Rows not yet bound to a session have an empty FTP_SESSIONID and are
                        // dropped; prefixing "" turns a null value into "" so it is filtered too.
                        sessions.UnionWith(queue.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>()
                            .Select(i => "" + i.SubItems["FTP_SESSIONID"].Value).Where(v => v != ""));
                        // The session manager's list is read while holding its SyncRoot, and each
                        // FtpSet adds its session's Account to the same set.
                        lock (App.Field<System.Collections.ArrayList>(FTP_API.FTPSessionManager.Instance, "m_subFtpSessionList").SyncRoot)
                            sessions.UnionWith(App.Field<System.Collections.ArrayList>(FTP_API.FTPSessionManager.Instance, "m_subFtpSessionList")
                                .Cast<FTP_API.FtpSet>().Select(set => set.FtpSession.Account));
                    });
                    // Sessions open one after another; a late one may find the queue already empty.
                    Assert.InRange(sessions.Count, 2, 3);
                    // Each local file must arrive in a folder of the same name directly under the
                    // server root.
                    foreach (string f in Directory.GetFiles(folder))
                        Same(f, Path.Combine(ftp.Dir, Path.GetFileName(folder), Path.GetFileName(f)));
                }
                finally { Close(main); }
            }
        }

        // The selected server files come down through the main menu into the local folder.
        [Fact]
        public void DownloadSelection()
        {
            using (var ftp = new FtpServer())
            {
                string remote = LocalFolder("srv", "a.dat", "b.bin");
                // The files are made locally first and copied into the server root, so the
                // originals remain to compare the downloads against.
                foreach (string f in Directory.GetFiles(remote)) File.Copy(f, Path.Combine(ftp.Dir, Path.GetFileName(f)));
                string local = LocalFolder("down");
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var list = App.Field<ListView>(main, "lsv_Server");
                    // The server listing fills after connecting, so the test waits for at least
                    // two rows before it selects.
                    Assert.True(App.WaitUntil(() => list.Items.Count >= 2));
                    foreach (ListViewItem i in list.Items) i.Selected = i.Text == "a.dat" || i.Text == "b.bin";
                    list.Focus();
                    // Menu opens the top-level drop-down that holds the item before it clicks.
                    Menu(main, "MAINMENU_TOOL_DOWNLOAD");
                    Done(main);
                    Same(Path.Combine(remote, "a.dat"), Path.Combine(local, "a.dat"));
                    Same(Path.Combine(remote, "b.bin"), Path.Combine(local, "b.bin"));
                }
                finally { Close(main); }
            }
        }

        // A whole server folder comes down from the server tree by the toolbar.
        [Fact]
        public void DownloadFolder()
        {
            using (var ftp = new FtpServer())
            {
                string remote = LocalFolder("srv", "1.dat", "2.dat", "3.dat");
                // The folder is moved into the server root as "pics", and remote is then pointed
                // at its new place.
                Directory.Move(remote, Path.Combine(ftp.Dir, "pics"));
                remote = Path.Combine(ftp.Dir, "pics");
                string local = LocalFolder("downf");
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var tree = App.Field<UltraTree>(main, "Tree_Server");
                    UltraTreeNode root = tree.Nodes[0];
                    root.Expanded = true;
                    // Expanding the root loads its children later, so the test waits until the
                    // first child node is "pics".
                    Assert.True(App.WaitUntil(() => root.Nodes.Count > 0 && root.Nodes[0].Text == "pics"));
                    root.Nodes[0].Selected = true;
                    // Pumps messages after the selection so the tree's selection handling finishes
                    // before the toolbar download runs.
                    App.Pump(500);
                    tree.Focus();
                    App.ClickTool(main, "BUTTONTOOL_FILE_DOWNLOAD");
                    Done(main);
                    // The downloaded folder keeps its name, so each file is expected under
                    // local\pics.
                    foreach (string f in Directory.GetFiles(remote))
                        Same(f, Path.Combine(local, "pics", Path.GetFileName(f)));
                }
                finally { Close(main); }
            }
        }

        // Local items dragged onto the server tree and files dropped from outside onto the
        // server list go up; a server item dragged onto the local list comes down.
        [Fact]
        public void DragAndDropTransfers()
        {
            using (var ftp = new FtpServer())
            {
                string local = LocalFolder("dnd", "a.dat", "b.bin");
                string outside = LocalFolder("desk", "c.zip");
                string remote = LocalFolder("srv", "d.dat");
                // d.dat stays in remote as the original to compare against after it is dragged
                // back down.
                File.Copy(Path.Combine(remote, "d.dat"), Path.Combine(ftp.Dir, "d.dat"));
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var localList = App.Field<ListView>(main, "lsv_Local");
                    var serverList = App.Field<ListView>(main, "lsv_Server");
                    var tree = App.Field<UltraTree>(main, "Tree_Server");
                    foreach (ListViewItem i in localList.Items) i.Selected = i.Text == "a.dat";
                    // The DataObject holds only the source control's name "lsv_Local"; it is
                    // dropped on the centre of the server tree's first node.
                    Drop(tree, new DataObject("lsv_Local"), Center(tree.Nodes[0].Bounds));
                    Done(main);
                    Same(Path.Combine(local, "a.dat"), Path.Combine(ftp.Dir, "a.dat"));

                    var files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(outside, "c.zip") });
                    // The drop point is 5 pixels in from the left edge and up from the bottom of
                    // the list's client area, not on an item.
                    Drop(serverList, files, new System.Drawing.Point(5, serverList.ClientSize.Height - 5));
                    Done(main);
                    Same(Path.Combine(outside, "c.zip"), Path.Combine(ftp.Dir, "c.zip"));

                    // d.dat can only be selected once the refreshed server listing shows it.
                    Assert.True(App.WaitUntil(() => serverList.Items.Cast<ListViewItem>().Any(i => i.Text == "d.dat")));
                    foreach (ListViewItem i in serverList.Items) i.Selected = i.Text == "d.dat";
                    Drop(localList, new DataObject("lsv_Server"), new System.Drawing.Point(5, localList.ClientSize.Height - 5));
                    Done(main);
                    Same(Path.Combine(remote, "d.dat"), Path.Combine(local, "d.dat"));
                }
                finally { Close(main); }
            }
        }

        // Files dragged in from outside are refused by the local tree and list, and so is a list item held
        // off the nodes of a tree with nothing selected.
        [Fact]
        public void DragsFromOutsideOrOffANodeAreRefused()
        {
            using (var ftp = new FtpServer())
            {
                string local = LocalFolder("off", "a.dat");
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(local, "a.dat") });
                    foreach (string name in new[] { "Tree_Local", "lsv_Local" })
                        Assert.Equal(DragDropEffects.None, Hover(App.Field<Control>(main, name), files));
                    // Both trees get the same check: with no node selected, a list drag held below
                    // the rows must be refused.
                    foreach (string name in new[] { "Tree_Local", "Tree_Server" })
                    {
                        var tree = App.Field<UltraTree>(main, name);
                        tree.SelectedNodes.Clear();
                        Assert.Equal(DragDropEffects.None, Hover(tree, new DataObject("lsv_Local")));
                    }
                }
                finally { Close(main); }
            }
        }

        /// <summary>Enters and stays below the last row for two ticks; returns the effect shown.</summary>
        static DragDropEffects Hover(Control target, DataObject data)
        {
            // The point is 50 pixels below the bottom of the client area, so it lies off every
            // node and row.
            System.Drawing.Point at = target.PointToScreen(new System.Drawing.Point(5, target.ClientSize.Height + 50));
            var e = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
            App.Call(target, "OnDragEnter", e);
            // The same DragEventArgs goes to every handler, so each call may overwrite Effect, and
            // the value left after the second drag-over is the one returned.
            App.Call(target, "OnDragOver", e);
            App.Call(target, "OnDragOver", e);
            return e.Effect;
        }

        // A server item dragged onto a server folder moves there.
        [Fact]
        public void DragOntoServerFolderMoves()
        {
            using (var ftp = new FtpServer())
            {
                string local = LocalFolder("mv");
                // The server root holds a folder "box" and a file "e.dat" side by side, which
                // gives the two rows the wait below expects.
                Directory.CreateDirectory(Path.Combine(ftp.Dir, "box"));
                File.WriteAllText(Path.Combine(ftp.Dir, "e.dat"), "e");
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var serverList = App.Field<ListView>(main, "lsv_Server");
                    Assert.True(App.WaitUntil(() => serverList.Items.Count >= 2));
                    foreach (ListViewItem i in serverList.Items) i.Selected = i.Text == "e.dat";
                    ListViewItem box = serverList.Items.Cast<ListViewItem>().First(i => i.Text == "box");
                    // Dropping on the centre of the "box" row makes that folder the target.
                    Drop(serverList, new DataObject("lsv_Server"), Center(box.Bounds));
                    // The test polls the file system directly rather than calling Done, and the
                    // file must then be gone from the root.
                    Assert.True(App.WaitUntil(() => File.Exists(Path.Combine(ftp.Dir, "box", "e.dat"))));
                    Assert.False(File.Exists(Path.Combine(ftp.Dir, "e.dat")));
                }
                finally { Close(main); }
            }
        }

        // A file the server refuses to store (a folder holds its name) ends, after the retries,
        // in the work-error list; nothing is written over the folder.
        [Fact]
        public void RefusedUploadIsListedAsError()
        {
            // The retry count is set before Connect starts the window.
            App.Settings(c => c.RetryTransfer = 2);
            using (var ftp = new FtpServer())
            {
                string local = LocalFolder("ref", "a.dat");
                // A folder named a.dat on the server blocks storing a file with that name.
                Directory.CreateDirectory(Path.Combine(ftp.Dir, "a.dat"));
                frm_FTPMain main = Connect(ftp, local);
                try
                {
                    var list = App.Field<ListView>(main, "lsv_Local");
                    foreach (ListViewItem i in list.Items) i.Selected = i.Text == "a.dat";
                    list.Focus();
                    string errors = "";
                    // The click and the wait run inside App.Modal, whose second delegate gets the
                    // frm_FtpWorkError form, reads it and closes it.
                    App.Modal<frm_FtpWorkError, int>(() => { App.ClickTool(main, "BUTTONTOOL_FILE_UPLOAD"); Done(main); return 0; }, f =>
                    {
                        // Joins the text of every subitem of every row with spaces, so the
                        // expected text is found whichever column holds each part.
                        errors = string.Join(" ", App.Field<ListView>(f, "lsv_Error").Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(i => i.Text));
                        f.Close();
                    });
                    Assert.Contains("[UPLOAD ERROR] a.dat", errors);
                    Assert.True(Directory.Exists(Path.Combine(ftp.Dir, "a.dat")));
                }
                finally { Close(main); }
            }
        }

        // Uploading while not connected says so (MSG_NO_FTP) and queues nothing.
        [Fact]
        public void UploadWhileDisconnectedSaysNoConnection()
        {
            string local = LocalFolder("off", "a.dat");
            // The window is started without Connect, so no FTP session exists.
            frm_FTPMain main = App.StartMain();
            try
            {
                // SelectPath on the local tree browser shows the folder's files in lsv_Local.
                App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", local);
                App.Pump(300);
                var list = App.Field<ListView>(main, "lsv_Local");
                foreach (ListViewItem i in list.Items) i.Selected = i.Text == "a.dat";
                string boxes = Boxes(() => App.Call(main, "_UploadFromListView"));
                // The expected message is looked up in the application's own resource table, so
                // the check does not depend on its wording.
                var text = new System.Resources.ResourceManager("PrireMex.Resource.Resource", typeof(frm_FTPMain).Assembly);
                Assert.Contains(text.GetString("MSG_NO_FTP"), boxes);
                // Besides the message, no row may reach the queue table.
                Assert.Equal(0, App.Field<System.Data.DataTable>(main, "m_ftpQueueTable").Rows.Count);
            }
            finally { main.Close(); }
        }

        /// <summary>Drags data over a control and drops it at a point, as WinForms delivers a drag.</summary>
        static void Drop(Control target, DataObject data, System.Drawing.Point at)
        {
            // DragEventArgs carries screen coordinates in WinForms, so the client point is
            // converted first.
            at = target.PointToScreen(at);
            var e = new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
            App.Call(target, "OnDragEnter", e);
            App.Call(target, "OnDragOver", e);
            // A refused drag fails here, before the drop, instead of the drop silently doing
            // nothing.
            Assert.NotEqual(DragDropEffects.None, e.Effect);
            App.Call(target, "OnDragDrop", e);
        }

        static System.Drawing.Point Center(System.Drawing.Rectangle r)
        {
            // Integer division rounds down: a rectangle at (10, 20) of size 31 by 17 gives (25,
            // 28).
            return new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static string LocalFolder(string name, params string[] files)
        {
            // The name gets the first six hex digits of a new GUID, so repeated calls with the
            // same name make distinct folders in the temp directory.
            string dir = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(dir);
            // Seeding with the file count makes the contents repeat across runs for the same
            // count; each file is 70000 to 70999 bytes, as Next(1000) returns 0 to 999.
            var rnd = new Random(files.Length);
            foreach (string f in files)
            {
                var bytes = new byte[70000 + rnd.Next(1000)];
                rnd.NextBytes(bytes);
                File.WriteAllBytes(Path.Combine(dir, f), bytes);
            }
            return dir;
        }

        /// <summary>Waits until the transfer queue has run empty.</summary>
        static void Done(frm_FTPMain main, Action watch = null)
        {
            var queue = App.Field<System.Data.DataTable>(main, "m_ftpQueueTable");
            // The queue must first fill; otherwise a check made before the transfer is queued
            // would find it empty and pass at once.
            Assert.True(App.WaitUntil(() => { if (watch != null) watch(); return queue.Rows.Count > 0; }, 5000));
            Assert.True(App.WaitUntil(() => { if (watch != null) watch(); return queue.Rows.Count == 0; }, 30000));
            // Pumps briefly after the queue empties so completion handlers can finish before files
            // are compared.
            App.Pump(500);
        }

        /// <summary>Opens the main menu that holds the item, as a user would, and clicks the item.</summary>
        static void Menu(frm_FTPMain main, string key)
        {
            foreach (ToolStripMenuItem top in main.MainMenuStrip.Items.OfType<ToolStripMenuItem>())
            {
                // Only the first level of each top menu's drop-down is searched.
                ToolStripItem item = top.DropDownItems.Cast<ToolStripItem>().FirstOrDefault(i => i.Name == key);
                if (item == null) continue;
                top.ShowDropDown();
                App.Pump(100);
                item.PerformClick();
                return;
            }
            // Reached only when no top-level menu holds an item with this name.
            throw new ArgumentException(key);
        }

        static ContextMenuStrip Popup(frm_FTPMain main)
        {
            var tools = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main");
            // Returns the context menu held in the popup tool's m_contextMenu field; callers show
            // the popup first so the menu is populated.
            return App.Field<ContextMenuStrip>(tools.Tools["POPUPTOOL_COMMON_UI"], "m_contextMenu");
        }

        static void Same(string a, string b)
        {
            // The missing file's path is the failure message.
            Assert.True(File.Exists(b), b);
            Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(b));
        }

        /// <summary>Opens the main window on a local folder and connects by the quick-connect dialog.</summary>
        static frm_FTPMain Connect(FtpServer ftp, string local, int sessions = 2)
        {
            // The session count is applied before the window starts.
            App.Settings(c => c.SessionCount = sessions);
            frm_FTPMain main = App.StartMain();
            App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", local);
            // The quick-connect dialog caps its port at 100; connect as it does, with the row it builds.
            var site = App.SiteRow(ftp.Port);
            // frm_ConnectionWait connects with the built row and must end with OK; its FtpResult
            // is then handed to _ConnectFTPSite.
            var wait = new frm_ConnectionWait { ConnectionRow = site };
            Assert.Equal(DialogResult.OK, wait.ShowDialog());
            // Any message boxes raised while the site is attached are closed so the call can
            // return.
            Boxes(() => App.Call(main, "_ConnectFTPSite", site, wait.FtpResult));
            App.Pump(1000);
            return main;
        }

        /// <summary>Runs open, closing each message box it shows; gives their texts.</summary>
        static string Boxes(Action open)
        {
            string texts = "";
            // A WinForms Timer ticks through the UI message loop, so it fires while a message
            // box's modal loop runs inside open.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The matching forms are copied with ToList before closing, because closing a
                    // form changes Application.OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The box's text is read from its private msgbox_text field before it
                        // closes.
                        texts += App.Field<string>(box, "msgbox_text") + "\n";
                        box.Close();
                    }
                };
                timer.Start();
                open();
            }
            return texts;
        }

        static void Close(frm_FTPMain main)
        {
            // The close tool runs first and messages are pumped, so its handlers finish before the
            // form itself closes.
            App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
            App.Pump(300);
            main.Close();
        }
    }
}
