/*
 * Navigation child of FrmMain that rebuilds a tree from the owner's menu XML. RalvoRix_Event
 * clears the tree, walks Popup elements recursively as folders and Window elements as leaves, and
 * then expands everything. It runs on Load and after a successful login. Double-clicking a window
 * node asks the owner to open it by its Id, and Exit closes the owner.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// FrmMain的导航窗口：按用户权限列出菜单与窗口，双击窗口打开它；另有登录与退出按钮。
    /// </summary>
    public class FrmNavigation : FrmBase
    {
        private FrmMain owner;
        private TreeView tvMenu = new TreeView { Dock = DockStyle.Fill };
        public Button btnLogin = new Button { Text = "登录", Dock = DockStyle.Right };
        public Button btnExit = new Button { Text = "退出", Dock = DockStyle.Right };

        public FrmNavigation(FrmMain owner)
        {
            this.owner = owner;
            Key = CoreResConfig.FORM_NAVIGATION_KEY;
            Text = "导航";
            MdiParent = owner;
            IsLoadUserView = false;
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bottom.Controls.AddRange(new Control[] { btnLogin, btnExit });
            Controls.Add(tvMenu);
            Controls.Add(bottom);
            btnLogin.Click += delegate { if (owner.LoginByUser()) RalvoRix_Event(null); };
            btnExit.Click += delegate { owner.Close(); };
            Load += delegate { RalvoRix_Event(null); };
            tvMenu.NodeMouseDoubleClick += delegate (object sender, TreeNodeMouseClickEventArgs e)
            {
                // Every node gets a CoreMenuTag from AddNodes, so the cast holds; folder nodes are
                // ignored because their type is NODE_FOLDER1.
                CoreMenuTag cmt = (CoreMenuTag)e.Node.Tag;
                if (cmt.NodeType == MenuTagNodeType.NODE_WINFUNC)
                    owner.OpenChildForm(new ButtonTool(cmt.Id));
            };
        }

        /// <summary>
        /// 重新加载菜单（登录或选项修改后）
        /// </summary>
        public override void RalvoRix_Event(object sender)
        {
            tvMenu.Nodes.Clear();
            XmlDocument menu = owner.GetMenuInfo();
            // With no menu, the tree is left empty rather than failing.
            if (menu == null || menu.DocumentElement == null)
                return;
            AddNodes(menu.DocumentElement, tvMenu.Nodes);
            tvMenu.ExpandAll();
        }

        private void AddNodes(XmlNode parent, TreeNodeCollection nodes)
        {
            foreach (XmlNode xn in parent.ChildNodes)
            {
                if (xn.Name != "Popup" && xn.Name != "Window")
                    continue;
                // Each Popup and Window element needs Id and Caption attributes. Literal
                // backslash-r-backslash-n text is removed, so a caption "Sales\r\nOrders" shows as
                // "SalesOrders".
                TreeNode tn = nodes.Add(xn.Attributes["Id"].Value, xn.Attributes["Caption"].Value.Replace("\\r\\n", ""));
                // The node type is set here from the element name, overriding the NODE_WINFUNC
                // default.
                tn.Tag = new CoreMenuTag(xn) { NodeType = xn.Name == "Popup" ? MenuTagNodeType.NODE_FOLDER1 : MenuTagNodeType.NODE_WINFUNC };
                if (xn.Name == "Popup")
                    AddNodes(xn, tn.Nodes);
            }
        }
    }
}
