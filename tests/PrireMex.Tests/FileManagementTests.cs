using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using SUB_FORM;
using Xunit;

namespace PrireMex.Tests
{
    /// <summary>Folders and files made, renamed, deleted, copied, moved and chmod-ed from the main window.</summary>
    public class FileManagementTests
    {
        // Edit > New folder, with the server list and then the local list in focus.
        [Fact]
        public void NewFolderOnServerAndLocally()
        {
            Run((main, server, local) =>
            {
                Assert.Empty(NewFolder(main, "lsv_Server", "made"));
                Assert.True(Directory.Exists(Path.Combine(server.Dir, "made")));
                Item(main, "lsv_Server", "made");
                Assert.Empty(NewFolder(main, "lsv_Local", "mine"));
                Assert.True(Directory.Exists(Path.Combine(local, "mine")));
                Item(main, "lsv_Local", "mine");
            });
        }

        // Right after connecting to a site at server path "/", New folder on the server list makes the folder.
        [Fact]
        public void NewFolderOnServerRightAfterConnectingAtRoot()
        {
            Run((main, server, local) =>
            {
                Assert.Empty(NewFolder(main, "lsv_Server", "made"));
                Assert.True(Directory.Exists(Path.Combine(server.Dir, "made")));
            }, serverPath: "/");
        }

        // Edit > Rename, typing the new name in place, in the local list and tree and the server list and tree.
        [Fact]
        public void RenameInPlaceInTheFourPanes()
        {
            Run((main, server, local) =>
            {
                Select(main, "lsv_Local", "l.txt");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Lsv(main, "lsv_Local")), "l2.txt"));
                Assert.True(File.Exists(Path.Combine(local, "l2.txt")));

