namespace RalvoRix.CA02
{
    partial class FrmMainNew
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainNew));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel9 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel10 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TreeRightBar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RightBar");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TreeRightFav");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RightBar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenWin");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RightBarF");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenWin");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenWin");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.lblMessagePrompt = new System.Windows.Forms.Label();
            this.uMainTab = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.uMainStatus = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.pnlCaption_Fill_Panel = new System.Windows.Forms.Panel();
            this.pcbCaption = new System.Windows.Forms.PictureBox();
            this.ultraToolbarsDockArea15 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FormMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.MainTree = new System.Windows.Forms.TreeView();
            this.tvFavorites = new System.Windows.Forms.TreeView();
            this.ultraToolbarsDockArea16 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea13 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea14 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tbInfo = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.frmIMMain1 = new RalvoRix.CD04.FrmIMMain();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ultraToolbarsDockArea11 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea12 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea4 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.uMainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraToolbarsDockArea5 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsDockArea6 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uMainTab)).BeginInit();
            this.uMainStatus.SuspendLayout();
            this.pnlCaption.SuspendLayout();
            this.pnlCaption_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.tbInfo.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uMainMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessagePrompt
            // 
            this.lblMessagePrompt.AutoSize = true;
            this.lblMessagePrompt.ForeColor = System.Drawing.Color.Red;
            this.lblMessagePrompt.Image = ((System.Drawing.Image)(resources.GetObject("lblMessagePrompt.Image")));
            this.lblMessagePrompt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessagePrompt.Location = new System.Drawing.Point(84, 3);
            this.lblMessagePrompt.Name = "lblMessagePrompt";
            this.lblMessagePrompt.Size = new System.Drawing.Size(0, 12);
            this.lblMessagePrompt.TabIndex = 53;
            this.lblMessagePrompt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMessagePrompt.Visible = false;
            // 
            // uMainTab
            // 
            this.uMainTab.MdiParent = this;
            this.uMainTab.TabGroupSettings.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;
            this.uMainTab.TabGroupSettings.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
            this.uMainTab.ViewStyle = Infragistics.Win.UltraWinTabbedMdi.ViewStyle.Office2007;
            this.uMainTab.TabActivated += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.uMainTab_TabActivated);
            // 
            // uMainStatus
            // 
            this.uMainStatus.Controls.Add(this.lblMessagePrompt);
            this.uMainStatus.Location = new System.Drawing.Point(0, 491);
            this.uMainStatus.Name = "uMainStatus";
            appearance2.ImageBackground = global::RalvoRix.CA02.Properties.Resources.connect;
            ultraStatusPanel1.Appearance = appearance2;
            ultraStatusPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraStatusPanel1.Key = "Connection";
            ultraStatusPanel1.MinWidth = 18;
            ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel1.Width = 16;
            ultraStatusPanel2.Key = "ConnectionInfo";
            ultraStatusPanel2.Width = 60;
            ultraStatusPanel3.Control = this.lblMessagePrompt;
            ultraStatusPanel3.MinWidth = 50;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer;
            ultraStatusPanel3.Text = "消息";
            ultraStatusPanel3.Width = 50;
            ultraStatusPanel4.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            ultraStatusPanel4.Key = "CompanyInfo";
            ultraStatusPanel4.MinWidth = 480;
            ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel4.Width = 480;
            appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            ultraStatusPanel5.Appearance = appearance1;
            ultraStatusPanel5.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraStatusPanel5.MinWidth = 16;
            ultraStatusPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Button;
            ultraStatusPanel5.Width = 16;
            ultraStatusPanel6.Key = "UserName";
            ultraStatusPanel6.MinWidth = 80;
            ultraStatusPanel6.Width = 60;
            ultraStatusPanel7.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            ultraStatusPanel7.Key = "BZ";
            ultraStatusPanel7.MinWidth = 30;
            ultraStatusPanel7.Width = 90;
            ultraStatusPanel8.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            ultraStatusPanel8.Key = "BC";
            ultraStatusPanel8.MinWidth = 30;
            ultraStatusPanel8.Width = 90;
            ultraStatusPanel9.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            ultraStatusPanel9.DateTimeFormat = "yyyy-MM-dd";
            ultraStatusPanel9.MinWidth = 70;
            ultraStatusPanel9.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            ultraStatusPanel9.Width = 70;
            ultraStatusPanel10.BorderStyle = Infragistics.Win.UIElementBorderStyle.TwoColor;
            ultraStatusPanel10.DateTimeFormat = "HH:mm:ss";
            ultraStatusPanel10.MinWidth = 70;
            ultraStatusPanel10.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            ultraStatusPanel10.Width = 60;
            this.uMainStatus.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7,
            ultraStatusPanel8,
            ultraStatusPanel9,
            ultraStatusPanel10,
            new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel() { Key = "custom", Width = 200 }});
            this.uMainStatus.Size = new System.Drawing.Size(986, 23);
            this.uMainStatus.TabIndex = 5;
            this.uMainStatus.Text = "ultraStatusBar1";
            this.uMainStatus.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            this.uMainStatus.ButtonClick += new Infragistics.Win.UltraWinStatusBar.PanelEventHandler(this.uMainStatus_ButtonClick);
            // 
            // pnlCaption
            // 
            this.pnlCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlCaption.Controls.Add(this.pnlCaption_Fill_Panel);
            this.pnlCaption.Controls.Add(this.ultraToolbarsDockArea15);
            this.pnlCaption.Controls.Add(this.ultraToolbarsDockArea16);
            this.pnlCaption.Controls.Add(this.ultraToolbarsDockArea13);
            this.pnlCaption.Controls.Add(this.ultraToolbarsDockArea14);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaption.Location = new System.Drawing.Point(0, 51);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(986, 59);
            this.pnlCaption.TabIndex = 35;
            // 
            // pnlCaption_Fill_Panel
            // 
            this.pnlCaption_Fill_Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCaption_Fill_Panel.BackgroundImage")));
            this.pnlCaption_Fill_Panel.Controls.Add(this.pcbCaption);
            this.pnlCaption_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlCaption_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCaption_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption_Fill_Panel.Name = "pnlCaption_Fill_Panel";
            this.pnlCaption_Fill_Panel.Size = new System.Drawing.Size(986, 59);
            this.pnlCaption_Fill_Panel.TabIndex = 0;
            // 
            // pcbCaption
            // 
            this.pcbCaption.BackColor = System.Drawing.Color.Transparent;
            this.pcbCaption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pcbCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.pcbCaption.Location = new System.Drawing.Point(0, 0);
            this.pcbCaption.Name = "pcbCaption";
            this.pcbCaption.Size = new System.Drawing.Size(620, 59);
            this.pcbCaption.TabIndex = 1;
            this.pcbCaption.TabStop = false;
            // 
            // ultraToolbarsDockArea15
            // 
            this.ultraToolbarsDockArea15.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this.ultraToolbarsDockArea15.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.ultraToolbarsDockArea15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea15.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea15.Name = "ultraToolbarsDockArea15";
            this.ultraToolbarsDockArea15.Size = new System.Drawing.Size(0, 59);
            this.ultraToolbarsDockArea15.ToolbarsManager = this.FormMenu;
            // 
            // FormMenu
            // 
            this.FormMenu.DesignerFlags = 1;
            this.FormMenu.DockWithinContainer = this.pnlCaption;
            this.FormMenu.HideToolbars = true;
            this.FormMenu.MdiMergeable = false;
            this.FormMenu.MenuSettings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Menu;
            this.FormMenu.RightAlignedMenus = Infragistics.Win.DefaultableBoolean.True;
            this.FormMenu.ShowFullMenusDelay = 500;
            this.FormMenu.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(127, 320);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(119, 44);
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1});
            ultraToolbar1.Text = "TreeRightBar";
            ultraToolbar1.Visible = false;
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
            ultraToolbar2.DockedRow = 0;
            ultraToolbar2.FloatingLocation = new System.Drawing.Point(510, 377);
            ultraToolbar2.FloatingSize = new System.Drawing.Size(119, 46);
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar2.Text = "TreeRightFav";
            ultraToolbar2.Visible = false;
            this.FormMenu.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            popupMenuTool2.SharedPropsInternal.Caption = "操作";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool3});
            buttonTool4.SharedPropsInternal.Caption = "收藏";
            buttonTool5.SharedPropsInternal.Caption = "移除";
            popupMenuTool3.SharedPropsInternal.Caption = "PopupMenuTool1";
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7});
            buttonTool8.SharedPropsInternal.Caption = "打开";
            this.FormMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool4,
            buttonTool5,
            popupMenuTool3,
            buttonTool8});
            this.FormMenu.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.FormMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.FormMenu_ToolClick);
            // 
            // MainTree
            // 
            this.MainTree.BackColor = System.Drawing.SystemColors.Window;
            this.MainTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FormMenu.SetContextMenuUltra(this.MainTree, "RightBar");
            this.MainTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTree.Location = new System.Drawing.Point(3, 3);
            this.MainTree.Name = "MainTree";
            this.MainTree.Size = new System.Drawing.Size(227, 348);
            this.MainTree.TabIndex = 0;
            this.MainTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.MainTree_NodeMouseDoubleClick);
            this.MainTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MainTree_AfterSelect);
            this.MainTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.MainTree_NodeMouseClick);
            // 
            // tvFavorites
            // 
            this.tvFavorites.BackColor = System.Drawing.SystemColors.Window;
            this.tvFavorites.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FormMenu.SetContextMenuUltra(this.tvFavorites, "RightBarF");
            this.tvFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFavorites.Location = new System.Drawing.Point(3, 3);
            this.tvFavorites.Name = "tvFavorites";
            this.tvFavorites.Size = new System.Drawing.Size(227, 348);
            this.tvFavorites.TabIndex = 1;
            this.tvFavorites.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFavorites_NodeMouseDoubleClick);
            this.tvFavorites.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFavorites_NodeMouseClick);
            // 
            // ultraToolbarsDockArea16
            // 
            this.ultraToolbarsDockArea16.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this.ultraToolbarsDockArea16.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.ultraToolbarsDockArea16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea16.Location = new System.Drawing.Point(986, 0);
            this.ultraToolbarsDockArea16.Name = "ultraToolbarsDockArea16";
            this.ultraToolbarsDockArea16.Size = new System.Drawing.Size(0, 59);
            this.ultraToolbarsDockArea16.ToolbarsManager = this.FormMenu;
            // 
            // ultraToolbarsDockArea13
            // 
            this.ultraToolbarsDockArea13.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this.ultraToolbarsDockArea13.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.ultraToolbarsDockArea13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea13.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea13.Name = "ultraToolbarsDockArea13";
            this.ultraToolbarsDockArea13.Size = new System.Drawing.Size(986, 0);
            this.ultraToolbarsDockArea13.ToolbarsManager = this.FormMenu;
            // 
            // ultraToolbarsDockArea14
            // 
            this.ultraToolbarsDockArea14.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(230)))), ((int)(((byte)(246)))));
            this.ultraToolbarsDockArea14.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.ultraToolbarsDockArea14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea14.Location = new System.Drawing.Point(0, 59);
            this.ultraToolbarsDockArea14.Name = "ultraToolbarsDockArea14";
            this.ultraToolbarsDockArea14.Size = new System.Drawing.Size(986, 0);
            this.ultraToolbarsDockArea14.ToolbarsManager = this.FormMenu;
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(262, 381);
            this.ultraExpandableGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightInsideBorder;
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 110);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(262, 381);
            this.ultraExpandableGroupBox1.TabIndex = 41;
            this.ultraExpandableGroupBox1.Text = "菜单 _";
            this.ultraExpandableGroupBox1.VerticalTextOrientation = Infragistics.Win.Misc.GroupBoxVerticalTextOrientation.Stacked;
            this.ultraExpandableGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.tbInfo);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(20, 1);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(241, 379);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // tbInfo
            // 
            this.tbInfo.Controls.Add(this.tabPage1);
            this.tbInfo.Controls.Add(this.tabPage3);
            this.tbInfo.Controls.Add(this.tabPage2);
            this.tbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbInfo.Location = new System.Drawing.Point(0, 0);
            this.tbInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.SelectedIndex = 0;
            this.tbInfo.Size = new System.Drawing.Size(241, 379);
            this.tbInfo.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.MainTree);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(233, 354);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "菜单";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tvFavorites);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(233, 354);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "我的收藏";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.frmIMMain1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(233, 354);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "即时通讯";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // frmIMMain1
            // 
            this.frmIMMain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(232)))), ((int)(((byte)(248)))));
            this.frmIMMain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmIMMain1.LblPrompt = null;
            this.frmIMMain1.Location = new System.Drawing.Point(0, 0);
            this.frmIMMain1.logininfo = null;
            this.frmIMMain1.Name = "frmIMMain1";
            this.frmIMMain1.opebase = null;
            this.frmIMMain1.Size = new System.Drawing.Size(233, 354);
            this.frmIMMain1.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(262, 110);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 381);
            this.splitter1.TabIndex = 47;
            this.splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ultraToolbarsDockArea11
            // 
            this.ultraToolbarsDockArea11.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea11.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.ultraToolbarsDockArea11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea11.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea11.Name = "ultraToolbarsDockArea11";
            this.ultraToolbarsDockArea11.Size = new System.Drawing.Size(0, 491);
            // 
            // ultraToolbarsDockArea12
            // 
            this.ultraToolbarsDockArea12.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea12.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.ultraToolbarsDockArea12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea12.Location = new System.Drawing.Point(834, 0);
            this.ultraToolbarsDockArea12.Name = "ultraToolbarsDockArea12";
            this.ultraToolbarsDockArea12.Size = new System.Drawing.Size(0, 491);
            // 
            // ultraToolbarsDockArea1
            // 
            this.ultraToolbarsDockArea1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.ultraToolbarsDockArea1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea1.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea1.Name = "ultraToolbarsDockArea1";
            this.ultraToolbarsDockArea1.Size = new System.Drawing.Size(834, 0);
            // 
            // ultraToolbarsDockArea2
            // 
            this.ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea2.Location = new System.Drawing.Point(0, 491);
            this.ultraToolbarsDockArea2.Name = "ultraToolbarsDockArea2";
            this.ultraToolbarsDockArea2.Size = new System.Drawing.Size(834, 0);
            // 
            // ultraToolbarsDockArea3
            // 
            this.ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea3.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea3.Name = "ultraToolbarsDockArea3";
            this.ultraToolbarsDockArea3.Size = new System.Drawing.Size(0, 491);
            // 
            // ultraToolbarsDockArea4
            // 
            this.ultraToolbarsDockArea4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.ultraToolbarsDockArea4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea4.Location = new System.Drawing.Point(834, 0);
            this.ultraToolbarsDockArea4.Name = "ultraToolbarsDockArea4";
            this.ultraToolbarsDockArea4.Size = new System.Drawing.Size(0, 491);
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(834, 25);
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 491);
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(834, 0);
            // 
            // uMainMenu
            // 
            this.uMainMenu.DesignerFlags = 1;
            this.uMainMenu.DockWithinContainer = this;
            this.uMainMenu.DockWithinContainerBaseType = typeof(RalvoRix.CA06.FrmBase);
            appearance3.FontData.BoldAsString = "False";
            this.uMainMenu.Ribbon.CaptionAreaActiveAppearance = appearance3;
            appearance4.FontData.BoldAsString = "False";
            appearance4.FontData.Name = "微软雅黑";
            appearance4.FontData.SizeInPoints = 10.5F;
            appearance4.ForeColor = System.Drawing.Color.Black;
            this.uMainMenu.Ribbon.CaptionAreaAppearance = appearance4;
            this.uMainMenu.Ribbon.TabItemToolbar.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.uMainMenu.Ribbon.Visible = true;
            this.uMainMenu.ShowFullMenusDelay = 800;
            this.uMainMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.MainMenu_ToolClick);
            // 
            // ultraToolbarsDockArea5
            // 
            this.ultraToolbarsDockArea5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea5.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.ultraToolbarsDockArea5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea5.Location = new System.Drawing.Point(0, 0);
            this.ultraToolbarsDockArea5.Name = "ultraToolbarsDockArea5";
            this.ultraToolbarsDockArea5.Size = new System.Drawing.Size(986, 51);
            this.ultraToolbarsDockArea5.ToolbarsManager = this.uMainMenu;
            // 
            // ultraToolbarsDockArea6
            // 
            this.ultraToolbarsDockArea6.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.ultraToolbarsDockArea6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraToolbarsDockArea6.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.ultraToolbarsDockArea6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraToolbarsDockArea6.Location = new System.Drawing.Point(0, 491);
            this.ultraToolbarsDockArea6.Name = "ultraToolbarsDockArea6";
            this.ultraToolbarsDockArea6.Size = new System.Drawing.Size(986, 0);
            this.ultraToolbarsDockArea6.ToolbarsManager = this.uMainMenu;
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmBase_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 4;
            this._FrmBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(4, 466);
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.uMainMenu;
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmBase_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 4;
            this._FrmBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(834, 25);
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(4, 466);
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.uMainMenu;
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FrmMainNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(232)))), ((int)(((byte)(248)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(986, 514);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ultraExpandableGroupBox1);
            this.Controls.Add(this.pnlCaption);
            this.Controls.Add(this.ultraToolbarsDockArea5);
            this.Controls.Add(this.ultraToolbarsDockArea6);
            this.Controls.Add(this.uMainStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "FrmMainNew";
            this.Text = "Northwind";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMainNew_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainNew_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.uMainTab)).EndInit();
            this.uMainStatus.ResumeLayout(false);
            this.uMainStatus.PerformLayout();
            this.pnlCaption.ResumeLayout(false);
            this.pnlCaption_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.tbInfo.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uMainMenu)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
