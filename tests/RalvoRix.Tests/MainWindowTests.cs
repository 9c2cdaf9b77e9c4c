/*
 * Works the tree-based main window FrmMainNew and the windows it hosts through their own private
 * handlers, reached by name. Covered are windows opened from the menu tree and ribbon, child
 * toolbars built from button rows, the configured view window, logoff, and recent windows and
 * favourites kept across a restart. Also covered are the navigation page, the multi-system tree,
 * the options dialog, config-file round trips, the password policy, re-login and the status bar.
 * Tests that rewrite files under the client's Config folder run inside KeepConfig, and static
 * switches or changed passwords are put back in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA02;
using RalvoRix.CA06;
using RalvoRix.SA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 主窗口（FrmMainNew）的各项工作，经由窗口自己的控件与事件处理。
    /// </summary>
    public class MainWindowTests
    {
        #region 辅助
        /// <summary>
        /// Calls the manager's OnToolClick with the tool, so the ToolClick handler attached to that
        /// manager gets the event as from a user click.
        /// </summary>
        private static void ClickTool(UltraToolbarsManager manager, string key)
        {
            Client.Invoke(manager, "OnToolClick", manager.Tools[key]);
            Client.Pump(300);
        }

        internal static void DoubleClick(FrmMainNew main, string id)
        {
            // Nodes are named by menu id; the first match at any depth is used, and First throws
            // if the id is absent.
            TreeNode node = Client.Field<TreeView>(main, "MainTree").Nodes.Find(id, true).First();
            // Calls the tree's double-click handler directly with left-button, two-click arguments
            // for that node and a null sender.
            Client.Invoke(main, "MainTree_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            Client.Pump(500);
        }

        /// <summary>
        /// Uses integer halves: for (10, 20, 30, 41) it gives (25, 40).
        /// </summary>
        private static System.Drawing.Point Center(System.Drawing.Rectangle r) { return new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2); }

        private static ArrayList Rows(string sql, params object[] values)
        {
            // Runs a select through comSelectbySql and returns its rows, each a Hashtable keyed by
            // column name.
            return (ArrayList)Client.Db("comSelectbySql", sql, values).ReturnObject;
        }

        /// <summary>测试期间改写的配置文件在结束时复原</summary>
        private static void KeepConfig(Action test)
        {
            // Snapshots every file in Config by full path before the test runs.
            string dir = Path.Combine(Client.Folder, "Config");
            Dictionary<string, byte[]> saved = Directory.GetFiles(dir).ToDictionary(f => f, File.ReadAllBytes);
            try { test(); }
            finally
            {
                // Deletes files the test added, writes each saved file back byte for byte, then
                // reloads the static options so no value read from an edited file lingers.
                foreach (string f in Directory.GetFiles(dir).Where(f => !saved.ContainsKey(f))) File.Delete(f);
                foreach (var kv in saved) File.WriteAllBytes(kv.Key, kv.Value);
                CoreClientOption.StaticCoreClientOption.Load();
            }
        }
        #endregion

        [Fact]
        public void WindowsOpenOnceFromTreeAndRibbon()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            DoubleClick(main, "W2001");
            DoubleClick(main, "W1001");
            DoubleClick(main, "W1002");
            // Each kind of window opened once: feedback, the DemoView view, and the web window
            // whose session path is "/sid=ORD01".
            Assert.Contains(main.MdiChildren, f => f.GetType().FullName == "RalvoRix.CD01.FrmFeedBack");
            Assert.Contains(main.MdiChildren, f => f is FrmBaseDev && ((FrmBaseDev)f).VIEWKEY == "DemoView");
            Assert.Contains(main.MdiChildren, f => f is FrmBaseWeb && ((FrmBaseWeb)f).urlSession == "/sid=ORD01");
            // Opening the web window writes sid=ORD01 into the session file named by WebDir.
            Assert.Contains("sid=ORD01", File.ReadAllText(CoreWebConfig.coreWebConfig.WebDir));

            // A second open from the tree and one from the ribbon tool with the same key add no
            // children.
            int count = main.MdiChildren.Length;
            DoubleClick(main, "W2001");
            ClickTool(Client.Field<UltraToolbarsManager>(main, "uMainMenu"), "W1001");
            Assert.Equal(count, main.MdiChildren.Length);
            // Opening from the tree leaves an operation record with the window id in WID.
            Assert.NotEmpty(Rows("select ID from CORE_APP_OPERATIONRECOR where WID=? and LOGINID=?", "W2001", CoreUserInfo.UserInfo.GetLoginID()));
            main.Hide();
        }

        [Fact]
        public void ChildToolbarComesFromButtonRowsAndReachesTheWindow()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            DoubleClick(main, "W2001");
            FrmBase list = (FrmBase)main.MdiChildren.First(f => f.GetType().Name == "FrmFeedBack");
            // The toolbar keys come from W2001's button rows in order.
            Assert.Equal(new[] { "Query", "Add", "Edit", "Close" }, list.toolMenu.Toolbars[0].Tools.Cast<ToolBase>().Select(t => t.Key));
            // 主窗口自己的停靠区留在原处，不被子窗口的工具条面板拿走
            foreach (string side in new[] { "Left", "Right", "Top", "Bottom" })
                Assert.Null(Client.Field<Control>(main, "_FrmBase_Toolbars_Dock_Area_" + side).Parent);
            // Both helpers act on the child's own toolMenu, changing the shared props of the named
            // tool.
            list.ToolBarItemEnable(list, "Add", false);
            list.ToolBarItemCaption(list, "Edit", "编辑");
            Assert.False(list.toolMenu.Tools["Add"].SharedProps.Enabled);
            Assert.Equal("编辑", list.toolMenu.Tools["Edit"].SharedProps.Caption);

            // The key is the current time to the second followed by a 9.
            string fid = DateTime.Now.ToString("yyMMddHHmmss") + "9";
            Client.Db("comNonQueryList", "insert into CORE_APP_FeedBack (FID,FSUBJECT,FSTATE) values (?,?,?)", fid, "工具条查询", "未处理");
            try
            {
                UltraGrid grid = Client.Field<UltraGrid>(list, "ultraGrid1");
                int before = grid.Rows.Count;
                // Query reloads the grid, which then has the inserted row; the button use is
                // logged with PWID W2001 and ASSEMBLYNAME set to the button key.
                ClickTool(list.toolMenu, "Query");
                Assert.Equal(before + 1, grid.Rows.Count);
                Assert.NotEmpty(Rows("select ID from CORE_APP_OPERATIONRECOR where PWID=? and ASSEMBLYNAME=? and LOGINID=?", "W2001", "Query", CoreUserInfo.UserInfo.GetLoginID()));
            }
            finally { Client.Db("comNonQueryList", "delete from CORE_APP_FeedBack where FID=?", fid); }
            main.Hide();
        }

        [Fact]
        public void ConfigWindowGetsItsToolbarAndAnswersIt()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            DoubleClick(main, "W1001");
            FrmBaseDev view = main.MdiChildren.OfType<FrmBaseDev>().Single();
            Assert.Equal(new[] { "Query", "Close" }, view.toolMenu.Toolbars[0].Tools.Cast<ToolBase>().Select(t => t.Key));
            // Takes the first text-box field of the top query design; its ControlName names the
            // matching control inside PanelTop.
            DesignControlBase code = view.MyCoreDesignConfig.MyTopQueryDesign.QueryDesign.First(d => d.ControlType == ControlTypeBase.TextBoxTool);
            view.PanelTop.Controls[code.ControlName].Text = "A01";
            // Query copies the typed text back into the design entry's ControlValue.
            ClickTool(view.toolMenu, "Query");
            Assert.Equal("A01", code.ControlValue);
            // The Close button disposes the view.
            ClickTool(view.toolMenu, "Close");
            Assert.True(view.IsDisposed);
            main.Hide();
        }

        [Fact]
        public void ExitLogsOffAndEndsTheLoginRecord()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            Client.Invoke(main, "Logoff");
            // Logoff fills EDATETIME on this login's record.
            Assert.NotNull(((Hashtable)Rows("select EDATETIME from CORE_APP_LOGINRECORD where ID=? and USERID=?", CoreUserInfo.UserInfo.GetLoginID(), "admin")[0])["EDATETIME"]);
            main.Hide();
        }

        [Fact]
        public void RecentWindowsAndFavouritesSurviveARestart()
        {
            KeepConfig(() =>
            {
                FrmMainNew main = Client.OpenMainNew("admin", "admin");
                DoubleClick(main, "W1001");
                UltraToolbarsManager menu = Client.Field<UltraToolbarsManager>(main, "uMainMenu");
                // Opening W1001 adds AppRight_W1001 to the application menu's right area, and
                // SaveAppRightMenu writes it out for the next main window to read.
                Assert.True(menu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Exists("AppRight_W1001"));
                Client.Invoke(main, "SaveAppRightMenu");

                TreeView tree = Client.Field<TreeView>(main, "MainTree");
                // FormMenu's Add puts the selected tree node into favourites, which come back
                // after the restart as a top-level node named W2001.
                tree.SelectedNode = tree.Nodes.Find("W2001", true).First();
                ClickTool(Client.Field<UltraToolbarsManager>(main, "FormMenu"), "Add");
                main.Hide();

                FrmMainNew again = Client.OpenMainNew("admin", "admin");
                UltraToolbarsManager menu2 = Client.Field<UltraToolbarsManager>(again, "uMainMenu");
                Assert.True(menu2.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Exists("AppRight_W1001"));
                // Clicking the restored recent entry reopens the view.
                ClickTool(menu2, "AppRight_W1001");
                Assert.Contains(again.MdiChildren, f => f is FrmBaseDev);
                TreeView favourites = Client.Field<TreeView>(again, "tvFavorites");
                TreeNode favourite = favourites.Nodes.Find("W2001", false).Single();
                Client.Invoke(again, "tvFavorites_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(favourite, MouseButtons.Left, 2, 0, 0));
                Client.Pump(500);
                Assert.Contains(again.MdiChildren, f => f.GetType().Name == "FrmFeedBack");
                again.Hide();
            });
        }

        [Fact]
        public void NavigationPageDrillsDownAndOpensWindows()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            // The navigation page is opened as a child when the main window starts.
            FrmNavigationNew nav = main.MdiChildren.OfType<FrmNavigationNew>().Single();
            NavPanle panel = Client.Field<NavPanle>(nav, "navPanle1");
            // Looks up a nav button by ItemKey and throws if none matches.
            Func<string, NavButton> button = key => panel.CusButton.OfType<NavButton>().First(b => b.ItemKey == key);
            // Sends a left click five pixels inside the button's bounds, so the panel's hit test
            // lands on it.
            Action<NavButton> click = b => { Client.Invoke(nav, "navPanle1_MouseClick", panel, new MouseEventArgs(MouseButtons.Left, 1, b.Bounds.X + 5, b.Bounds.Y + 5, 0)); Client.Pump(500); };

            // The top level shows the three tabs, joined by two lines.
            Assert.Equal(new[] { "M10", "M20", "M90" }, panel.CusButton.OfType<NavButton>().Select(b => b.ItemKey).OrderBy(k => k));
            Assert.Equal(2, panel.CusModel.Lines.Count);
            click(button("M10"));
            ToolStrip strip = Client.Field<ToolStrip>(nav, "toolStrip1");
            // A real click on Back returns to the top level, where M20 is drawn again.
            Client.User(strip, Center(strip.Items["tsbBack"].Bounds), "click 1");
            Assert.Equal("M20", button("M20").ItemKey);
            click(button("M10"));
            Assert.Equal("M1010", button("M1010").ItemKey);
            click(button("M1010"));
            // Drilling tab, group, then popup reaches the windows, and W1001 is typed Window.
            click(button("M101010"));
            Assert.Equal("Window", button("W1001").ItemType);
            click(button("W1001"));
            Assert.Contains(main.MdiChildren, f => f is FrmBaseDev);

            // Up steps back one level, so the popup M101010 is shown again.
            Client.Invoke(nav, "toolStrip1_ItemClicked", strip, new ToolStripItemClickedEventArgs(strip.Items["tsbUp"]));
            Client.Pump(300);
            Assert.Contains(panel.CusButton.OfType<NavButton>(), b => b.ItemKey == "M101010");

            // 没有菜单标签的节点不画，其后的节点与连线照常画出
            TreeView level = new TreeView();
            level.Nodes.Add("X", "无标签");
            level.Nodes.Add(new TreeNode("示例视图") { Name = "W1001", Tag = new CoreMenuTag { Id = "W1001", WinCaption = "示例视图", EnableWin = true } });
            // Builds the page for M101010 from a node without a CoreMenuTag and a tagged W1001
            // node; only W1001 is drawn, with one line.
            nav.InitControl("M101010", level.Nodes);
            Assert.Equal("Window", button("W1001").ItemType);
            Assert.Single(panel.CusModel.Lines);
            main.Hide();
        }
        [Fact]
        public void EachSystemIsATreeRootAndSwitchesTheMenus()
        {
            Client.Start();
            // IsMultiSystem is static, so it is reset in finally.
            CoreCommon.coreCommon.IsMultiSystem = true;
            try
            {
                FrmMainNew main = Client.OpenMainNew("admin", "admin");
                TreeView tree = Client.Field<TreeView>(main, "MainTree");
                UltraToolbarsManager menu = Client.Field<UltraToolbarsManager>(main, "uMainMenu");
                // The first two roots are the systems SYS01 and SYS02. The ribbon carries only the
                // selected system's tabs, so selecting SYS02 swaps M10 for M20, and M90 is
                // present.
                Assert.Equal(new[] { "SYS01", "SYS02" }, tree.Nodes.Cast<TreeNode>().Take(2).Select(n => n.Name));
                Assert.True(menu.Tools.Exists("M10"));
                Assert.False(menu.Tools.Exists("M20"));
                tree.SelectedNode = tree.Nodes["SYS02"];
                Client.Pump(300);
                Assert.True(menu.Tools.Exists("M20"));
                Assert.False(menu.Tools.Exists("M10"));
                Assert.True(menu.Tools.Exists("M90"));
                main.Hide();
            }
            finally { CoreCommon.coreCommon.IsMultiSystem = false; }
        }

        [Fact]
        public void OptionsDialogSavesSettings()
        {
            KeepConfig(() =>
            {
                FrmMainNew main = Client.OpenMainNew("admin", "admin");
                string comm = Path.Combine(Client.Folder, "Config", "CommunicationConfig.xml");
                // Prepends an XML declaration and reloads; CommIP, taken from the URL, is
                // 127.0.0.1.
                File.WriteAllText(comm, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + File.ReadAllText(comm));
                CoreClientOption.StaticCoreClientOption.Load();
                Assert.Equal("127.0.0.1", CoreClientOption.StaticCoreClientOption.CommIP);
                FrmOption option = new FrmOption(main.ob) { uegMenuTree = Client.Field<Infragistics.Win.Misc.UltraExpandableGroupBox>(main, "ultraExpandableGroupBox1") };
                option.Show();
                Client.Pump(300);
                Client.Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(option, "uceShowTitle").Checked = false;
                Client.Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(option, "uceUserGroup").Value = "G02";
                Client.Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(option, "mtbIP4").Text = "2";
                Client.Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(option, "mtbPort").Text = "9090";
                Client.Field<TextBox>(option, "txtServerName").Text = "app2";
                Client.Field<Button>(option, "btnOK").PerformClick();
                Client.Pump(300);

                string options = File.ReadAllText(Path.Combine(Client.Folder, "Config", "SystemOption.xml"));
                Assert.Contains("<IF_Title>False</IF_Title>", options);
                // The group is saved against admin and also applied to the signed-in user.
                Assert.Contains("UserID=\"admin\" UserGroup=\"G02\"", options);
                Assert.Equal("G02", CoreUserInfo.UserInfo.GetUserGroup());
                Assert.Contains("<url>http://127.0.0.2:9090/app2/remoting/HessianRemoting</url>", File.ReadAllText(Path.Combine(Client.Folder, "Config", "CommunicationConfig.xml")));

                option = new FrmOption(main.ob);
                option.Show();
                Client.Pump(300);
                // After both clear buttons, the recent-window and auto-complete files are empty
                // and isclear is set.
                File.WriteAllText(Path.Combine(Client.Folder, "Config", "RightMenu.xml"), "<RightMenuConfig><Menu>W1001</Menu></RightMenuConfig>");
                Client.Invoke(option, "btnClearHisWin_Click", null, EventArgs.Empty);
                Client.Invoke(option, "btnClearHisLogin_Click", null, EventArgs.Empty);
                Assert.Equal("", File.ReadAllText(Path.Combine(Client.Folder, "Config", "RightMenu.xml")));
                Assert.Equal("", File.ReadAllText(Path.Combine(Client.Folder, "Config", "UserNameAutoComplete.txt")));
                Assert.True(option.isclear);
                option.Dispose();
                main.Hide();
            });
        }

        [Fact]
        public void ConfigFilesKeepWhatASaveDoesNotChange()
        {
            Client.Start();
            KeepConfig(() =>
            {
                string config = Path.Combine(Client.Folder, "Config");
                // 网页会话文件：空行与值中含“=”的行原样保留
                new OpeCommunicationConfig().Read();
                // The session file has a blank line and a value with an equals sign;
                // WriteCondition appends sid=ORD01 and leaves the other lines as they were.
                File.WriteAllText(CoreWebConfig.coreWebConfig.WebDir, "[session1]\n\nconn=a=b\n");
                CoreOperatinWeb.WriteCondition("sid", "ORD01");
                Assert.Equal(new[] { "[session1]", "", "conn=a=b", "sid=ORD01" }, File.ReadAllLines(CoreWebConfig.coreWebConfig.WebDir));

                // 收藏：由实体读出的“&”写回后仍能读出
                File.WriteAllText(Path.Combine(config, "Favorites.xml"), "<RightMenuConfig><Menu>A&amp;B</Menu></RightMenuConfig>");
                // Clears the static list first so only the file's entry is loaded.
                CoreAppFavorites.favoritesList.Clear();
                try
                {
                    CoreAppFavorites.LoadFromXml();
                    // Saving and loading again yields A&B, so the save escapes the ampersand back.
                    CoreAppFavorites.SaveToXml();
                    CoreAppFavorites.favoritesList.Clear();
                    CoreAppFavorites.LoadFromXml();
                    Assert.Equal(new[] { "A&B" }, CoreAppFavorites.favoritesList.Cast<string>());
                }
                finally { CoreAppFavorites.favoritesList.Clear(); }

                // 选项：读取时取默认值的空元素，保存时写入值
                string options = Path.Combine(config, "SystemOption.xml");
                // The empty IF_Title element loads as its default. Setting false and saving writes
                // False, with no message shown.
                File.WriteAllText(options, File.ReadAllText(options).Replace("<IF_Title>True</IF_Title>", "<IF_Title />"));
                CoreClientOption.StaticCoreClientOption.Load();
                CoreClientOption.StaticCoreClientOption.IF_Title = false;
                using (var dialogs = new Client.Dialogs())
                {
                    CoreClientOption.StaticCoreClientOption.Save();
                    Assert.Empty(dialogs.Texts);
                }
                Assert.Contains("<IF_Title>False</IF_Title>", File.ReadAllText(options));
            });
        }

        [Fact]
        public void PasswordChangeFollowsTheActivePolicy()
        {
            // Signs in as user01 with a known password and opens the options dialog for that
            // session.
            OpeBase ob = Client.SignIn("user01", "123456");
            FrmOption option = new FrmOption(ob);
            option.Show();
            Client.Pump(300);
            // Fills the current, new and confirm fields, presses the change button and returns the
            // message texts shown.
            Func<string, List<string>> change = pwd =>
            {
                Client.Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(option, "uteCurrPasswd").Text = "123456";
                Client.Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(option, "uteNewPasswd").Text = pwd;
                Client.Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(option, "uteNewPasswd1").Text = pwd;
                using (var dialogs = new Client.Dialogs())
                {
                    Client.Invoke(option, "btnEditPasswd_Click", null, EventArgs.Empty);
                    Client.Pump(300);
                    return dialogs.Texts;
                }
            };
            try
            {
                // "a1" is refused with a message naming 6, "abcdefg" with one naming digits, and
                // "abc123" is accepted. Afterwards the new password signs in and the old one does
                // not.
                Assert.Contains(change("a1"), t => t.Contains("6"));
                Assert.Contains(change("abcdefg"), t => t.Contains("数字"));
                Assert.Contains("密码修改成功！", change("abc123"));
                Assert.True(new DlgLogin("").Login("user01", "abc123"));
                Assert.False(new DlgLogin("").Login("user01", "123456"));
            }
            finally
            {
                // Sets the password back from abc123 to 123456 so later sign-ins as user01 still
                // work.
                ob.ExecuteNonQuery(new CoreClientParam { ServerName = "RalvoRix.SD01.CoreSystemLogin", MethodName = "ChangePasswd", ServerParams = new object[] { "user01", "abc123", "123456" }, IfShowErrMsg = false }, CoreInvokeType.Internal);
                option.Dispose();
            }
        }

        [Fact]
        public void ReloginRebuildsForTheOtherUser()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            DoubleClick(main, "W9001");
            Assert.Contains(main.MdiChildren, f => f.GetType().Name == "FrmSecurityManage");
            // Queues the answer for the login dialog that re-login will show.
            Client.AnswerLoginDialog("user01", "123456");
            Client.Invoke(main, "DoAppLeftReLogin");
            Client.Pump(800);
            // After re-login only navigation children remain, and the admin-only W9001 is in
            // neither the ribbon nor the tree.
            Assert.All(main.MdiChildren, f => Assert.IsType<FrmNavigationNew>(f));
            Assert.False(Client.Field<UltraToolbarsManager>(main, "uMainMenu").Tools.Exists("W9001"));
            Assert.Null(Client.Field<TreeView>(main, "MainTree").Nodes.Find("W9001", true).FirstOrDefault());
            Assert.Equal("操作员", Client.Field<UltraStatusBar>(main, "uMainStatus").Panels["UserName"].Text);
            main.Hide();
        }

        [Fact]
        public void StatusBarShowsUserPathAndOpensItsDialogs()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            UltraStatusBar status = Client.Field<UltraStatusBar>(main, "uMainStatus");
            Assert.Equal("系统管理员", status.Panels["UserName"].Text);
            Assert.StartsWith("班组：", status.Panels["BC"].Text);
            DoubleClick(main, "W1001");
            // The path panel shows the opened window's tab, group, popup and caption, each after a
            // backslash.
            Assert.Equal("\\生产管理\\生产查询\\视图与网页\\示例视图", status.Panels["CompanyInfo"].Text);
            // Waits so the network check can update ConnectionInfo.
            Client.Pump(1200);
            Assert.Equal(CoreCheckNetwork.checkNetWork.ConnectionInfo, status.Panels["ConnectionInfo"].Text);

            // The Connection panel's button opens DlgConnectionInfo.
            Client.Invoke(main, "uMainStatus_ButtonClick", status, new PanelEventArgs(status.Panels["Connection"]));
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is DlgConnectionInfo);
            var history = new List<string>();
            // When DlgInfoDetail opens, the second column of its list is collected and the dialog
            // is closed.
            using (new Client.Dialogs(Client.On<DlgInfoDetail>(d => { history.AddRange(Client.Field<ListView>(d, "lvInfo").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)); d.Close(); })))
            {
                // Panel 4 keeps its ToolStripItem in a private "item" field; a real click on it
                // opens the detail dialog, whose history includes opening the sample view.
                ToolStripItem button = Client.Field<ToolStripItem>(status.Panels[4], "item");
                Client.User(button.Owner, Center(button.Bounds), "click 1");
            }
            Assert.Contains("打开界面：示例视图", history);
            // Closes the connection dialogs so they do not stay open into later tests.
            foreach (Form f in Application.OpenForms.OfType<DlgConnectionInfo>().ToArray()) f.Close();
            main.Hide();
        }
    }
}