                App.Call(main, "_MoveChildNode", "sub");
                Click(Tree(main, "Tree_Local"));
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Tree(main, "Tree_Local")), "sub2"));
                Assert.True(File.Exists(Path.Combine(local, "sub2", "in.txt")));

                Select(main, "lsv_Server", "f.txt");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Lsv(main, "lsv_Server")), "f2.txt"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "f2.txt")));
                Item(main, "lsv_Server", "f2.txt");

                App.Call(main, "_MoveFtpChildNode", "box");
                Item(main, "lsv_Server", "in.txt");
                Click(Tree(main, "Tree_Server"));
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Tree(main, "Tree_Server")), "box2"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "box2", "in.txt")));
            });
        }

        // Edit > Delete, answered Yes: server files and folders with their contents (list, then tree), local
        // items to the trash as the setting says, and a local folder from the tree for good.
        [Fact]
        public void DeleteOnServerAndLocally()
        {
            App.Settings(c => c.FileDeleteSendRecycleBin = true);
            Run((main, server, local) =>
            {
                Select(main, "lsv_Server", "f.txt", "box");
                Delete(main);
                Assert.Empty(Directory.GetFileSystemEntries(server.Dir));

                Assert.Empty(NewFolder(main, "lsv_Server", "made"));
                File.WriteAllText(Path.Combine(server.Dir, "made", "m.txt"), "m");
                App.Call(main, "_MoveFtpChildNode", "made");
                Item(main, "lsv_Server", "m.txt");
                Click(Tree(main, "Tree_Server"));
                Delete(main);
                Assert.Empty(Directory.GetFileSystemEntries(server.Dir));

                Select(main, "lsv_Local", "l.txt");
                Delete(main);
                string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash");
                Assert.False(File.Exists(Path.Combine(local, "l.txt")));
                Assert.Equal("l", File.ReadAllText(Path.Combine(trash, "files", "l.txt")));
                Assert.Contains("Path=" + Path.Combine(local, "l.txt"), File.ReadAllText(Path.Combine(trash, "info", "l.txt.trashinfo")));

                App.Settings(c => c.FileDeleteSendRecycleBin = false);
                USER_API.EnvironmentConfig.Instance.FileDeleteSendRecycleBin = false;
                App.Call(main, "_MoveChildNode", "sub");
                Item(main, "lsv_Local", "in.txt");
                Click(Tree(main, "Tree_Local"));
                Delete(main);
                Assert.False(Directory.Exists(Path.Combine(local, "sub")));
                Assert.False(File.Exists(Path.Combine(trash, "files", "in.txt")));
            });
        }

        // Edit > Copy, Cut and Paste in the local pane.
        [Fact]
        public void LocalCopyCutAndPaste()
        {
            Run((main, server, local) =>
            {
                Select(main, "lsv_Local", "l.txt");
                Menu(main, "MAINMENU_EDIT_COPY");
                App.Call(main, "_MoveChildNode", "sub");
                Item(main, "lsv_Local", "in.txt");
                Click(Lsv(main, "lsv_Local"));
                Menu(main, "MAINMENU_EDIT_PASTE");
                Item(main, "lsv_Local", "l.txt");
                Assert.Equal("l", File.ReadAllText(Path.Combine(local, "sub", "l.txt")));
                Assert.True(File.Exists(Path.Combine(local, "l.txt")));

                Select(main, "lsv_Local", "in.txt");
                Menu(main, "MAINMENU_EDIT_CUT");
                App.Call(main, "_MoveParentNode");
                Item(main, "lsv_Local", "sub");
                Click(Lsv(main, "lsv_Local"));
                Menu(main, "MAINMENU_EDIT_PASTE");
                Item(main, "lsv_Local", "in.txt");
                Assert.Equal("in", File.ReadAllText(Path.Combine(local, "in.txt")));
                Assert.False(File.Exists(Path.Combine(local, "sub", "in.txt")));
            });
        }

        // Copy and Cut from the right-click menu of a local file already selected (Mono starts its label edit).
        [Fact]
        public void LocalCopyAndCutFromTheMenuOfASelectedFile()
        {
            Run((main, server, local) =>
            {
                Popup(main, "l.txt", "TOOLBUTTON_EDIT_COPY");
                App.Call(main, "_MoveChildNode", "sub");
                Item(main, "lsv_Local", "in.txt");
                Popup(main, null, "TOOLBUTTON_EDIT_PASTE");
                Assert.Equal("l", File.ReadAllText(Path.Combine(local, "sub", "l.txt")));

                Popup(main, "in.txt", "TOOLBUTTON_EDIT_CUT");
                App.Call(main, "_MoveParentNode");
                Item(main, "lsv_Local", "sub");
                Popup(main, null, "TOOLBUTTON_EDIT_PASTE");
                Assert.Equal("in", File.ReadAllText(Path.Combine(local, "in.txt")));
                Assert.False(File.Exists(Path.Combine(local, "sub", "in.txt")));
            });
        }

        // Tools > Move, the server path typed in frm_NewFolderName: list items, then a folder from the tree.
        [Fact]
        public void MoveServerItemsToATypedPath()
        {
            Run((main, server, local) =>
            {
                Assert.Empty(NewFolder(main, "lsv_Server", "made"));
                Select(main, "lsv_Server", "f.txt");
                Assert.Empty(Move(main, "made/"));
                Assert.Equal("f", File.ReadAllText(Path.Combine(server.Dir, "made", "f.txt")));

                App.Call(main, "_MoveFtpChildNode", "box");
                Item(main, "lsv_Server", "in.txt");
                Click(Tree(main, "Tree_Server"));
                Assert.Empty(Move(main, "/made"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "made", "box", "deep", "d.txt")));
                Assert.False(Directory.Exists(Path.Combine(server.Dir, "box")));
            });
        }

        // Tools > Permission on a server file: frm_PermissionSet shows its mode, the change is sent as
        // SITE CHMOD and the server list shows the new mode.
        [Fact]
        public void ChangePermissions()
        {
            Run((main, server, local) =>
            {
                Assert.Empty(Chmod(main, "f.txt", f =>
                {
                    Assert.Equal("644", App.Field<UltraTextEditor>(f, "txt_Permission").Text);
                    App.Field<CheckBox>(f, "chk_group_write").Checked = true;
                    App.Field<CheckBox>(f, "chk_user_read").Checked = false;
                }));
                Assert.Equal("660", Mode(Path.Combine(server.Dir, "f.txt")));
                Assert.True(App.WaitUntil(() => Item(main, "lsv_Server", "f.txt").SubItems[5].Text == "rw-"));
                Assert.Equal("---", Item(main, "lsv_Server", "f.txt").SubItems[6].Text);
            });
        }

        // frm_NewFolderName refuses an empty name and the name of a folder already in the list (either case), on
        // both sides, and makes nothing.
        [Fact]
        public void NewFolderNeedsANameNotTaken()
        {
            Run((main, server, local) =>
            {
                Assert.Equal(new[] { Text("MSG_INPUT_NAME") }, NewFolder(main, "lsv_Server", ""));
                Assert.Equal(new[] { Text("MSG_EXISTS_FOLDER") }, NewFolder(main, "lsv_Server", "BOX"));
                Assert.Equal(new[] { Text("MSG_EXISTS_FOLDER") }, NewFolder(main, "lsv_Local", "sub"));
                Assert.Equal(new[] { "box", "f.txt" }, Directory.GetFileSystemEntries(server.Dir).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "l.txt", "sub" }, Directory.GetFileSystemEntries(local).Select(Path.GetFileName).OrderBy(n => n));
            });
        }

        // A local folder is not renamed onto a name already there.
        [Fact]
        public void RenameOntoAnExistingFolderIsRefused()
        {
            Run((main, server, local) =>
            {
                Directory.CreateDirectory(Path.Combine(local, "taken"));
                App.Call(main, "_MoveChildNode", "sub");
                Click(Tree(main, "Tree_Local"));
                Assert.Equal(new[] { Text("MSG_EXISTS_FOLDER") }, Type(main, "MAINMENU_EDIT_RENAME", EditBox(Tree(main, "Tree_Local")), "taken"));
                Assert.True(File.Exists(Path.Combine(local, "sub", "in.txt")));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(local, "taken")));
            });
        }

        // A move to a server path that does not exist is refused with a message; a folder is not moved onto itself.
        [Fact]
        public void MoveNeedsAnExistingOtherFolder()
        {
            Run((main, server, local) =>
            {
                Select(main, "lsv_Server", "f.txt");
                Assert.Equal(new[] { Text("MSG_NOTFOUND_FOLDER") }, Move(main, "/nowhere"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "f.txt")));

                App.Call(main, "_MoveFtpChildNode", "box");
                Item(main, "lsv_Server", "in.txt");
                Click(Tree(main, "Tree_Server"));
                Move(main, "/box/");
                Assert.True(File.Exists(Path.Combine(server.Dir, "box", "deep", "d.txt")));
            });
        }

        // A list move that the server refuses (a folder of that name is in the way) is reported as failed.
        [Fact]
        public void RefusedListMoveReportsFailure()
        {
            Run((main, server, local) =>
            {
                Directory.CreateDirectory(Path.Combine(server.Dir, "box", "f.txt"));
                Select(main, "lsv_Server", "f.txt");
                var move = new USER_API.FtpItemMove { MovePath = "/box", CurrPath = "/", ServerPath = "/", SourceCtrl = Lsv(main, "lsv_Server") };
                Assert.False(move.MoveItem());
                Assert.True(File.Exists(Path.Combine(server.Dir, "f.txt")));
            });
        }

        // A server that refuses SITE CHMOD (pyftpdlib without -w: no 'M' permission) leaves the mode as it was.
        [Fact]
        public void ChmodRefusedByTheServerChangesNothing()
        {
            Run((main, server, local) =>
            {
                Assert.Equal(new[] { Text("MSG_WORK_ERROR") }, Chmod(main, "f.txt", f => App.Field<CheckBox>(f, "chk_user_write").Checked = true));
                Assert.Equal("644", Mode(Path.Combine(server.Dir, "f.txt")));
            }, readOnly: true);
        }

        // Opens the main window on a fresh local folder and connects it to a fresh server (read only: a second
        // pyftpdlib on the same folder without -w); job runs, then the window is disconnected and closed.
        static void Run(Action<frm_FTPMain, FtpServer, string> job, bool readOnly = false, string serverPath = null)
        {
            string local = Path.Combine(App.BaseDir, "local-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "l.txt"), "l");
            File.WriteAllText(Path.Combine(local, "sub", "in.txt"), "in");
            using (var server = new FtpServer())
            {
                Directory.CreateDirectory(Path.Combine(server.Dir, "box", "deep"));
                File.WriteAllText(Path.Combine(server.Dir, "f.txt"), "f");
                File.WriteAllText(Path.Combine(server.Dir, "box", "in.txt"), "in");
                File.WriteAllText(Path.Combine(server.Dir, "box", "deep", "d.txt"), "d");
                frm_FTPMain main = App.StartMain();
                System.Diagnostics.Process reader = null;
                try
                {
                    App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", local);
                    Item(main, "lsv_Local", "l.txt");
                    int port = server.Port;
                    if (readOnly) reader = Serve(server.Dir, out port);
                    if (serverPath == null) Connect(main, port);
                    else Open(main, port, serverPath);
                    Item(main, "lsv_Server", "f.txt");
                    job(main, server, local);
                }
                finally
                {
                    App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
                    main.Close();
                    Directory.Delete(local, true);
                    if (reader != null) reader.Kill();
                }
            }
        }

        // Quick connect (frm_ConnectSite) to the test server, as the toolbar's connect button does.
        static void Connect(frm_FTPMain main, int port)
        {
            Dialog<frm_ConnectSite>(() => App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"), f =>
            {
                App.Field<UltraTextEditor>(f, "txt_FtpIP").Text = "127.0.0.1";
                App.Field<UltraTextEditor>(f, "txt_UserId").Text = FtpServer.User;
                App.Field<UltraTextEditor>(f, "txt_UserPass").Text = FtpServer.Pass;
                App.Field<UltraNumericEditor>(f, "txt_Port").Value = port;
                App.Field<Button>(f, "cmd_Connect").PerformClick();
            });
        }

        // Connects as the site manager does once a site with this server path is chosen: the connecting dialog, then
        // the main window's handler.
        static void Open(frm_FTPMain main, int port, string serverPath)
        {
            System.Data.DataRow site = App.SiteRow(port);
            site["REMOTE_PATH"] = serverPath;
            using (var wait = new frm_ConnectionWait { ConnectionRow = site })
            {
                Assert.Equal(DialogResult.OK, wait.ShowDialog());
                Answering(DialogResult.OK, () => App.Call(main, "_ConnectFTPSite", site, wait.FtpResult));
            }
        }

        // pyftpdlib serving dir read only on a free port.
        static System.Diagnostics.Process Serve(string dir, out int port)
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -d " + dir + " -u " + FtpServer.User + " -P " + FtpServer.Pass) { UseShellExecute = false, RedirectStandardError = true });
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            int free = port;
            Assert.True(App.WaitUntil(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", free).Close(); return true; } catch (System.Net.Sockets.SocketException) { return false; } }));
            return process;
        }

        static string Text(string key)
        {
            return new System.Resources.ResourceManager("PrireMex.Resource.Resource", typeof(frm_FTPMain).Assembly).GetString(key);
        }

        // Edit > New folder in the pane, the name typed in frm_NewFolderName; returns the message boxes shown.
        static List<string> NewFolder(frm_FTPMain main, string pane, string name)
        {
            Click(Lsv(main, pane));
            return Dialog<frm_NewFolderName>(() => Menu(main, "MAINMENU_EDIT_NEWFOLDER"), f =>
            {
                App.Field<UltraTextEditor>(f, "txt_NewFolder").Text = name;
                App.Field<Button>(f, "cmd_OK").PerformClick();
                if (f.Visible) f.Close();
            });
        }

        // Tools > Move with the path typed in frm_NewFolderName; returns the message boxes shown.
        static List<string> Move(frm_FTPMain main, string path)
        {
            return Dialog<frm_NewFolderName>(() => Menu(main, "MAINMENU_TOOL_MOVE"), f =>
            {
                App.Field<UltraTextEditor>(f, "txt_NewFolder").Text = path;
                App.Field<Button>(f, "cmd_OK").PerformClick();
            });
        }

        // Tools > Permission on the server file, the dialog set by act and confirmed; returns the message boxes shown.
        static List<string> Chmod(frm_FTPMain main, string name, Action<frm_PermissionSet> act)
        {
            Select(main, "lsv_Server", name);
            return Dialog<frm_PermissionSet>(() => Menu(main, "MAINMENU_TOOL_PERMISSION"), f =>
            {
                act(f);
                App.Field<Button>(f, "cmd_OK").PerformClick();
                if (f.Visible) f.Close();
            });
        }

        // The file's mode in octal, as stat prints it.
        static string Mode(string path)
        {
            var stat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("stat", "-c %a " + path) { UseShellExecute = false, RedirectStandardOutput = true });
            return stat.StandardOutput.ReadToEnd().Trim();
        }

        // Edit > Delete, answering Yes to the one question asked.
        static void Delete(frm_FTPMain main)
        {
            Assert.Single(Answering(DialogResult.Yes, () => Menu(main, "MAINMENU_EDIT_DELETE")));
        }

        // Drives the dialog that open shows with act, answering OK to message boxes; the dialog is disposed here
        // (under Mono a dialog left to the finalizer fails at unload). Returns the message boxes' texts.
        static List<string> Dialog<TForm>(Action open, Action<TForm> act) where TForm : Form
        {
            TForm seen = null;
            List<string> texts = Answering(DialogResult.OK, () => App.Modal<TForm, object>(() => { open(); return null; }, f => { seen = f; act(f); }));
            if (seen != null) seen.Dispose();
            return texts;
        }

        // Runs act, answering each message box it shows with reply; returns their texts.
        static List<string> Answering(DialogResult reply, Action act)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        texts.Add(App.Field<string>(box, "msgbox_text"));
                        box.DialogResult = reply;
                    }
                };
                timer.Start();
                act();
                App.Pump(300);
            }
            return texts;
        }

        // Opens the main-menu drop-down holding the tool (Mono's Find does not search drop-downs), then clicks it.
        static void Menu(frm_FTPMain main, string key)
        {
            foreach (ToolStripMenuItem top in main.MainMenuStrip.Items)
            {
                ToolStripItem item = top.DropDownItems[key];
                if (item == null) continue;
                top.ShowDropDown();
                item.PerformClick();
                return;
            }
            throw new ArgumentException(key);
        }

        // Right-clicks the local list on the named file once it is selected (under Mono that right-click starts the
        // item's label edit, whose box then has the focus) or, with no name, on its blank space; clicks the menu item.
        static void Popup(frm_FTPMain main, string name, string key)
        {
            ListView list = Lsv(main, "lsv_Local");
            if (name == null) Select(main, "lsv_Local");
            else
            {
                Select(main, "lsv_Local", name);
                Item(main, "lsv_Local", name).BeginEdit();
            }
            App.Call(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            var tools = App.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "ToolbarsManager_Main");
            ContextMenuStrip menu = App.Field<ContextMenuStrip>(tools.Tools["POPUPTOOL_COMMON_UI"], "m_contextMenu");
            App.Pump(100);
            menu.Items.Find(key, false)[0].PerformClick();
            menu.Close();
            App.Pump(300);
        }

        // Clicks the tool that starts an in-place edit, then types text into the edit box and presses Enter.
        static List<string> Type(frm_FTPMain main, string key, Func<TextBox> box, string text)
        {
            Menu(main, key);
            App.Pump(100);
            box().Text = text;
            return Answering(DialogResult.OK, () => App.Call(box(), "OnKeyDown", new KeyEventArgs(Keys.Enter)));
        }

        // The label edit box of a list or tree (Mono's ListView keeps it in its item control).
        static Func<TextBox> EditBox(Control pane)
        {
            return () => pane is ListView ? App.Field<TextBox>(App.Field<Control>(pane, "item_control"), "edit_text_box")
                                          : App.Field<TextBox>(pane, "edit_text_box");
        }

        // Focuses the pane as a click does: under Mono a click in a list makes its inner item control the
        // window's active control.
        static void Click(Control pane)
        {
            if (pane is ListView) ((Form)pane.FindForm()).ActiveControl = App.Field<Control>(pane, "item_control");
            else pane.Focus();
            App.Pump(100);
        }

        static void Select(frm_FTPMain main, string pane, params string[] names)
        {
            ListView list = Lsv(main, pane);
            list.SelectedItems.Clear();
            foreach (string name in names) Item(main, pane, name).Selected = true;
            Click(list);
        }

        // The list's item with this name, once the list shows it.
        static ListViewItem Item(frm_FTPMain main, string pane, string name)
        {
            Func<ListViewItem> find = () => Lsv(main, pane).Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
            Assert.True(App.WaitUntil(() => find() != null, 5000), name + " not in " + pane);
            return find();
        }

        static ListView Lsv(frm_FTPMain main, string name) { return App.Field<ListView>(main, name); }

        static UltraTree Tree(frm_FTPMain main, string name) { return App.Field<UltraTree>(main, name); }
    }
}
