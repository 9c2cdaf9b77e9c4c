using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA02;
using RalvoRix.CA06;
using RalvoRix.SA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 客户端（004）：登录对话框与按权限生成的菜单。
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void LoginDialogSignsInAndRefusesWrongPassword()
        {
            Client.Start();
            DlgLogin dlg = new DlgLogin("");
            // A wrong password fails, result stays other than Yes, and a label mentioning the
            // password is shown. The empty user name below fails too.
            Assert.False(dlg.Login("admin", "wrong"));
            Assert.NotEqual(DialogResult.Yes, dlg.result);
            Assert.Contains(dlg.Controls.OfType<Label>(), l => l.Text.Contains("密码"));
            Assert.False(dlg.Login("", "admin"));

            Assert.True(dlg.Login("admin", "admin"));
            Assert.Equal(DialogResult.Yes, dlg.result);
            Assert.Equal("admin", CoreUserInfo.UserInfo.GetUserID());
            Assert.NotEmpty(CoreUserInfo.UserInfo.GetPurviewList());
            // A successful login gives a login id of exactly 12 characters and a "default" url
            // that points at the local server.
            Assert.Equal(12, CoreUserInfo.UserInfo.GetLoginID().Length);
            Assert.True(CoreCommon.coreCommon.UrlList.ContainsKey("default"));
            Assert.StartsWith("http://127.0.0.1", dlg.ob.MainUrl);
        }

        [Fact]
        public void MenuFollowsTheUsersPurview()
        {
            Client.Start();
            // The tree menu is switched on so the window builds MainTree, which the test reads. It
            // is reset in finally because the option object is static and shared with other tests.
            CoreClientOption.StaticCoreClientOption.IsTreeFunMenu = true;
            try
            {
                FrmMainNew main = Client.OpenMainNew("user01", "123456");
                UltraToolbarsManager menu = Client.Field<UltraToolbarsManager>(main, "uMainMenu");
                Assert.True(menu.Tools.Exists("W2001"));     // 问题反馈
                Assert.False(menu.Tools.Exists("W9001"));    // 安全策略：操作员无权限
                Assert.Equal("Window", menu.Tools["W2001"].SharedProps.Category);

                TreeView tree = Client.Field<TreeView>(main, "MainTree");
                TreeNode permitted = tree.Nodes.Find("W2001", true).Single();
                TreeNode refused = tree.Nodes.Find("W9001", true).Single();
                Assert.True(((CoreMenuTag)permitted.Tag).EnableWin);
                Assert.False(((CoreMenuTag)refused.Tag).EnableWin);
                // With no steps, Dialogs closes every popup and records message texts.
                // Double-clicking the refused node should show the no-permission message instead
                // of opening FrmSecurityManage.
                using (var dialogs = new Client.Dialogs())
                {
                    MainWindowTests.DoubleClick(main, "W9001");
                    Assert.Contains(dialogs.Texts, t => t.StartsWith("无权限操作功能界面"));
                }
                Assert.DoesNotContain(main.MdiChildren, f => f.GetType().Name == "FrmSecurityManage");
                main.Hide();
            }
            finally
            {
                CoreClientOption.StaticCoreClientOption.IsTreeFunMenu = false;
            }
        }
    }
}
