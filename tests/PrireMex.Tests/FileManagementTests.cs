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
    /// <summary>P21-P26: folders and files made, renamed, deleted, copied, moved and chmod-ed from the main window.</summary>
    public class FileManagementTests
    {
        // P21: Edit > New folder, with the server list and then the local list in focus.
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

        // P22: Edit > Rename, typing the new name in place, in the local list and tree and the server list and tree.
        [Fact]
        public void RenameInPlaceInTheFourPanes()
        {
            Run((main, server, local) =>
            {
                Select(main, "lsv_Local", "l.txt");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Lsv(main, "lsv_Local")), "l2.txt"));
                Assert.True(File.Exists(Path.Combine(local, "l2.txt")));

                App.Call(main, "_MoveChildNode", "sub");
                main.ActiveControl = Tree(main, "Tree_Local");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Tree(main, "Tree_Local")), "sub2"));
                Assert.True(File.Exists(Path.Combine(local, "sub2", "in.txt")));

                Select(main, "lsv_Server", "f.txt");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Lsv(main, "lsv_Server")), "f2.txt"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "f2.txt")));
                Item(main, "lsv_Server", "f2.txt");

                App.Call(main, "_MoveFtpChildNode", "box");
                Item(main, "lsv_Server", "in.txt");
                main.ActiveControl = Tree(main, "Tree_Server");
                Assert.Empty(Type(main, "MAINMENU_EDIT_RENAME", EditBox(Tree(main, "Tree_Server")), "box2"));
                Assert.True(File.Exists(Path.Combine(server.Dir, "box2", "in.txt")));
            });
        }

        static void Run(Action<frm_FTPMain, FtpServer, string> job, string user = FtpServer.User)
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
                try
                {
                    App.Call(App.Field<object>(main, "m_localTreeBrowser"), "SelectPath", local);
                    Item(main, "lsv_Local", "l.txt");
                    Connect(main, server, user);
                    Item(main, "lsv_Server", "f.txt");
                    job(main, server, local);
                }
                finally
                {
                    App.ClickTool(main, "BUTTONTOOL_FTPCLOSE");
                    main.Close();
                    Directory.Delete(local, true);
                }
            }
        }

        // Quick connect (frm_ConnectSite) to the test server, as the toolbar's connect button does.
        static void Connect(frm_FTPMain main, FtpServer server, string user)
        {
            Answering(DialogResult.OK, () => App.Modal<frm_ConnectSite, object>(() => { App.ClickTool(main, "BUTTONTOOL_FTPCONNECT"); return null; }, f =>
            {
                App.Field<UltraTextEditor>(f, "txt_FtpIP").Text = "127.0.0.1";
                App.Field<UltraTextEditor>(f, "txt_UserId").Text = user;
                App.Field<UltraTextEditor>(f, "txt_UserPass").Text = FtpServer.Pass;
                App.Field<UltraNumericEditor>(f, "txt_Port").Value = server.Port;
                App.Field<Button>(f, "cmd_Connect").PerformClick();
            }));
        }

        // Edit > New folder in the pane, the name typed in frm_NewFolderName; returns the message boxes shown.
        static List<string> NewFolder(frm_FTPMain main, string pane, string name)
        {
            main.ActiveControl = Lsv(main, pane);
            return Answering(DialogResult.OK, () => App.Modal<frm_NewFolderName, object>(() => { Menu(main, "MAINMENU_EDIT_NEWFOLDER"); return null; }, f =>
            {
                App.Field<UltraTextEditor>(f, "txt_NewFolder").Text = name;
                App.Field<Button>(f, "cmd_OK").PerformClick();
                if (f.Visible) f.Close();
            }));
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

        static void Select(frm_FTPMain main, string pane, params string[] names)
        {
            ListView list = Lsv(main, pane);
            list.SelectedItems.Clear();
            foreach (string name in names) Item(main, pane, name).Selected = true;
            main.ActiveControl = list;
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
