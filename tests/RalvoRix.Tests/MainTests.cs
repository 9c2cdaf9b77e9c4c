/*
 * Drives the ribbon main window FrmMain against the running client, always inside a Client.Dialogs
 * scope with Box set to No. Each test opens the window through Open with a user, password, system
 * code SYS01 and a role picked from the user. It then raises the window's private handlers by name
 * and checks ribbon tabs and tools, MDI children, CoreUserInfo state and the login and operation
 * rows in the database. ProbeWindow and MesProbe are named by type in hand-built purview rows so
 * the menu can create them. ProbeWindow reports toolbar and team-save callbacks through its static
 * Last field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA02;
using RalvoRix.CA06;
using RalvoRix.SA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 以四个参数启动的主窗口FrmMain：登录、功能区、“操作”页、应用菜单，以及由权限行生成的菜单XML。
    /// 窗口只隐藏不关闭（关闭时Environment.Exit）。
    /// </summary>
    public class MainTests
    {
        // 探针窗口：记下工具条按钮与班组保存的回调
        public class ProbeWindow : FrmBase
        {
            /// <summary>
            /// Static and never reset, so each assertion reads the value left by the most recent
            /// callback in the run.
            /// </summary>
            public static string Last = "";
            public ProbeWindow() { IsLoadUserView = false; }
            public override void ToolBar_Click(object sender, string ToolbarKey) { Last = "tool " + ToolbarKey; }
            /// <summary>
            /// The shift key comes first and the team key second: shift S03 with team G02 gives
            /// "S03/G02".
            /// </summary>
            public override void GroupSave_Click(object sender, string BCKey, string BZKey) { Last = BCKey + "/" + BZKey; }
        }

        /// <summary>
        /// Derives from the Core.Mes framework's FrmBase rather than this one, to check that such
        /// windows are also activated instead of opened twice.
        /// </summary>
        public class MesProbe : Core.Mes.ClientFrameWork.FrmBase { }

        private static FrmMain Open(string user, string password)
        {
            Client.Start();
            // Only the admin user gets the "admin" role argument; any other user opens with
            // "operator".
            FrmMain main = new FrmMain(user, password, "SYS01", user == "admin" ? "admin" : "operator");
            main.Show();
            Client.Pump(1000);
            return main;
        }

        private static UltraToolbarsManager Menu(FrmMain main)
        {
            // Reads the private MainMenu field by name, since the ribbon manager is not exposed.
            return Client.Field<UltraToolbarsManager>(main, "MainMenu");
        }

        private static void Call(FrmMain main, string method, params object[] args)
        {
            Client.Invoke(main, method, args);
            Client.Pump(300);
        }

        private static void Click(FrmMain main, string key)
        {
            // Raises the ribbon's ToolClick handler with the tool of this key, the same entry a
            // user click on that tool would reach.
            Call(main, "MainMenu_ToolClick", Menu(main), new ToolClickEventArgs(Menu(main).Tools[key]));
        }

        private static IEnumerable<Hashtable> Query(FrmMain main, string sql, params object[] values)
        {
            // Runs a select through the generic comSelectbySql server method; each row comes back
            // as a Hashtable keyed by column name.
            return ((ArrayList)Client.Db("comSelectbySql", sql, values).ReturnObject).Cast<Hashtable>();
        }

        private static Hashtable Row(string id, string lvl, string parent, string caption, string type = "", string conname = "")
        {
            // Builds a purview row in the shape the menu reads. For a plain item KEY is the id
            // itself. For a window KEY is "RalvoRix.Tests.MainTests+Type@Id", the nested type's
            // CLR name then @ and the id, and only then is ASSEMBLYNAME this test assembly. LVL
            // 1–3 nest popups, 4 is a window and 5 a button under it, linked upward through
            // PARENT_ID.
            return new Hashtable { { "ID", id }, { "KEY", type == "" ? id : "RalvoRix.Tests.MainTests+" + type + "@" + id }, { "CAPTION", caption }, { "IMAGE", "Query" },
                { "ASSEMBLYNAME", type == "" ? "" : "RalvoRix.Tests" }, { "LVL", lvl }, { "PARENT_ID", parent }, { "SHOWRIBBON", "True" }, { "CUSTOMINFO", "" }, { "TYPE", "" }, { "CONNAME", conname } };
        }

        [Fact]
        public void SignsInWithItsOwnRoleMenu()
        {
            using (new Client.Dialogs { Box = DialogResult.No })
            {
                FrmMain main = Open("admin", "admin");
                // 权限是FrmMain自己的角色菜单SQL的行（服务端登录给的另有LOADINITDATA）
                Assert.DoesNotContain(CoreUserInfo.UserInfo.GetPurviewList().Cast<Hashtable>(), r => r.ContainsKey("LOADINITDATA"));
                // Sign-in leaves a login record whose ID is the current login id and whose user is
                // admin.
                Assert.Contains(Query(main, "select USERID from CORE_APP_LOGINRECORD where ID=?", CoreUserInfo.UserInfo.GetLoginID()), r => (string)r["USERID"] == "admin");
                main.Hide();
            }
        }

        [Fact]
        public void RibbonShowsTheRoleMenuAndOpensOrActivatesWindows()
        {
            using (new Client.Dialogs { Box = DialogResult.No })
            {
                FrmMain main = Open("admin", "admin");
                UltraToolbarsManager menu = Menu(main);
                // The operate tab "tope" comes first, followed by the role's tabs in menu order.
                Assert.Equal(new[] { "tope", "M10", "M20", "M90" }, menu.Ribbon.Tabs.Cast<RibbonTab>().Select(t => t.Key));
                Assert.Equal("生产管理", menu.Ribbon.Tabs["M10"].Caption);
                PopupMenuTool popup = (PopupMenuTool)menu.Ribbon.Tabs["M10"].Groups["M1010"].Tools["M101010"];
                Assert.NotNull(popup.InstanceProps.AppearancesLarge.Appearance.Image);
                // The level-3 popup has a large image and lists the role's two windows under it.
                Assert.Equal(new[] { "W1001", "W1002" }, popup.Tools.Cast<ToolBase>().Select(t => t.Key));

                // Opens one configured view (W1001), one web window (W1002) and the feedback
                // window (W2001).
                foreach (string key in new[] { "W1001", "W1002", "W2001" })
                    Click(main, key);
                Assert.Equal("DemoView", main.MdiChildren.OfType<FrmBaseDev>().Single().VIEWKEY);
                Assert.Single(main.MdiChildren.OfType<FrmBaseWeb>());
                Assert.Single(main.MdiChildren.OfType<RalvoRix.CD01.FrmFeedBack>());
                // Clicking an already open window adds nothing: the count stays 3 and the view
                // becomes the active child.
                Click(main, "W1001");
                Assert.Equal(3, main.MdiChildren.Length);
                Assert.IsType<FrmBaseDev>(main.ActiveMdiChild);
                main.Hide();
            }
        }

        [Fact]
        public void OperateTabSavesTeamAndShiftAndReachesTheActiveWindow()
        {
            using (new Client.Dialogs { Box = DialogResult.No })
            {
                FrmMain main = Open("admin", "admin");
                UltraToolbarsManager menu = Menu(main);
                // The main URL is kept to show that a window on another connection leaves the main
                // window's own OpeBase unchanged.
                string url = "http://127.0.0.1:8080/plant2/remoting/HessianRemoting", mainUrl = main.ob.MainUrl;
                // Registers the "plant2" connection that the Plant2 CONNAME below resolves to.
                CoreClientOption.StaticCoreClientOption.UrlList["plant2"] = new CommunicationConfig("hessian", url);
                // Replaces admin's purview with a small tree: tab T1, group G1, popup P1, and
                // under it window W1 (ProbeWindow on Plant2) with button Probe and window W2
                // (MesProbe on xgcxmes).
                CoreUserInfo.UserInfo.SetPurviewList(new ArrayList { Row("T1", "1", "", "测试"), Row("G1", "2", "T1", "组"),
                    Row("P1", "3", "G1", "弹出"), Row("W1", "4", "P1", "探针", "ProbeWindow", "Plant2"), Row("Probe", "5", "W1", "探测"), Row("W2", "4", "P1", "MES", "MesProbe", "xgcxmes") });
                // Rebuilds the ribbon from the replaced purview list.
                main.LoadMenuInfo();
                Assert.Equal("系统管理员", menu.Tools["Lui_UserName"].SharedProps.Caption);
                ComboBoxTool team = (ComboBoxTool)menu.Tools["Tui_BB"], shift = (ComboBoxTool)menu.Tools["Tui_BC"];
                // Team and shift lists each hold three entries.
                Assert.Equal(new[] { "甲班", "乙班", "丙班" }, team.ValueList.ValueListItems.Select(i => i.DisplayText));
                Assert.Equal(3, shift.ValueList.ValueListItems.Count);

                Click(main, "W1");
                var probe = main.MdiChildren.OfType<ProbeWindow>().Single();
                // The probe window gets its own OpeBase on the plant2 URL.
                Assert.Equal(url, probe.ob.MainUrl);
                Assert.Equal(mainUrl, main.ob.MainUrl);
                // With the probe window active, its level-5 buttons fill the operate tab's gope
                // group, and clicking one reaches that window's ToolBar_Click with the button key.
                Assert.Equal(new[] { "Probe" }, menu.Ribbon.Tabs["tope"].Groups["gope"].Tools.Cast<ToolBase>().Select(t => t.Key));
                Click(main, "Probe");
                Assert.Equal("tool Probe", ProbeWindow.Last);

                team.Value = "G02";
                shift.Value = "S03";
                // Bui_BB passes the chosen shift and team to the active window's GroupSave_Click,
                // stores the team as the user group and records the shift for admin in UserOrder.
                Click(main, "Bui_BB");
                Assert.Equal("S03/G02", ProbeWindow.Last);
                Assert.Equal("G02", CoreUserInfo.UserInfo.GetUserGroup());
                Assert.Contains(CoreClientOption.StaticCoreClientOption.UserOrder, o => o.UserID == "admin" && o.UserOrder == "S03");

                // 记录级别3：打开窗口与按钮各一行
                var rows = Query(main, "select WID,PWID from CORE_APP_OPERATIONRECOR where LOGINID=? and ASSEMBLYNAME in (?,?)",
                    CoreUserInfo.UserInfo.GetLoginID(), "RalvoRix.Tests.MainTests+ProbeWindow@W1", "Probe");
                // The window-open row carries W1 in WID and the button row carries it in PWID; the
                // ?? picks whichever column is filled.
                Assert.Equal(new[] { "W1", "W1" }, rows.Select(r => (string)(r["WID"] ?? r["PWID"])));

                // CoreMes窗口再次点击时激活已打开的那个
                Click(main, "W2");
                Click(main, "W2");
                Assert.Single(main.MdiChildren.OfType<MesProbe>());
                main.Hide();
            }
        }

        [Fact]
        public void ApplicationMenuRelogsInKeepsRecentWindowsAndSavesOptions()
        {
            // Option saving and re-login rewrite these two config files, so their text is saved
            // here and written back in finally, and the recent-window file is deleted.
            string config = Client.Folder + "/Config/", recent = config + "RightMenu.xml";
            string[] files = { "SystemOption.xml", "CommunicationConfig.xml" };
            string[] saved = files.Select(f => File.ReadAllText(config + f)).ToArray();
            // When a DlgLogin appears it signs in as user01 and closes; when FrmOption appears its
            // OK button is pressed.
            Client.Step login = Client.On<DlgLogin>(d => { d.Login("user01", "123456"); d.Close(); });
            using (var dialogs = new Client.Dialogs(login, Client.On<FrmOption>(o => Client.Field<Button>(o, "btnOK").PerformClick())) { Box = DialogResult.No })
            {
                try
                {
                    FrmMain main = Open("admin", "admin");
                    // W1002 and W2001 open windows, AppLeftNavigate opens the navigation window,
                    // and the style and about items open the two dialogs listed in Forms.
                    foreach (string key in new[] { "W1002", "W2001", "AppLeftNavigate", "AppLeftStyle", "AppLeftAbout" })
                        Click(main, key);
                    Assert.Equal(new[] { "FrmStyleLibBrowser", "FrmAbout" }, dialogs.Forms);
                    // Writes the recent-window list; W2001 was opened, so it appears as a Menu
                    // element.
                    Call(main, "SaveAppRightMenu");
                    Assert.Contains("<Menu>W2001</Menu>", File.ReadAllText(recent));

                    // Re-login answers as user01 through the login step. The status bar then shows
                    // the operator, the M90 tab is gone, only a FrmNavigation child is left, and
                    // the recent entry for W2001 survives.
                    Click(main, "AppReLogin");
                    Assert.Equal("当前用户  操作员", Client.Field<Infragistics.Win.UltraWinStatusBar.UltraStatusBar>(main, "ultraStatusBar1").Panels["UserInfo"].Text);
                    Assert.False(Menu(main).Ribbon.Tabs.Exists("M90"));
                    Assert.IsType<FrmNavigation>(main.MdiChildren.Single());
                    Assert.True(Menu(main).Tools.Exists("AppRight_W2001"));

                    Click(main, "AppLeftClose");
                    Assert.Empty(main.MdiChildren);
                    // The group is set before the option dialog so its OK saves it against the
                    // current user user01.
                    CoreUserInfo.UserInfo.SetUserGroup("G03");
                    Click(main, "AppFooterOption");
                    Assert.Contains("UserID=\"user01\" UserGroup=\"G03\"", File.ReadAllText(config + files[0]));

                    // A user close asks for confirmation; with Box set to No the close is
                    // cancelled.
                    var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Call(main, "FrmMain_FormClosing", main, closing);
                    Assert.True(closing.Cancel);
                    Assert.Contains("是否确认退出系统！", dialogs.Texts);
                    main.Hide();

                    // A fresh FrmMain reads the recent-window file back into its application menu.
                    FrmMain next = Open("admin", "admin");
                    Assert.True(Menu(next).Tools.Exists("AppRight_W2001"));
                    next.Hide();
                }
                finally
                {
                    // Runs even on failure so later tests see the original config files.
                    for (int i = 0; i < files.Length; i++)
                        File.WriteAllText(config + files[i], saved[i]);
                    File.Delete(recent);
                }
            }
        }

        [Fact]
        public void NavigationWindowOpensTheDoubleClickedWindow()
        {
            using (new Client.Dialogs { Box = DialogResult.No })
            {
                FrmMain main = Open("admin", "admin");
                Click(main, "AppLeftNavigate");
                // Navigation tree nodes are named by menu id, and Find searches every level.
                TreeView tree = Client.Field<TreeView>(main.MdiChildren.OfType<FrmNavigation>().Single(), "tvMenu");
                TreeNode node = tree.Nodes.Find("W1001", true).Single();
                // A real double click five pixels inside the node's bounds, so the tree's own
                // mouse handling picks the node.
                Client.User(tree, new System.Drawing.Point(node.Bounds.X + 5, node.Bounds.Y + 5), "click --repeat 2 --delay 100 1");
                Assert.Equal("DemoView", main.MdiChildren.OfType<FrmBaseDev>().Single().VIEWKEY);
                // Opening from the navigation tree also leaves an operation record for that window
                // and login.
                Assert.NotEmpty(Query(main, "select ID from CORE_APP_OPERATIONRECOR where WID=? and LOGINID=?", "W1001", CoreUserInfo.UserInfo.GetLoginID()));
                main.Hide();
            }
        }

        [Fact]
        public void MenuXmlFollowsTheLevelsAndTakesValuesAsTheyAre()
        {
            Client.Start();
            // The signed-in user is kept and replaced by an empty one, so the menu XML is built
            // only from the rows set here.
            CoreUserInfo user = CoreUserInfo.UserInfo;
            try
            {
                CoreUserInfo.UserInfo = new CoreUserInfo();
                // Besides the regular chain, W2 is a level-4 window directly under level-2 G1, P2
                // is level 3 under level-3 P1, and X is level 4 under level-1 T1.
                CoreUserInfo.UserInfo.SetPurviewList(new ArrayList { Row("T1", "1", "", "生产"), Row("G1", "2", "T1", "查询"), Row("P1", "3", "G1", "弹出"),
                    Row("W1", "4", "P1", "订单\\r\\n录入", "ProbeWindow"), Row("B1", "5", "W1", "保存"), Row("W2", "4", "G1", "直接"),
                    Row("P2", "3", "P1", "不取"), Row("X", "4", "T1", "跳级") });
                XmlDocument xd = new FrmMain().GetMenuInfo();
                // W1 is reached through three nested Popup elements, one per level.
                XmlElement window = (XmlElement)xd.SelectSingleNode("/Purview/Popup[@Id='T1']/Popup[@Id='G1']/Popup[@Id='P1']/Window");
                Assert.Equal("W1", window.GetAttribute("Id"));
                // The backslash-letter sequence in the caption is kept as written, not turned into
                // a line break.
                Assert.Equal("订单\\r\\n录入", window.GetAttribute("Caption"));
                Assert.Equal("RalvoRix.Tests", window.GetAttribute("AssemblyName"));
                XmlElement button = (XmlElement)window.SelectSingleNode("Button");
                // The button takes Key and Caption from its row, and its Id attribute is the
                // parent window's id W1.
                Assert.Equal(new[] { "B1", "保存", "W1" }, new[] { button.GetAttribute("Key"), button.GetAttribute("Caption"), button.GetAttribute("Id") });
                // A window directly under a level-2 group is still written, one popup level
                // shallower.
                Assert.NotNull(xd.SelectSingleNode("/Purview/Popup/Popup/Window[@Id='W2']"));
                // P2 and X are dropped, so rows that do not fit the level chain leave no element.
                Assert.Null(xd.SelectSingleNode("//*[@Id='P2' or @Id='X']"));

                // 值原样写入：标题中的“&”使XML无法读取，提示后得到没有根节点的文档
                CoreUserInfo.UserInfo.SetPurviewList(new ArrayList { Row("T1", "1", "", "生产&质量") });
                using (var dialogs = new Client.Dialogs())
                {
                    // Reading fails with a message and no exception, leaving a document without a
                    // root element.
                    Assert.Null(new FrmMain().GetMenuInfo().DocumentElement);
                    Assert.Contains(dialogs.Texts, t => t.StartsWith("权限文件读取错误"));
                }
            }
            finally
            {
                // Puts the signed-in user back for the other tests.
                CoreUserInfo.UserInfo = user;
            }
        }
    }
}
