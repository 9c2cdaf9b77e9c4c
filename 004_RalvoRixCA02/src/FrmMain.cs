/*
 * Hosts the main MDI window: after login it turns the user's permission rows into ribbon tabs,
 * groups and buttons, opens the chosen windows as tabbed MDI children created by reflection, and
 * mirrors the active child's toolbar in the ribbon. Load runs Init, localizes the Infragistics
 * strings, then logs in through LoginHandler or the login dialog, and ends the process when no
 * user results. The purview list is turned by GetMenuInfo into Purview XML, which LoadMenuInfo
 * walks into tools whose Category MainMenu_ToolClick dispatches on. State is shared through the
 * static client options, CoreUserInfo.UserInfo, the inherited ob connection and MainMenu's root
 * tool collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Reflection;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using System.Xml;

using RalvoRix.CA06;
using RalvoRix.SA06;
using System.Net;
using Microsoft.VisualBasic;

namespace RalvoRix.CA02
{
    public partial class FrmMain : FrmBase
    {
        #region 初始化

        /// <summary>
        /// Used when no credentials are passed in: uid stays empty, so FrmMain_Load shows the login
        /// dialog. Tabs[0] is the designer's "tope" tab, the only tab that exists at this point,
        /// and it gets the "MainTopPic" background only when that key is in the image table.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("MainTopPic"))
            {
                MainMenu.Ribbon.Tabs[0].Settings.Appearance.ImageBackground = CoreImageList.HA_BACKGROUND_IMAGE["MainTopPic"] as Image;
            }
        }
        /// <summary>
        /// Stores the credentials and the system and role ids for FrmMain_Load, which then calls
        /// LoginHandler instead of the login dialog; roid and cys also go into the menu query in
        /// QeruyRoleList, and cys into the database login call.
        /// </summary>
        public FrmMain(string userid, string pwd, string cys, string roid)
        {
            uid = userid;
            this.pwd = pwd;

            csysid = cys;
            roleid = roid;

            InitializeComponent();
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("MainTopPic"))
            {
                MainMenu.Ribbon.Tabs[0].Settings.Appearance.ImageBackground = CoreImageList.HA_BACKGROUND_IMAGE["MainTopPic"] as Image;
            }
        }
        /// <summary>
        /// Container the designer's InitializeComponent fills and the designer's Dispose releases;
        /// it must stay null-checked there because a form built without components leaves it null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region 变量
        /// <summary>
        /// Credentials and ids from the four-argument constructor; an empty uid is what makes
        /// FrmMain_Load fall back to the login dialog.
        /// </summary>
        private string uid = "";
        private string pwd="";
        private string csysid = "";
        private string roleid = "";
        /// <summary>
        /// Created by LoadAppRightMenu on each login and written back by SaveAppRightMenu on close;
        /// while it is null, nothing is saved.
        /// </summary>
        private CoreAppRightMenu carm = null;

        private CoreWriteLogFile cwl = new CoreWriteLogFile();

        /// <summary>
        /// 隐藏的导航窗口
        /// </summary>
        private FrmNavigation fn = null;
        #endregion

        #region 窗口加载

        /// <summary>
        /// The order matters: Init must load the client options before the title, company and login
        /// steps read them. Panels[3] and Panels[2] are addressed by position in the designer's
        /// panel list (SystemMessage, TimeInfo, UserInfo, CompanyInfo, custom), so reordering the
        /// panels there changes which panel gets the text.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            Init();

            InfragisticsCN();

            // 设置标题
            this.Text = CoreClientOption.StaticCoreClientOption.ProjectName;

            // 设置公司
            ultraStatusBar1.Panels[3].Text = CoreClientOption.StaticCoreClientOption.CompanyName;
            // 登录菜单处理
            if (uid != "")
            {
                // Login with the constructor-supplied credentials; on failure it shows a message
                // and CoreUserInfo.UserInfo stays unset, which the check below turns into an exit.
                LoginHandler(uid, pwd);
            }
            else
            {
                // The returned flag is not used; success is judged by CoreUserInfo.UserInfo just
                // below.
                LoginByUser();
            }
            // 未登录（密码错误或取消登录）时退出
            if (CoreUserInfo.UserInfo == null)
                System.Environment.Exit(System.Environment.ExitCode);

            // Runs only after a login, because the server time query goes through the connection
            // set up during login.
            AjustTime();

            // 设置当前用户
            ultraStatusBar1.Panels[2].Text = "当前用户  " + UserInfo.GetUserName();
        }

        /// <summary>
        /// Any exception stops the remaining steps: a failure in InitOption, for example, skips the
        /// logo, application menu and style. The error is shown and logged, and the user id is left
        /// empty when nobody is logged in yet.
        /// </summary>
        private void Init()
        {
            try
            {
                InitOption();

                InitLogo();

                InitRibbonAppMenu();

                InitStyle();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                WriteLog(err.Message, CoreUserInfo.UserInfo == null ? "" : UserInfo.GetUserID(), "", LogInfoLevel.异常);
            }
        }

        #endregion

        #region 初始化窗口
        /// <summary>
        /// 初始化配置文件
        /// </summary>
        private void InitOption()
        {
            // Loads the options only once per process; a second FrmMain finds
            // StaticCoreClientOption already set. The next line reads the static instance, so it
            // relies on Load having set it. A failing server config only shows a message and the
            // local options stay in use.
            if (CoreClientOption.StaticCoreClientOption == null)
            {
                CoreClientOption cco = new CoreClientOption();
                cco.Load();
                try
                {
                    CoreClientOption.StaticCoreClientOption.LoadServerConfig();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 初始化界面图片
        /// </summary>
        private void InitLogo()
        {
            // Ribbon按钮
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("RibAppMenuBtn"))
            {
                // Each image is applied only when its key is in the background image table; a
                // missing key keeps the designer default.
                MainMenu.Ribbon.ApplicationMenuButtonImage = CoreImageList.HA_BACKGROUND_IMAGE["RibAppMenuBtn"] as Image;
            }

            // 视图Icon
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("MainFormIcon"))
            {
                this.Icon = CoreImageList.HA_BACKGROUND_IMAGE["MainFormIcon"] as Icon;
            }

            // 视图背景
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("MainBackground"))
            {
                this.BackgroundImage = CoreImageList.HA_BACKGROUND_IMAGE["MainBackground"] as Image;

            }
        }

        /// <summary>
        /// 从文件加载配色方案
        /// </summary>
        private void InitStyle()
        {
            // Reads the saved colour scheme name from the style file. XmlResolver is set to null
            // so the document loads without resolving external resources such as a DTD.
            string path = CoreClientOption.Application_Path + CoreResConfig.STYLE_FILE_NAME;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);

            string styleDir = "";
            // Takes the text of each root child named Config; with several Config nodes the last
            // one wins. A Config element without content has no FirstChild, and the resulting
            // exception ends in Init's catch.
            foreach (XmlNode xn in doc.ChildNodes[0].ChildNodes)
            {
                if (xn.Name == "Config")
                {
                    styleDir = xn.FirstChild.Value;
                }
            }

            // "Reset", null and empty all mean the built-in look; any other value is a file name
            // under the styles folder, loaded application-wide by StyleManager.
            if (styleDir != "Reset" && styleDir != null && styleDir != "")
            {
                path = CoreClientOption.Application_Path + "/styles/" + styleDir;
                Infragistics.Win.AppStyling.StyleManager.Load(path);
            }
        }

        /// <summary>
        /// Prepares the fixed "tope" tab after RibbonMenuClearAll has removed the old tools: the
        /// operation group stays hidden until a window with a toolbar is activated, and the user
        /// info group follows IF_ShowUserInfo. If both groups are hidden the whole tab is hidden.
        /// </summary>
        private void InitRibbonTab()
        {
            RibbonTab rt = MainMenu.Ribbon.Tabs["tope"];
            rt.Caption = "操作";
            rt.Settings.Appearance.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            RibbonGroup rgInfo = rt.Groups["ginfo"];
            RibbonGroup rgOpe = rt.Groups["gope"];
            rgOpe.PreferredToolSize = RibbonToolSize.Large;

            rgOpe.Visible = false;
            rgInfo.Visible = CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo;
            if (!rgInfo.Visible && !rgOpe.Visible) rt.Visible = false;

            MainMenu.Ribbon.SelectedTab = rt;


            // 用户信息
            LabelTool ui_UserName = new LabelTool("Lui_UserName");
            ui_UserName.SharedProps.AppearancesSmall.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            ui_UserName.SharedProps.Category = "UserInfo";

            LabelTool ui_BB = new LabelTool("Lui_BB");
            ui_BB.SharedProps.Caption = "班组";
            ui_BB.SharedProps.Category = "UserInfo";

            LabelTool ui_BC = new LabelTool("Lui_BC");
            ui_BC.SharedProps.Caption = "班次";
            ui_BC.SharedProps.Category = "UserInfo";

            // The same tool key is used in two places: UserInfoClick routes on "Bui_BB", and
            // SetUserInfoBcBz, DoBuiBB_Click and DoAppFooterOption look up "Tui_BB" and "Tui_BC"
            // by key.
            ButtonTool ui_BB_Save = new ButtonTool("Bui_BB");

            if (CoreImageList.IL_MAINTOOL_IMAGE_SMALL.ContainsKey("Save"))
            {
                ui_BB_Save.SharedProps.AppearancesSmall.Appearance.Image = CoreImageList.IL_MAINTOOL_IMAGE_SMALL["Save"];
            }

            ui_BB_Save.SharedProps.Category = "UserInfo";

            ComboBoxTool ui_BB_BB_List = new ComboBoxTool("Tui_BB");

            // Each combo item stores the code as value and the display name as text, so setting
            // Value to the user's code below selects the matching name; a missing static table
            // leaves the list empty.
            if(Table_CA02_UserGroup.Static_T_CA02_UserGroup!=null)
            {
                foreach (OptionUserGroupInfo ougi in Table_CA02_UserGroup.Static_T_CA02_UserGroup.UserGroup)
                {
                    ui_BB_BB_List.ValueList.ValueListItems.Add(ougi.UserGroup, ougi.UserGroupName);
                }
            }

            ui_BB_BB_List.SharedProps.Caption = "";
            ui_BB_BB_List.SharedProps.Category = "UserInfo"  ; 

            ComboBoxTool ui_BB_BC_List = new ComboBoxTool("Tui_BC");

            if (Table_CA02_UserOrder.Static_T_CA02_UserOrder != null)
            {
                foreach (OptionUserOrderInfo ouoi in Table_CA02_UserOrder.Static_T_CA02_UserOrder.UserOrder)
                {
                    ui_BB_BC_List.ValueList.ValueListItems.Add(ouoi.UserOrder, ouoi.UserOrderName);
                }
            }
            ui_BB_BC_List.SharedProps.Caption = "";
            ui_BB_BC_List.SharedProps.Category = "UserInfo";

            ui_UserName.SharedProps.Caption = UserInfo.GetUserName();
            ui_BB_BB_List.Value = UserInfo.GetUserGroup();
            ui_BB_BC_List.Value = UserInfo.GetUserOrder(); 

            // Tools are first registered in MainMenu.Tools and then added to the group, which
            // places instances of those root tools there. This works again on each reload only
            // because RibbonMenuClearAll has removed the earlier "UserInfo" tools, freeing these
            // keys.
            MainMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { ui_UserName, ui_BB, ui_BC, ui_BB_Save, ui_BB_BB_List, ui_BB_BC_List});
            rgInfo.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { ui_UserName, ui_BB, ui_BC, ui_BB_Save, ui_BB_BB_List, ui_BB_BC_List});


        }

        /// <summary>
        /// Copies the current user's saved team and shift settings from the client options into
        /// UserInfo. LoginPage "0" restores both, "1" only the team, any other value neither. The
        /// loops do not stop at a match, so with duplicate entries for one user the last one wins.
        /// </summary>
        public void InitUserInfo()
        {
            string user_id = UserInfo.GetUserID();

            if (CoreClientOption.StaticCoreClientOption.LoginPage == "0" || CoreClientOption.StaticCoreClientOption.LoginPage == "1")
            {
                foreach (OptionUserGroupInfo oui in CoreClientOption.StaticCoreClientOption.UserGroup)
                {
                    if (oui.UserID == user_id)
                    {
                        UserInfo.SetUserGroup(oui.UserGroup);
                    }

                }
            }
            if (CoreClientOption.StaticCoreClientOption.LoginPage == "0")
            {
                foreach (OptionUserOrderInfo ouo in CoreClientOption.StaticCoreClientOption.UserOrder)
                {
                    if (ouo.UserID == user_id)
                    {
                        UserInfo.SetUserOrder(ouo.UserOrder);
                    }
                }
            }
        }
        #region RibbonAppMenu

        /// <summary>
        /// Selects which of the three application menu areas AddFixedRibbonAppMenu puts a button
        /// in.
        /// </summary>
        private enum RibbonAppLocation
        {
            ToolAreaLeft = 1,
            ToolAreaRight = 2,
            FooterToolbar = 3
        }
        
        /// <summary>
        /// 预加载常用功能按钮
        /// </summary>
        private void InitRibbonAppMenu()
        {
            // All of these use Category "AppMenu", which routes their clicks to AppMenuClick and
            // keeps them through RibbonMenuClearAll. "AppReLogin" starts hidden and LoadMenuInfo
            // makes it visible once a menu has been loaded.
            AddFixedRibbonAppMenu("AppReLogin", "重新登录", "AppMenu", "ReLogin", RibbonAppLocation.ToolAreaLeft, false,false);
            AddFixedRibbonAppMenu("AppLeftNavigate", "导航", "AppMenu", "Navigate", RibbonAppLocation.ToolAreaLeft, true, true);
            AddFixedRibbonAppMenu("AppLeftStyle", "配色方案", "AppMenu", "Style", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftUrl", "访问我们", "AppMenu", "Url", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftAbout", "关于", "AppMenu", "About", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftClose", "关闭", "AppMenu", "Close", RibbonAppLocation.ToolAreaLeft, true, true);

            AddFixedRibbonAppMenu("AppFooterOption", "选项", "AppMenu", "Option", RibbonAppLocation.FooterToolbar, false, true);
            AddFixedRibbonAppMenu("AppFooterExit", "退出", "AppMenu", "Exit", RibbonAppLocation.FooterToolbar, false, true);
        }

        /// <summary>
        /// 预加载常用功能按钮
        /// </summary>
        /// <param name="key">菜单项Key</param>
        /// <param name="caption">菜单项名称</param>
        /// <param name="category">菜单项类型</param>
        /// <param name="image">菜单项图片KEY</param>
        /// <param name="ral">菜单项所处列数</param>
        /// <param name="isFirstInGroup">菜单项是否为一个组的第一项</param>
        /// <param name="IsVisible">菜单项是否可见</param>
        private void AddFixedRibbonAppMenu(string key, string caption, string category, string image, RibbonAppLocation ral,bool isFirstInGroup,bool IsVisible)
        {
            // An existing key is only handled for the right area: its instance is moved to index
            // 0, so the most recently opened window is listed first. Example: open A, then B gives
            // B, A; opening A again gives A, B. For the left and footer areas an existing key is
            // left unchanged.
            if (MainMenu.Tools.Exists(key))
            {
                if (ral == RibbonAppLocation.ToolAreaRight)
                {
                    MainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Remove(MainMenu.Tools[key]);
                    MainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.InsertTool(0, key);
                }
            }
            else
            {
                try
                {
                    // The root tool carries the shared caption, category and visibility. The
                    // second ButtonTool with the same key is the instance placed in the menu area;
                    // only it carries IsFirstInGroup, a per-instance setting.
                    ButtonTool bt_t = new ButtonTool(key);
                    bt_t.SharedProps.Caption = caption;
                    bt_t.SharedProps.Category = category;
                    bt_t.SharedProps.Visible = IsVisible;

                    MainMenu.Tools.AddRange(new ToolBase[] { bt_t });

                    ButtonTool bt = new ButtonTool(key);
                    bt.InstanceProps.IsFirstInGroup = isFirstInGroup;

                    switch (ral)
                    {
                        case RibbonAppLocation.ToolAreaLeft:
                            if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(image))
                            {
                                bt_t.SharedProps.AppearancesLarge.Appearance.Image = CoreImageList.IL_MAINTOOL_IMAGE_LARGE[image];
                            }
                            MainMenu.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddRange(new ToolBase[] { bt });
                            break;
                        case RibbonAppLocation.ToolAreaRight:
                            // The right area gets no image and no separate instance object;
                            // InsertTool by key adds the root tool at the front.
                            MainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.InsertTool(0, key);
                            break;
                        case RibbonAppLocation.FooterToolbar:
                            if (CoreImageList.IL_MAINTOOL_IMAGE_SMALL.ContainsKey(image))
                            {
                                bt_t.SharedProps.AppearancesSmall.Appearance.Image = CoreImageList.IL_MAINTOOL_IMAGE_SMALL[image];
                            }
                            // Footer buttons show only their small image on the toolbar; the
                            // caption is still set on the shared props.
                            bt_t.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
                            MainMenu.Ribbon.ApplicationMenu.FooterToolbar.Tools.AddRange(new ToolBase[] { bt });
                            break;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Add Tool   " + ex.Message);
                }
            }
        }

        #endregion
        #endregion

        #region 菜单处理
        /// <summary>
        /// Chain from the user's purview list (a list of hashtables) to a DataTable, then to the
        /// Purview XML string and finally to a document. Any failure, including no logged-in user,
        /// shows the message and returns null, which LoadMenuInfo treats as "nothing to load".
        /// </summary>
        public System.Xml.XmlDocument GetMenuInfo()
        {
            XmlDocument xdMenu = null;

            try
            {
                ArrayList al = CoreUserInfo.UserInfo.GetPurviewList();

                DataTable dt = ConvertToDataTable(al);

                string strXML = SaveXmlTreeToString(dt);

                xdMenu = new XmlDocument();

                xdMenu.LoadXml(strXML);

            }
            catch (Exception ex)
            {
                MessageBox.Show("权限文件读取错误，请与管理员联系！\n" + ex.Message);
            }


            return xdMenu;
        }

        public void LoadMenuInfo()
        {
            XmlDocument xdm = GetMenuInfo();
            if (xdm == null)
            {
                return;
            }
            // 跳开注释
            if (xdm.FirstChild != null && xdm.FirstChild.Name == "xml")
            {
                xdm.RemoveChild(xdm.FirstChild);
            }

            string one_key = "";
            string one_caption = "";

            // 清空原有菜单
            RibbonMenuClearAll();

            // Order is required: the clear removes all non-AppMenu tools and extra tabs, and
            // InitRibbonTab re-adds the user info tools under keys that would otherwise already
            // exist. Each first-level Popup becomes a RibbonTab and its children become groups.
            // Example: rows ID 10 (LVL 1), 11 (LVL 2, parent 10), 12 (LVL 4, parent 11) give tab
            // 10, group 11 and button 12.
            InitRibbonTab();

            // 遍历加载菜单
            foreach (XmlNode xn in xdm.ChildNodes[0].ChildNodes)
            {
                // 取一级菜单
                one_key = xn.Attributes["Id"].Value;
                one_caption = xn.Attributes["Caption"].Value;

                // 创建RibbonTab
                RibbonTab rt = new RibbonTab(one_key,one_caption);

                // 创建RibbonTab的RibbonGroup
                LoadSecondMenu(xn, rt);
                // 加入到RibbonTab中
                MainMenu.Ribbon.Tabs.Add(rt);
            }

            // 开启重新登录菜单
            MainMenu.Tools["AppReLogin"].SharedProps.Visible = true;
        }

        /// <summary>
        /// 加载二级菜单
        /// </summary>
        /// <param name="pxn">父节点</param>
        /// <param name="prt">RibbonTab</param>
        private void LoadSecondMenu(XmlNode pxn, RibbonTab prt)
        {
            // Each second-level Popup becomes a RibbonGroup keyed by its Id with large tools. An
            // element without an Id or Caption attribute throws and ends the load of the whole
            // menu in the caller.
            string key = "";
            string caption = "";

            foreach (XmlNode xn in pxn.ChildNodes)
            {
                key = xn.Attributes["Id"].Value;
                caption = xn.Attributes["Caption"].Value;


                // 生成二级RibbonGroup
                RibbonGroup rg = new RibbonGroup(key,caption);

                LoadThirdMenu(rg, xn);
                // Set after the tools are loaded; it applies to the group as a whole.
                rg.PreferredToolSize = RibbonToolSize.Large;
                prt.Groups.Add(rg);
            }
        }

        /// <summary>
        /// Only Window and Popup elements become tools; other child elements are skipped. An
        /// exception stops the remaining items of this group without any message, while the group
        /// itself is still added by the caller.
        /// </summary>
        private void LoadThirdMenu(RibbonGroup prg, XmlNode pxn)
        {
            try
            {
                foreach (XmlNode xn in pxn.ChildNodes)
                {
                    // 按钮
                    if (xn.Name == "Window")
                    {
                        LoadButtonTool(xn, prg.Tools);
                    }
                    else if (xn.Name == "Popup")
                    {
                        LoadPopupTool(xn, prg.Tools);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///加载功能按钮
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="tc"></param>
        /// 
        private void LoadButtonTool(XmlNode xn, ToolsCollection tc)
        {
            // The button's tool key is the tag's Id, the same Id AppRightMenuClick and
            // LoadAppRightMenu look up later. The tag is stored on the root tool, which is where
            // OpenChildForm reads it back.
            CoreMenuTag cmt = new CoreMenuTag(xn);

            ButtonTool mb = new ButtonTool(cmt.Id);
            ButtonTool b2 = new ButtonTool(cmt.Id);

            // Turns the four characters backslash, r, backslash, n in a caption into a real line
            // break, so a large ribbon button can show its caption on two lines.
            cmt.WinCaption = cmt.WinCaption.Replace("\\r\\n", "\r\n");
            mb.SharedProps.Caption = cmt.WinCaption;
            mb.SharedProps.Category = "Window";
            mb.Tag = cmt;

            MainMenu.Tools.AddRange(new ToolBase[] { mb });

            // The image is set on the instance only, and both sizes come from the large image
            // list; a key not in the list leaves the button without an image.
            if (CoreImageList.IL_MAINMENU_IMAGE_LARGE.ContainsKey(cmt.MenuImageKey))
            {
                b2.InstanceProps.AppearancesLarge.Appearance.Image = CoreImageList.IL_MAINMENU_IMAGE_LARGE[cmt.MenuImageKey];
                b2.InstanceProps.AppearancesSmall.Appearance.Image = CoreImageList.IL_MAINMENU_IMAGE_LARGE[cmt.MenuImageKey];
            }

            tc.AddRange(new ToolBase[] { b2 });
        }

        private void LoadPopupTool(XmlNode xn, ToolsCollection tc )
        {
            // A popup is registered once as a root tool with its caption; the instance p2 goes
            // into the parent collection. Children are then added to the root tool mpt, so every
            // instance of this popup shows them.
            CoreMenuTag cmt = new CoreMenuTag(xn);

            PopupMenuTool mpt = new PopupMenuTool(cmt.Id);
            mpt.SharedProps.Caption = cmt.WinCaption;
            mpt.SharedProps.Category = "Menu";

            MainMenu.Tools.AddRange(new ToolBase[] { mpt });

            PopupMenuTool p2 = new PopupMenuTool(cmt.Id);

            if (CoreImageList.IL_MAINMENU_IMAGE_LARGE.ContainsKey(cmt.MenuImageKey))
            {
                p2.InstanceProps.AppearancesLarge.Appearance.Image = CoreImageList.IL_MAINMENU_IMAGE_LARGE[cmt.MenuImageKey];
                p2.InstanceProps.AppearancesSmall.Appearance.Image = CoreImageList.IL_MAINMENU_IMAGE_LARGE[cmt.MenuImageKey];
            }

            tc.AddRange(new ToolBase[] { p2 });

            LoadChildMenu(mpt, xn);
        }

        /// <summary>
        /// Recursion of LoadThirdMenu for popups: nested Popup elements call back into
        /// LoadPopupTool, so the depth follows the XML.
        /// </summary>
        private void LoadChildMenu(PopupMenuTool ppmt, XmlNode pxn)
        {
            foreach (XmlNode xn in pxn.ChildNodes)
            {
                // 按钮
                if (xn.Name == "Window")
                {
                    LoadButtonTool(xn, ppmt.Tools);
                }
                else if (xn.Name == "Popup")
                {
                    LoadPopupTool(xn,  ppmt.Tools);
                }
            }
        }

        /// <summary>
        /// 清空所有功能菜单
        /// </summary>
        private void RibbonMenuClearAll()
        {
            // Walks the tool collection from the end so that RemoveAt does not shift tools that
            // have not been checked yet. Example: with 5 tools, index 4 is checked first; removing
            // it leaves indices 0 to 3 unchanged.
            int c = MainMenu.Tools.Count;

            // 清空菜单项目
            while (c > 0)
            {
                if (MainMenu.Tools[c - 1].SharedProps.Category != "AppMenu")
                {
                    MainMenu.Tools.RemoveAt(c - 1);
                }
                c--;
            }

            // 清空RibbonTab
            c = MainMenu.Ribbon.Tabs.Count;
            RibbonTab rt;
            while (c > 0)
            {
                rt = MainMenu.Ribbon.Tabs[c - 1];

                // Tabs with these keys are kept, and "tope" is the tab from the designer; every
                // other tab has its groups cleared and is removed from the ribbon.
                if (rt.Key != "tope" && rt.Key !="ginfo" && rt.Key!="gpanel")
                {
                    rt.Groups.Clear();
                    MainMenu.Ribbon.Tabs.Remove(rt);
                }
                c--;
            }

            // 关闭所有打开的窗口
            Form[] mdis = this.MdiChildren;

            foreach (Form mi in mdis)
            {
                 // Every open child except the navigation window is closed, because the new menu
                 // may not grant the old windows.
                 if((mi as CA06.FrmBase)?.Key!=RalvoRix.CA06.CoreResConfig.FORM_NAVIGATION_KEY)
                    mi.Close();
            }


        }
        #endregion

        #region Tool处理
        /// <summary>
        /// Routes by the Category given when each tool was created: "Window" by LoadButtonTool,
        /// "Toolbar" by LoadMainToolbar, "AppMenu" and "AppRightMenu" by AddFixedRibbonAppMenu,
        /// "UserInfo" by InitRibbonTab. Popups ("Menu") and query panel tools fall through to
        /// default and do nothing.
        /// </summary>
        private void MainMenu_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.SharedProps.Category)
            {
                case "Window":
                    OpenChildForm(e.Tool);
                    break;
                case "Toolbar":
                    ToolbarClick(e);
                    break;
                case "AppMenu":
                    AppMenuClick(e);
                    break;
                case "AppRightMenu":
                    AppRightMenuClick(e);
                    break;
                case "UserInfo":
                    UserInfoClick(e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Activates an open child already showing this menu item, otherwise creates one by the
        /// item's assembly name: "Config" opens a FrmBaseDev, "WEB" a FrmBaseWeb, anything else a
        /// form type loaded by reflection. After any of these branches it minimizes the ribbon when
        /// required, puts the item at the front of the recent list and, for RecoreLevel above 1,
        /// logs the opening. Errors are shown in a message.
        /// </summary>
        internal void OpenChildForm(ToolBase e)
        {
            string ke = "";

            CoreMenuTag cmt = MainMenu.Tools[e.Key].Tag as CoreMenuTag;

            string conname = cmt.ConName;

            // 判断是否已存在当前辅助子窗体
            // 判断的几个形式
            // 1:普通辅助窗口，按钮的key作为判断
            // 2:打开不能重复的窗口,窗体的key作为判断
            // 3:打开能重复的窗口,如统计窗口,正在查询的窗口


            foreach (Form mdiChild in this.MdiChildren)
            {
                // FrmBase children are matched by their Key, which is set to the tool key when
                // they are created below. Other forms are matched only when the clicked item's
                // connection name is "xgcxmes", through the Id stored in their Tag.
                if (mdiChild.GetType().IsSubclassOf(typeof(FrmBase)))
                {
                    ke = (mdiChild as FrmBase).Key;
                }
                else if (conname.ToLower().Equals("xgcxmes"))
                {
                    try
                    {
                        ke = LoadCoreMesFormKey(mdiChild);
                    }
                    catch
                    {
                    }
                }

                // A match only brings the window to the front; no second instance is created and
                // nothing is logged.
                if (ke == e.Key)
                {
                    // 子窗体设置置顶
                    mdiChild.Activate();
                    return;
                }
            }

            try
            {
                string assemblyname = cmt.WinAssembly;

                string type = cmt.Key;

                // The three values of WinAssembly are handled differently: "Config" and "WEB" are
                // fixed markers, any other value is an assembly name.
                if (assemblyname.Equals("Config"))
                {
                    // 开发测试窗口
                    FrmBaseDev fbd = new FrmBaseDev(ob,cmt.Key);
                    fbd.MdiParent = this;
                    fbd.Text = cmt.WinCaption;
                    fbd.Key = e.Key;
                    fbd.CustomInfo = cmt.CustomInfo;
                    fbd.Toolbar = cmt.BtnInfo;
                    fbd.ToolBarItemEnable = new ToolBarItemEnableDelegate(ToolBarItemEnable);
                    fbd.ToolBarItemCaption = new ToolBarItemCaptionDelegate(ToolBarItemCaption);

                    fbd.ob = ob;

                    fbd.Show();
                }
                else if (assemblyname.Equals("WEB"))
                {
                    // For web windows CustomInfo holds the address and the item key is passed
                    // along with it to WriteCondition before the form is shown.
                    string addr = cmt.CustomInfo;

                    CoreOperatinWeb.WriteCondition(addr,type);

                    FrmBaseWeb fbw = new FrmBaseWeb();
                    fbw.MdiParent = this;

                    fbw.Text = cmt.WinCaption;


                    fbw.Show();


                }
                else
                {
                    // Removes a suffix from the key so several menu items can name the same class.
                    // Example: "Ns.FrmA^$^2" and "Ns.FrmA@2" both become "Ns.FrmA". "^$^" is
                    // checked first, so a key holding both markers is cut at "^$^".
                    if (type.Length > 0 && type.Contains("^$^"))
                    {
                        int pos = type.IndexOf("^$^");
                        type = type.Substring(0, pos);
                    }
                    else if (type.Length > 0 && type.Contains("@"))
                    {
                        int pos = type.IndexOf("@");
                        type = type.Substring(0, pos);
                    }

                    // If the type name is not found, GetType returns null, and the IsSubclassOf
                    // call then throws, so the outer catch shows the message and nothing is
                    // opened.
                    Assembly assem = Assembly.Load(assemblyname);
                    Type formtype = assem.GetType(type);

                    if (formtype.IsSubclassOf(typeof(FrmBase)))
                    {
                        System.Diagnostics.Debug.Assert(formtype.IsSubclassOf(typeof(FrmBase)));

                        // The true argument lets Activator use a non-public parameterless
                        // constructor too.
                        FrmBase mdiChildThread = Activator.CreateInstance(formtype, true) as FrmBase;


                        mdiChildThread.MdiParent = this;

                        mdiChildThread.Text = cmt.WinCaption;

                        mdiChildThread.Key = e.Key;
                        mdiChildThread.CustomInfo = cmt.CustomInfo;
                        mdiChildThread.Toolbar = cmt.BtnInfo;

                        mdiChildThread.ToolBarItemEnable = new ToolBarItemEnableDelegate(ToolBarItemEnable);

                        mdiChildThread.SetUserInfoBcBz = new SetUserInfoBcBzDelegate(SetUserInfoBcBz);
                        // Hooks the form's and its container controls' Click before the form is
                        // shown, so a click inside the window selects the "tope" tab with its
                        // toolbar.
                        SetToolBarMenu(mdiChildThread);

                        mdiChildThread.ob = ob;

                        // 初始化URL
                        if (conname != "")
                        {
                            // The lookup key is the lower-cased connection name, matching how the
                            // url list is read in QeruyRoleList. If no entry matches, the window
                            // keeps the shared ob.
                            if (CoreClientOption.StaticCoreClientOption.UrlList.ContainsKey(conname.ToLower()))
                            {
                                CommunicationConfig cc = CoreClientOption.StaticCoreClientOption.UrlList[conname.ToLower()];
                                mdiChildThread.ob = new OpeBase();
                                mdiChildThread.ob.MainUrl = cc.Url;
                            }
                        }

                        mdiChildThread.Show();
                    }
                    else if (conname.ToLower().Equals("xgcxmes"))
                    {
                        LoadCoreMes(cmt, formtype, e);
                    }
                }

                // 判断是否需要打开RibbonMenu
                if (!cmt.ShowRibbon)
                {
                    // Items whose ShowRibbon is false collapse the ribbon to give the window more
                    // room; items with true do not expand it again.
                    if(!MainMenu.Ribbon.IsMinimized)
                        MainMenu.Ribbon.IsMinimized = true;
                }

                // 记录当前已打开窗口
                AddFixedRibbonAppMenu("AppRight_" + cmt.Id, cmt.WinCaption, "AppRightMenu", cmt.MenuImageKey, RibbonAppLocation.ToolAreaRight, false, true);

                // 操作记录
                if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 1)
                {
                    try
                    {
                        // The record ID is the current time as yyMMddHHmmss, so it has one-second
                        // resolution and two records in the same second get the same ID. Logging
                        // errors are ignored so they never block opening the window.
                        string strSql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,WID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";

                        CoreClientParam ccp_Log = new CoreClientParam();

                        ArrayList param = new ArrayList();
                        param.Add(System.DateTime.Now.ToString("yyMMddHHmmss"));
                        param.Add(cmt.WinCaption);
                        param.Add(cmt.Id);
                        param.Add(CoreUserInfo.UserInfo.GetLoginID());
                        param.Add(cmt.Key);
                        param.Add(System.DateTime.Now);

                        ccp_Log.ServerName = "RalvoRix.Util.CoreDBUtil";
                        ccp_Log.MethodName = "comNonQueryList";

                        ccp_Log.ServerParams = new object[] { strSql,param} ;

                        base.ExecuteNonQuery(ccp_Log, CoreInvokeType.Internal);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 载入CoreMes窗口
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="type"></param>
        /// <param name="e"></param>
        private void LoadCoreMes(CoreMenuTag tag, Type type, ToolBase e)
        {
            try
            {
                // Creates a window of the second framework's base type, turns its On_Off_Thread on
                // and stores the menu tag in Tag, which LoadCoreMesFormKey reads back for the
                // duplicate check in OpenChildForm.
                System.Diagnostics.Debug.Assert(type.IsSubclassOf(typeof(Core.Mes.ClientFrameWork.FrmBase)));

                Core.Mes.ClientFrameWork.FrmBase mdiChildThread = Activator.CreateInstance(type) as Core.Mes.ClientFrameWork.FrmBase;

                mdiChildThread = Activator.CreateInstance(type, true) as Core.Mes.ClientFrameWork.FrmBase;

                mdiChildThread.MdiParent = this;

                mdiChildThread.Text = tag.WinCaption;

                mdiChildThread.On_Off_Thread = true;

                mdiChildThread.Key = tag.Key;
                mdiChildThread.Tag = tag;

                mdiChildThread.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 获得CoreMes窗口FormKey
        /// </summary>
        /// <param name="mdiChild"></param>
        /// <returns></returns>
        private string LoadCoreMesFormKey(Form mdiChild)
        {
            // Throws when the form is not of that base type or has no CoreMenuTag; the caller
            // catches this and the form is then not matched.
            CoreMenuTag cmt = ((mdiChild as Core.Mes.ClientFrameWork.FrmBase).Tag as CoreMenuTag);

            return cmt.Id;
        }

        /// <summary>
        /// 工具栏按钮状态设置
        /// </summary>
        /// <param name="fb"></param>
        /// <param name="key"></param>
        /// <param name="enable"></param>
        private void ToolBarItemEnable(FrmBase fb, string key, bool enable)
        {
            // Changes a toolbar button's enabled state both in the window's Toolbar list and, if
            // present, in the ribbon. The element is read, changed and stored back, so the list
            // keeps the new state even if structButton is a value type; LoadMainToolbar rebuilds
            // the ribbon from this list when the window is activated again.
            try
            {
                for (int i = 0; i < fb.Toolbar.Count; i++)
                {
                    structButton sb = fb.Toolbar[i];

                    if (sb.Key == key)
                    {
                        sb.Enable = enable;
                        fb.Toolbar[i] = sb;
                        break;
                    }
                }

                // The ribbon tool exists only while this window's toolbar is shown, so for an
                // inactive window only the list is updated.
                if (MainMenu.Tools.Exists(key))
                {
                    MainMenu.Tools[key].SharedProps.Enabled = enable;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 工具栏按钮名称修改
        /// </summary>
        /// <param name="fb"></param>
        /// <param name="key"></param>
        /// <param name="newCaption"></param>
        private void ToolBarItemCaption(FrmBase fb, string key, string newCaption)
        {
            try
            {
                // Only the ribbon tool's caption changes; the window's Toolbar list is not
                // touched, so LoadMainToolbar uses the stored caption when the window is activated
                // again.
                if (MainMenu.Tools.Exists(key))
                {
                    MainMenu.Tools[key].SharedProps.Caption = newCaption;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handed to each child window as SetUserInfoBcBz, so a window that changes UserInfo's team
        /// or shift can refresh the two combos in the user info group.
        /// </summary>
        private void SetUserInfoBcBz()
        {
            try
            {
                string bb = UserInfo.GetUserGroup();
                string bc = UserInfo.GetUserOrder();

                if (MainMenu.Tools.Exists("Tui_BB"))
                {
                    (MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value = bb;
                }

                if (MainMenu.Tools.Exists("Tui_BC"))
                {
                    (MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value = bc;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Hooks fb_Click on the form and on containers, grids, trees and tab controls at any
        /// depth. The types are matched by their simple type Name, so a subclass with another name
        /// does not match, while any class with the same simple name does.
        /// </summary>
        private void SetToolBarMenu(FrmBase fb)
        {
            fb.Click += new EventHandler(fb_Click);

            foreach (Control control in fb.Controls)
            {
                if (control.GetType().Name.Equals(typeof(Panel).Name) ||
                    control.GetType().Name.Equals(typeof(GroupBox).Name) ||
                    control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinGrid.UltraGrid).Name) ||
                    control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTree.UltraTree).Name) ||
                    control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTabControl.UltraTabControl).Name) ||
                    control.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraGroupBox).Name) ||
                    control.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraExpandableGroupBox).Name)
                    )
                {
                    // 单击工具条复位
                    control.Click += new EventHandler(fb_Click);
                }

                SetToolBarMenu(control);
            }
        }

        /// <summary>
        /// Same test and recursion for nested controls; a control without children ends the
        /// recursion.
        /// </summary>
        private void SetToolBarMenu(Control pc)
        {
            if (pc.Controls.Count > 0)
            {
                foreach (Control control in pc.Controls)
                {
                    if (control.GetType().Name.Equals(typeof(Panel).Name) ||
                        control.GetType().Name.Equals(typeof(GroupBox).Name) ||
                        control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinGrid.UltraGrid).Name) ||
                        control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTree.UltraTree).Name) ||
                        control.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTabControl.UltraTabControl).Name) ||
                        control.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraGroupBox).Name) ||
                        control.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraExpandableGroupBox).Name)
                        )
                    {
                        // 单击工具条复位
                        control.Click += new EventHandler(fb_Click);
                    }

                    SetToolBarMenu(control);
                }
            }
        }

        /// <summary>
        /// Brings back the "tope" tab holding the active window's toolbar; when that tab is missing
        /// the exception is ignored.
        /// </summary>
        void fb_Click(object sender, EventArgs e)
        {
            try
            {
                MainMenu.Ribbon.SelectedTab = MainMenu.Ribbon.Tabs["tope"];
            }
            catch
            {

            }

        }

        /// <summary>
        /// Right area keys are "AppRight_" plus the window tool key, and that prefix is 9
        /// characters long. Example: "AppRight_1203" gives "1203", the root ButtonTool created by
        /// LoadButtonTool, whose tag OpenChildForm then uses.
        /// </summary>
        private void AppRightMenuClick(ToolClickEventArgs e)
        {
            string key = e.Tool.Key;
            key = key.Substring(9);

            ToolBase tool = MainMenu.Tools[key];

            OpenChildForm(tool);
        }

        /// <summary>
        /// Only the save button "Bui_BB" is handled: it stores the selection and then passes the
        /// shift code, then the team code to the active window's GroupSave_Click. Any failure
        /// there, such as no active tab or a non-FrmBase window, is ignored.
        /// </summary>
        private void UserInfoClick(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Bui_BB":
                    DoBuiBB_Click();
                    try
                    {
                        if (MainTab.ActiveTab.Form != null)
                        {
                            string bb_id = string.Empty;
                            string bc_id = string.Empty;
                            if ((MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value != null)
                            {
                                bb_id = (MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value.ToString();
                            }
                            if ((MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value != null)
                            {
                                bc_id = (MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value.ToString();
                            }
                            FrmBase fb = MainTab.ActiveTab.Form as FrmBase;
                            fb.GroupSave_Click(e.Tool, bc_id, bb_id);
                        }
                    }
                    catch
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes each selected combo value to UserInfo and to the per-user list in the client
        /// options: the current user's entry is replaced, or an entry is appended when none exists.
        /// An entry is read, changed and written back into the list. An empty combo leaves its
        /// setting as it was. Any exception shows the failure message and returns before the
        /// success message.
        /// </summary>
        private void DoBuiBB_Click()
        {
             try
            {
                string u_setting="";

                if((MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value!=null )
                {
                    u_setting=(MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value.ToString();
                    UserInfo.SetUserGroup(u_setting);

                    bool modify=false;

                    for(int i=0;i<CoreClientOption.StaticCoreClientOption.UserGroup.Count;i++)
                    {
                        if(UserInfo.GetUserID()==CoreClientOption.StaticCoreClientOption.UserGroup[i].UserID)
                        {
                            OptionUserGroupInfo oui=CoreClientOption.StaticCoreClientOption.UserGroup[i];
                            oui.UserGroup=u_setting;
                            CoreClientOption.StaticCoreClientOption.UserGroup[i] = oui;
                            modify=true;
                            break;
                        }
                    }
                    if(!modify)
                    {
                        OptionUserGroupInfo oui2=new OptionUserGroupInfo();
                        oui2.UserID=UserInfo.GetUserID();
                        oui2.UserGroup=u_setting;
                        CoreClientOption.StaticCoreClientOption.UserGroup.Add(oui2);
                    }
                }

                if ((MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value != null)
                {
                    u_setting = (MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value.ToString();
                    UserInfo.SetUserOrder(u_setting);

                    bool modify = false;

                    for (int i = 0; i < CoreClientOption.StaticCoreClientOption.UserOrder.Count; i++)
                    {
                        if (UserInfo.GetUserID() == CoreClientOption.StaticCoreClientOption.UserOrder[i].UserID)
                        {
                            OptionUserOrderInfo oui = CoreClientOption.StaticCoreClientOption.UserOrder[i];
                            oui.UserOrder = u_setting;
                            CoreClientOption.StaticCoreClientOption.UserOrder[i] = oui;
                            modify = true;
                            break;
                        }
                    }
                    if (!modify)
                    {
                        OptionUserOrderInfo oui2 = new OptionUserOrderInfo();
                        oui2.UserID = UserInfo.GetUserID();
                        oui2.UserOrder = u_setting;
                        CoreClientOption.StaticCoreClientOption.UserOrder.Add(oui2);
                    }
                }

             
            }
             catch (Exception ex)
             {
                 MessageBox.Show("保存失败！\n" + ex.Message);
                return; 
             }
                    MessageBox.Show("保存成功！");
        }
            

        /// <summary>
        /// Forwards a ribbon toolbar click to the active window's ToolBar_Click with the tool and
        /// its key. For RecoreLevel above 2 the click is logged with the caption as WINDOWS, the
        /// window Key as PWID and the tool key as ASSEMBLYNAME; logging errors are ignored.
        /// </summary>
        private void ToolbarClick(ToolClickEventArgs e)
        {
            try
            {
                FrmBase fb = MainTab.ActiveTab.Form as FrmBase;

                fb.ToolBar_Click(e.Tool, e.Tool.Key);

                if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 2)
                {
                    try
                    {
                        string strSql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,PWID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";

                        CoreClientParam ccp_Log = new CoreClientParam();

                        ArrayList param = new ArrayList();

                        param.Add(System.DateTime.Now.ToString("yyMMddHHmmss"));
                        param.Add(e.Tool.CaptionResolved);
                        param.Add(fb.Key);
                        param.Add(CoreUserInfo.UserInfo.GetLoginID());
                        param.Add(e.Tool.Key);
                        param.Add(System.DateTime.Now);

                        ccp_Log.ServerName = "RalvoRix.Util.CoreDBUtil";
                        ccp_Log.MethodName = "comNonQueryList";

                        ccp_Log.ServerParams = new object[] { strSql,param };

                        base.ExecuteNonQuery(ccp_Log, CoreInvokeType.Internal);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure of the window's own handler is shown; with no such window active
                // the click does nothing.
                if (MainTab.ActiveTab != null && MainTab.ActiveTab.Form is FrmBase)
                    MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keys match the buttons added in InitRibbonAppMenu; any other AppMenu key does nothing.
        /// </summary>
        private void AppMenuClick(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "AppReLogin":
                    DoAppLeftReLogin();
                    break;
                case "AppLeftNavigate":
                    DoAppLeftNavigate();
                    break;
                case "AppLeftStyle":
                    DoAppLeftStyle();
                    break;
                case "AppLeftUrl":
                    DoAppLeftUrl();
                    break;
                case "AppLeftAbout":
                    DoAppLeftAbout();
                    break;
                case "AppLeftClose":
                    DoAppLeftClose();
                    break;
                case "AppFooterOption":
                    DoAppFooterOption();
                    break;
                case "AppFooterExit":
                    DoAppFooterExit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Activates the navigation window if one is open; otherwise creates it with its login and
        /// exit buttons hidden, since the user is already logged in. The empty tag gives it a
        /// CoreMenuTag like other menu windows.
        /// </summary>
        private void DoAppLeftNavigate()
        {
            foreach (Form mdiChild in this.MdiChildren)
            {
                if ((mdiChild as FrmBase)?.Key == CoreResConfig.FORM_NAVIGATION_KEY)
                {
                    // 子窗体设置置顶
                    mdiChild.Activate();
                    return;
                }
            }

            CoreMenuTag cmt = new CoreMenuTag();

            fn = new FrmNavigation(this);
            fn.btnLogin.Visible = false;
            fn.btnExit.Visible = false;
            fn.Tag = cmt;

            fn.Show();
 
        }

        private void DoAppLeftStyle()
        {
            FrmStyleLibBrowser fslb = new FrmStyleLibBrowser();

            fslb.ShowDialog();
        }

        private void DoAppLeftUrl()
        {
            System.Diagnostics.Process ie = new System.Diagnostics.Process();
            string url = "http://www.company.example";
            ie.StartInfo.FileName = "iexplore.exe";
            ie.StartInfo.Arguments = url;
            ie.Start();
        }

        private void DoAppLeftAbout()
        {
            FrmAbout fab = new FrmAbout();
            fab.ShowDialog();
        }

        /// <summary>
        /// Closes the form of the active MDI tab; with no tab open it does nothing.
        /// </summary>
        private void DoAppLeftClose()
        {
            if (MainTab.ActiveTab != null)
                MainTab.ActiveTab.Close();
        }

        /// <summary>
        /// Goes through FrmMain_FormClosing, which asks for confirmation and then ends the process.
        /// </summary>
        private void DoAppFooterExit()
        {
            Close();
        }

        /// <summary>
        /// Shows the options dialog modally, then applies its results: the navigation window is
        /// told to reload through RalvoRix_Event, the user info group follows IF_ShowUserInfo again
        /// with the combos reset from UserInfo, and when the dialog asks for it the list of recent
        /// windows is emptied. Turning the option off hides only the group; the "tope" tab is only
        /// ever made visible here.
        /// </summary>
        private void DoAppFooterOption()
        {
            if (CoreClientOption.StaticCoreClientOption == null)
            {
                MessageBox.Show("配置文件加载错误！");
                return;
            }
            FrmOption fo = new FrmOption(ob);
            fo.ShowDialog();

            // 注入重载事件
            foreach (Form mdiChild in this.MdiChildren)
            {
                if ((mdiChild as FrmBase)?.Key == CoreResConfig.FORM_NAVIGATION_KEY)
                {
                    (mdiChild as FrmBase).RalvoRix_Event(null);
                    break;
                }
            }


            // 刷新用户信息
            if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("ginfo"))
            {
                if (CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo)
                {
                    MainMenu.Ribbon.Tabs["tope"].Visible = true;
                }
                MainMenu.Ribbon.Tabs["tope"].Groups["ginfo"].Visible=CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo;

                if(MainMenu.Tools.Exists("Tui_BB") && MainMenu.Tools.Exists("Tui_BC"))
                {
                       (MainMenu.Tools["Tui_BB"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value =UserInfo.GetUserGroup();
                       (MainMenu.Tools["Tui_BC"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool).Value =UserInfo.GetUserOrder();
                }
            }

            if (fo.isclear)
            {
                MainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Clear();
            }

        }

        /// <summary>
        /// On success the new connection, user settings, menu and recent windows are loaded again;
        /// LoadMenuInfo also closes the open child windows. Unlike LoginByUser, UrlList is not read
        /// again here. The status bar is updated in every case, so a cancelled dialog shows the
        /// current user again.
        /// </summary>
        private void DoAppLeftReLogin()
        {
            DlgLogin dl = new DlgLogin("");
            dl.ShowDialog();

            if (dl.result == DialogResult.Yes)
            {
                ob = dl.ob;
                InitUserInfo();
                LoadMenuInfo();
                LoadAppRightMenu();

            }

            ultraStatusBar1.Panels[2].Text = "当前用户  " + UserInfo.GetUserName();
        }

        /// <summary>
        /// Turns On_Off_Thread off for all children and back on for the activated one, so only the
        /// visible window keeps it on. Web windows are skipped. For a FrmBase window the ribbon is
        /// then fitted to it: the query panel group, the user info group and the operation toolbar.
        /// </summary>
        private void MainTab_TabActivated(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)
        {

            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild.GetType().IsSubclassOf(typeof(FrmBase)))
                {
                    SetFormThreadNew(mdiChild, false);
                }
                else if (mdiChild.GetType().IsSubclassOf(typeof(FrmBaseWeb)))
                {
                    continue;
                }
                else
                {
                    SetFormThread(mdiChild, false);
                }
            }

            if (e.Tab.Form.GetType().IsSubclassOf(typeof(FrmBase)))
            {
                FrmBase fb = e.Tab.Form as FrmBase;
                SetFormThreadNew(fb, true);

                if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("gpanel") && MainMenu.Ribbon.Tabs["tope"].Groups["gpanel"].Tools.Count > 0)
                {
                    // 查询面板
                    if (e.Tab.Form.GetType().FullName.Equals(typeof(RalvoRix.CA06.FrmBaseDev).FullName))
                    {
                        // The query panel group hosts the FrmBaseDev's PanelTop control itself
                        // through the container tool, and is shown only if that panel has
                        // controls; every other window hides the group.
                        if ((fb as RalvoRix.CA06.FrmBaseDev).PanelTop.Controls.Count > 0)
                        {
                            MainMenu.Ribbon.Tabs["tope"].Groups["gpanel"].Visible = true;
                            (MainMenu.Ribbon.Tabs["tope"].Groups["gpanel"].Tools[0] as ControlContainerTool).Control = (fb as RalvoRix.CA06.FrmBaseDev).PanelTop;
                        }
                        else
                            MainMenu.Ribbon.Tabs["tope"].Groups["gpanel"].Visible = false;
                    }
                    else
                    {
                        MainMenu.Ribbon.Tabs["tope"].Groups["gpanel"].Visible = false;
                    }
                }

                if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("ginfo") && MainMenu.Ribbon.Tabs["tope"].Groups["ginfo"].Tools.Count > 0)
                {
                    // Show and Hide set the user info group; any other ShowGroup value leaves it
                    // as the previous window left it.
                    switch (fb.ShowGroup)
                    {
                        case EnumShowGroup.Show:
                            MainMenu.Ribbon.Tabs["tope"].Groups["ginfo"].Visible = true;
                            break;
                        case EnumShowGroup.Hide:
                            MainMenu.Ribbon.Tabs["tope"].Groups["ginfo"].Visible = false;
                            break;
                    }
                }

                // 工具条
                LoadMainToolbar(fb.Toolbar);
            }
            else
            {
                if (e.Tab.Form.GetType().IsSubclassOf(typeof(FrmBaseWeb)))
                {
                    return;
                }
                SetFormThread(e.Tab.Form, true);
            }
        }

        /// <summary>
        /// For forms of the second framework's base type; for any other form the cast gives null
        /// and the exception is ignored, so the form is left unchanged.
        /// </summary>
        private void SetFormThread(Form fm, bool ison)
        {
            try
            {
                Core.Mes.ClientFrameWork.FrmBase thread = fm as Core.Mes.ClientFrameWork.FrmBase;

                thread.On_Off_Thread = ison;

            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as SetFormThread for this framework's FrmBase; non-matching forms are skipped
        /// through the ignored exception.
        /// </summary>
        private void SetFormThreadNew(Form fm, bool ison)
        {
            try
            {
                CA06.FrmBase thread = fm as CA06.FrmBase;

                thread.On_Off_Thread = ison;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the operation group from a window's button list. Existing tools are removed
        /// from the group and from MainMenu.Tools so their keys can be reused; with a null list the
        /// group is just emptied. Each button gets Category "Toolbar", so its click goes through
        /// ToolbarClick to the active window.
        /// </summary>
        private void LoadMainToolbar(System.Collections.Generic.List<structButton> toolbars)
        {
            if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("gope"))
            {
                MainMenu.Ribbon.Tabs["tope"].Visible = true;
                int c = MainMenu.Ribbon.Tabs["tope"].Groups["gope"].Tools.Count;

                // Removes from the end, reading each key before removing the instance and then the
                // root tool of the same key.
                while (c > 0)
                {
                    string km = MainMenu.Ribbon.Tabs["tope"].Groups["gope"].Tools[c - 1].Key;

                    MainMenu.Ribbon.Tabs["tope"].Groups["gope"].Tools.RemoveAt(c - 1);

                    MainMenu.Tools.Remove(MainMenu.Tools[km]);

                    c--;
                }
            }
            if (toolbars == null)
                return;

            
            // 工具栏
            RibbonTab rt = null;
            RibbonGroup rgOption = null;
            RibbonGroup gpanel = null;
   
            // When "tope" is missing it is created with empty "gope" and "gpanel" groups, so the
            // lines below can use them.
            if(MainMenu.Ribbon.Tabs.Exists("tope"))
            {
                rt = MainMenu.Ribbon.Tabs["tope"];
                rgOption = rt.Groups["gope"];
                gpanel = rt.Groups["gpanel"];
            }
            else
            {
                rt = new RibbonTab("tope", "操作");
                rgOption = new RibbonGroup("gope","操作");
                gpanel = new RibbonGroup("gpanel", "信息");

                rt.Groups.Add(rgOption);
                rt.Groups.Add(gpanel);

                MainMenu.Ribbon.Tabs.Add(rt);
            }

            rgOption.PreferredToolSize = RibbonToolSize.Large;

            // An empty list hides the group, so a window without buttons does not show an empty
            // group.
            if (toolbars.Count == 0)
                MainMenu.Ribbon.Tabs["tope"].Groups["gope"].Visible = false;
            else
                MainMenu.Ribbon.Tabs["tope"].Groups["gope"].Visible = true;

            for (int i = 0; i < toolbars.Count; i++)
            {
                structButton sb = toolbars[i];

                ButtonTool brt = new ButtonTool(sb.Key);

                brt.SharedProps.Enabled=sb.Enable;
                brt.SharedProps.Caption = sb.Caption;
                
                brt.SharedProps.DisplayStyle =ToolDisplayStyle.ImageOnlyOnToolbars;
                brt.SharedProps.Category = "Toolbar";



               if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(sb.ImageKey))
                {
                    // 赋值小工具条ICON
                    brt.SharedProps.AppearancesLarge.Appearance.Image = CoreImageList.IL_MAINTOOL_IMAGE_LARGE[sb.ImageKey];
                }

                MainMenu.Tools.AddRange(new ToolBase[] { brt });

                // The group receives the registered root tool by key, which places an instance of
                // it there.
                rgOption.Tools.AddRange(new ToolBase[] { MainMenu.Tools[sb.Key] });
            }

            MainMenu.Ribbon.SelectedTab = rt;
        }

        /// <summary>
        /// 清除查询条件
        /// </summary>
        private void ClearQueryPanel()
        {
            // Removes the tools of a "QueryPanel" group from the group and from MainMenu.Tools,
            // from the last tool back, so their keys can be reused by LoadQueryPanel.
            if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("QueryPanel"))
            {
                int c = MainMenu.Ribbon.Tabs["tope"].Groups["QueryPanel"].Tools.Count;

                while (c > 0)
                {
                    string km = MainMenu.Ribbon.Tabs["tope"].Groups["QueryPanel"].Tools[c - 1].Key;

                    MainMenu.Ribbon.Tabs["tope"].Groups["QueryPanel"].Tools.RemoveAt(c - 1);

                    MainMenu.Tools.Remove(MainMenu.Tools[km]);

                    c--;
                }
            }
        }

        /// <summary>
        /// 加载查询面板
        /// </summary>
        /// <param name="cdc"></param>
        private void LoadQueryPanel(CoreDesignConfig cdc)
        {
            // Builds a "QueryPanel" group in "tope" from the design's query controls, creating the
            // group on first use. Each tool keeps its design item in SharedProps.Tag, which the
            // check box handler and the data callback below depend on. The design's
            // GetQueryPanelData event is wired to read the values back.
            if (cdc == null)
            {
                return;
            }
            RibbonTab rtops = MainMenu.Ribbon.Tabs["tope"];
            RibbonGroup op = null;
            if (rtops.Groups.Exists("QueryPanel"))
            {
                op = rtops.Groups["QueryPanel"];
            }
            else
            {
                op = new RibbonGroup("QueryPanel","查询");
                rtops.Groups.Add(op);
            }

            op.LayoutDirection = RibbonGroupToolLayoutDirection.LeftToRight;

            // 获取配置信息
            List<DesignControlBase> list = cdc.MyTopQueryDesign.QueryDesign;

            foreach (DesignControlBase ccb in list)
            {
                ToolBase tb = null;

                // Unknown control types become labels, so every design item still gets a tool.
                // State buttons start checked and show text only.
                switch (ccb.ControlType)
                {
                    case ControlTypeBase.LabelTool:
                        tb = new LabelTool(ccb.ControlName);
                        break;
                    case ControlTypeBase.ComboBoxTool:
                        tb = new ComboBoxTool(ccb.ControlName);
                        break;
                    case ControlTypeBase.StateButtonTool:
                        tb = new StateButtonTool(ccb.ControlName);
                        (tb as StateButtonTool).Checked = true;
                        (tb as StateButtonTool).ToolbarDisplayStyle = StateButtonToolbarDisplayStyle.TextOnly;
                        break;
                    case ControlTypeBase.TextBoxTool:
                        tb = new TextBoxTool(ccb.ControlName);
                        break;
                    default:
                        tb = new LabelTool(ccb.ControlName);
                        break;
                }

                // 设置按钮位置
                tb.SharedProps.Caption = ccb.ControlCaption;
                tb.SharedProps.Width = ccb.ControlWidth;
                tb.SharedProps.Enabled = ccb.ControlEnable;
                tb.SharedProps.Visible = ccb.ControlVisible;
                tb.SharedProps.Tag = ccb;

                MainMenu.Tools.AddRange(new ToolBase[] { tb });

                op.Tools.AddRange(new ToolBase[] { MainMenu.Tools[tb.Key] });
            }

            // When the design raises GetQueryPanelData, the handler copies the current tool values
            // into the design items; the item list is also kept in the group's Tag.
            cdc.GetQueryPanelData += new CoreDesignConfig.GetQueryPanelDataHandler(CoreDesignConfig_GetQueryPanelData);
            op.Tag = list;

            SetQueryPanelCheckBoxEvent(op);
        }
        /// <summary>
        /// 设置状态按钮的状态事件委托
        /// </summary>
        /// <param name="rg"></param>
        private void SetQueryPanelCheckBoxEvent(RibbonGroup rg)
        {
            // Only state buttons get the handler; the exact type is compared, so a subclass would
            // not be wired.
            foreach (ToolBase tb in rg.Tools)
            {
                if (tb.GetType() == typeof(StateButtonTool))
                {
                    (tb as StateButtonTool).ToolClick += new ToolClickEventHandler(CheckBox_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// Every tool in the query panel whose ControlParent equals the clicked state button's key
        /// follows its checked state: checked enables it, unchecked disables it. Each tool in the
        /// group must carry a DesignControlBase tag, as LoadQueryPanel sets.
        /// </summary>
        void CheckBox_CheckedChanged(object sender, ToolClickEventArgs e)
        {
            StateButtonTool sbt = e.Tool as StateButtonTool;

            foreach (ToolBase tb in MainMenu.Ribbon.Tabs["tope"].Groups["QueryPanel"].Tools)
            {
                DesignControlBase dcb = tb.SharedProps.Tag as DesignControlBase;

                if (dcb.ControlParent == sbt.Key)
                {
                    tb.SharedProps.Enabled = sbt.Checked;
                }
            }
        }

        /// <summary>
        /// 查询面板控件数据获得
        /// </summary>
        /// <param name="sender"></param>
        void CoreDesignConfig_GetQueryPanelData(object sender)
        {
            // The sender is the list of design items. Items whose tool is not in the group are
            // skipped. Text and value are filled per type: labels give their caption, combos the
            // selected text and item, state buttons "True" or "False", text boxes their text.
            if (MainMenu.Ribbon.Tabs.Exists("tope") && MainMenu.Ribbon.Tabs["tope"].Groups.Exists("QueryPanel"))
            {
                RibbonGroup rg = MainMenu.Ribbon.Tabs["tope"].Groups["QueryPanel"];

                List<DesignControlBase> list = sender as List<DesignControlBase>;
                foreach (DesignControlBase ccb in list)
                {
                    if (!rg.Tools.Exists(ccb.ControlName))
                    {
                        continue;
                    }

                    ToolBase tb = rg.Tools[ccb.ControlName];
                    switch (ccb.ControlType)
                    {
                        case ControlTypeBase.LabelTool:
                            ccb.ControlText = tb.SharedProps.Caption;
                            ccb.ControlValue = tb.SharedProps.Caption;
                            break;
                        case ControlTypeBase.ComboBoxTool:
                            ccb.ControlText = (tb as ComboBoxTool).SelectedText;
                            ccb.ControlValue = (tb as ComboBoxTool).SelectedItem.ToString();
                            break;
                        case ControlTypeBase.StateButtonTool:
                            ccb.ControlText = (tb as StateButtonTool).Checked.ToString();
                            ccb.ControlValue = (tb as StateButtonTool).Checked.ToString();
                            break;
                        case ControlTypeBase.TextBoxTool:
                            ccb.ControlText = (tb as TextBoxTool).Text;
                            ccb.ControlValue = (tb as TextBoxTool).Text;
                            break;
                        default:
                            ccb.ControlText = tb.SharedProps.Caption;
                            ccb.ControlValue = tb.SharedProps.Caption;
                            break;
                    }

                }
            }
        }
        #endregion

        #region 退出处理
        public void LoginByAdmin()
        {
        }

        /// <summary>
        /// Login through the dialog, which returns the connection in ob. The URL list is read again
        /// so OpenChildForm can find per-connection addresses, then the user settings, menu and
        /// recent windows are loaded. A cancelled dialog returns false with no user set, which
        /// FrmMain_Load turns into an exit.
        /// </summary>
        public bool LoginByUser()
        {

            DlgLogin dl = new DlgLogin(""); 
            dl.ShowDialog();

            if (dl.result == DialogResult.Yes)
            {
                ob = dl.ob;
                CoreClientOption.StaticCoreClientOption.UrlList = new OpeCommunicationConfig().Read();
                InitUserInfo();
                LoadMenuInfo();
                LoadAppRightMenu();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// "No" cancels the close. "Yes" sets the end time on the login record whose ID is the
        /// login ID (for RecoreLevel above 0, errors ignored), saves the recent window list and
        /// then ends the process at once.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否确认退出系统！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // 记录退出时间
                if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 0)
                {
                    try
                    {
                        string strSql = "UPDATE CORE_APP_LOGINRECORD SET EDATETIME=? WHERE ID=?";

                        CoreClientParam ccp_Log = new CoreClientParam();

                        ArrayList param = new ArrayList();

                        param.Add(System.DateTime.Now);
                        param.Add(CoreUserInfo.UserInfo.GetLoginID());

                        ccp_Log.ServerName = "RalvoRix.Util.CoreDBUtil";
                        ccp_Log.MethodName = "comNonQueryList";
                        ccp_Log.ServerParams = new object[] { strSql, param };

                        base.ExecuteNonQuery(ccp_Log, CoreInvokeType.Internal);
                    }
                    catch
                    {
                    }
                }

                SaveAppRightMenu();

                System.Environment.Exit(System.Environment.ExitCode);
            }
        }
        #endregion

        #region 右侧快捷菜单操作
        /// <summary>
        /// 加载保存的打开窗口菜单
        /// </summary>
        public void LoadAppRightMenu()
        {
            // Restores the saved recent windows. Items whose key is not a tool of the current menu
            // are skipped, so windows the user no longer has are dropped. Each entry is inserted
            // at the front, so the last item of the list ends up on top.
            carm = new CoreAppRightMenu();

            carm.LoadFromXml();

            List<CoreAppRightMenuItem> list = carm.CoreAppRightMenuList;

            foreach (CoreAppRightMenuItem cami in list)
            {
                if (MainMenu.Tools.Exists(cami.RightMenuItem))
                {
                    CoreMenuTag cmt = MainMenu.Tools[cami.RightMenuItem].Tag as CoreMenuTag;
                    AddFixedRibbonAppMenu("AppRight_" + cmt.Id, cmt.WinCaption, "AppRightMenu", cmt.MenuImageKey, RibbonAppLocation.ToolAreaRight, false, true);
                }
            }
        }

        /// <summary>
        /// 保存打开窗口菜单
        /// </summary>
        private void SaveAppRightMenu()
        {
            // Nothing is saved when no list was loaded, for example when login failed; save errors
            // are ignored so they cannot block closing.
            try
            {
                if (carm != null)
                {
                    carm.LoadFromMenu(MainMenu);
                    carm.SaveToXml();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 登录并加载菜单

        /// <summary>
        /// Logs in with given credentials: gets the host name and first address, queries the role's
        /// menu, then runs the login call, through the database when FrmBase.isfromdb is set. A
        /// nonzero ReturnCode becomes an exception whose text is shown in the server error message.
        /// On success the user object, the login record, the purview list, the user settings, the
        /// menu and the recent windows are set in that order.
        /// </summary>
        private void LoginHandler(string userid, string pwd)
        {

            string hostName="";
            string strAddr="";


            // 从后台获得IP地址
            try
            {
                // Lookup failures leave host and address empty; they are only sent with the login
                // and stored in the login record.
                hostName = Dns.GetHostName();

                IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
                strAddr = ipEntry.AddressList[0].ToString();
            }
            catch
            {
            }

            // 查询处当前角色的菜单树
            ArrayList menuList = QeruyRoleList(hostName, strAddr);

            try
            {

                CoreClientParam ccp = new CoreClientParam();

                if (FrmBase.isfromdb)
                {
                    string strSql = "select USERID,USERNAME,PASSWD,DEPTID,ROLEID from core_app_user where USERID=? and PASSWD=?";

                    ccp.ServerName = "RalvoRix.SD01.CoreSystemLogin";
                    ccp.MethodName = "loginbyDB";
                    ccp.IfShowErrMsg = false;
                    ccp.ServerParams = new object[] { strSql, userid, pwd, hostName, strAddr ,csysid};
                }
                else
                {
                    ccp.ServerName = "RalvoRix.SD01.CoreSystemLogin";
                    ccp.MethodName = "login";
                    ccp.IfShowErrMsg = false;
                    ccp.ServerParams = new object[] { userid, pwd, hostName, strAddr };
                }

                // 执行登录验证
                ccp = base.ExecuteNonQuery(ccp, CoreInvokeType.Internal);

                // 判断登录验证是否成功
                if (ccp.ReturnCode != 0)
                {
                    // The server's own message is thrown, so the catch below shows it after the
                    // connection failure text.
                    throw new Exception(ccp.ReturnInfo);
                }

                // 验证成功
                if (ccp.ReturnObject != null)
                {
                    // 取得用户信息
                    try
                    {
                        
                        RalvoRix.SA06.CoreUserInfo.UserInfo = ccp.ReturnObject as RalvoRix.SA06.CoreUserInfo;

                        try
                        {
                        // 保存登录记录
                        if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 0)
                        {
                            // The login ID is the login time as yyMMddHHmmss; FrmMain_FormClosing
                            // and OpenChildForm use it to link later records to this login.
                            string strLoginId = System.DateTime.Now.ToString("yyMMddHHmmss");

                            RalvoRix.SA06.CoreUserInfo.UserInfo.SetLoginID(strLoginId);

                            string strSql = "INSERT INTO CORE_APP_LOGINRECORD(ID,USERID,IP,LDATETIME)VALUES(?,?,?,?)";


                            CoreClientParam ccp_Log = new CoreClientParam();

                            ArrayList param = new ArrayList();

                            param.Add(strLoginId);
                            param.Add(RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID());
                            param.Add(strAddr);
                            param.Add(System.DateTime.Now);

                            ccp_Log.ServerName = "RalvoRix.Util.CoreDBUtil";
                            ccp_Log.MethodName = "comNonQueryList";
                            ccp_Log.ServerParams = new object[] { strSql, param};

                            base.ExecuteNonQuery(ccp_Log, CoreInvokeType.Internal);
                        }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                }
                    
                // An empty result keeps whatever purview list the user object came with.
                if (menuList.Count > 0)
                {
                    RalvoRix.SA06.CoreUserInfo.UserInfo.SetPurviewList(menuList);
                }

                // 初始化用户班组班次等信息
                InitUserInfo();

                // 加载菜单
                LoadMenuInfo();

                // 加载右侧窗体菜单
                LoadAppRightMenu();
            }
            catch (Exception ex)
            {
                // An exception with this message text returns without showing a dialog.
                if (ex.Message == "线程正被中止。") return ;
                MessageBox.Show("连接服务器失败！\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    
        // 查询当前角色的菜单树
        private ArrayList QeruyRoleList(string strHost, string strAddress)
        {
            // Reads the connection list, keeps it as UrlList and points a new ob at the "default"
            // entry, which must exist or the indexer throws. It then queries the role's functions,
            // ordered by the relation table ID, and returns the rows, or null after showing the
            // error. Every connection marked IsCoreMes2 then has its server list fetched.
            CoreClientParam ccp = new CoreClientParam();

            OpeCommunicationConfig occ = new OpeCommunicationConfig();
            Dictionary<string, CommunicationConfig> dcc = occ.Read();
            CoreClientOption.StaticCoreClientOption.UrlList = dcc;
            CommunicationConfig cc = dcc["default"];

            ob = new OpeBase();

            ob.MainUrl = cc.Url;

            // 构造菜单SQL语句
            string strSql = string.Format("SELECT A.ID,A.KEY,A.CAPTION,A.IMAGE,A.ASSEMBLYNAME,A.LVL,B.PARENTID AS PARENT_ID,A.SHOWRIBBON,A.CUSTOMINFO,A.TYPE,A.CONNAME"
                                                                + " FROM CORE_APP_FUNCTION A,CORE_APP_ROLERELATE B"
                                                                + " WHERE A.ID(+)=B.FUNID AND B.ROLEID(+)='{0}' AND A.CYCID='{1}'"
                                                                + " ORDER BY B.ID",
                                                                EscapeSqlLiteral(roleid), EscapeSqlLiteral(csysid));

            ccp.ServerName = "CoreBpm.Authentication";
            ccp.MethodName = "CommonQuery";

            // 参数为sql语句
            ccp.ServerParams = new object[] { strSql };

            // 执行查询
            ccp = base.ExecuteQuery(ccp, CoreInvokeType.Internal);

            if (ccp.ReturnCode != 0)
            {
                MessageBox.Show(ccp.ReturnInfo);
                return null;
            }

            ArrayList ddt = (ArrayList)ccp.ReturnObject;

            foreach (KeyValuePair<string, CommunicationConfig> kvp in dcc)
            {
                CommunicationConfig cpc = kvp.Value;

                // 是否需要从后台取CoreMes服务器
                if (cpc.IsCoreMes2)
                {
                    SetCoreMesUrl(cpc);
                }
            }

            return ddt;
        }

        // 转义SQL字符串常量中的单引号
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal. Example:
            // O'Neil becomes O''Neil. Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// CoreMes登录处理
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="strUserID"></param>
        /// <param name="strPasswd"></param>
        /// <param name="strHostName"></param>
        /// <param name="strAddr"></param>
        private void LoginHandlerCoreMes2(CommunicationConfig cc,string strUserID, string strPasswd, string strHostName, string strAddr)
        {
            // Points the second framework's remoting helper at the connection's server URL under
            // "ServerCommon", then fetches the server list from it and stores it in the helper;
            // any error shows one fixed message.
            try
            {
                string errMsg = "";

                string remotingUrl = cc.CM2_RemoteServerUrl;

                Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.InitServerUrlList("ServerCommon", remotingUrl);

                //赋值
                Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ServerUrlList =

                (System.Data.DataSet)Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ExecuteMethod("ServerCommon", "Core.Mes.ServerCommon.UserInfoManager", "GetServerList", null, ref errMsg);
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("设置CoreMes2.0平台连接错误！");
            } 
        }

        /// <summary>
        /// 从后台设置CoreMesComm地址
        /// </summary>
        /// <param name="cc"></param>
        private void SetCoreMesUrl(CommunicationConfig cc)
        {
            // Called from QeruyRoleList for each connection marked IsCoreMes2: registers the
            // connection's remote URL as "ServerCommon" and stores the server list it returns, so
            // the second framework's windows can reach their servers.
            try
            {
                string errMsg = "";

                string remotingUrl = cc.CM2_RemoteServerUrl;

                Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.InitServerUrlList("ServerCommon", remotingUrl);

                Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ServerUrlList =

                (System.Data.DataSet)Core.Mes.ClientFrameWork.ClientCommon._RemotingHelp.ExecuteMethod("ServerCommon", "Core.Mes.ServerCommon.UserInfoManager", "GetServerList", null, ref errMsg);

            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show("设置CoreMes2.0平台连接错误！");
            }
        }

        /// <summary>
        /// Builds Purview XML from the designer's dataTable1 with the same nesting as the private
        /// overload, but keeps only rows whose CHECKED is "1", writes FKEY as Key, links children
        /// by FCODE and writes no Id attributes.
        /// </summary>
        public string SaveXmlTreeToString()
        {
            // 查找一级
            DataRow[] drs_1 = this.dataTable1.Select(string.Format("CHECKED='{0}' and LVL='{1}'", "1", "1"));

            string strXML = "<Purview>";

            foreach (DataRow dr_1 in drs_1)
            {
                strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\">",
                    dr_1["FKEY"].ToString(),
                    dr_1["CAPTION"].ToString(),
                    dr_1["IMAGE"].ToString()
                    );

                // 查找二级
                DataRow[] drs_2 = this.dataTable1.Select(string.Format("CHECKED='{0}' and LVL='{1}' and PARENT_ID='{2}'", "1", "2", dr_1["FCODE"].ToString()));

                if (drs_2.Length > 0)
                {
                    SaveXmlTreeToStringTwo(drs_2, ref strXML);
                }

                strXML += "</Popup>";
            }
            strXML += "</Purview>";



            return strXML;
        }

        /// <summary>
        /// Second level for the dataTable1 version: children are all checked rows under this row's
        /// FCODE, whatever their level, and SaveXmlTreeToStringThree decides what each one becomes.
        /// </summary>
        private void SaveXmlTreeToStringTwo(DataRow[] drs, ref string strXML)
        {
            foreach (DataRow dr in drs)
            {
                strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\">",
                  dr["FKEY"].ToString(),
                  dr["CAPTION"].ToString(),
                  dr["IMAGE"].ToString()
                    );

                DataRow[] drs_third = this.dataTable1.Select(string.Format("CHECKED='{0}'  and PARENT_ID='{1}'", "1", dr["FCODE"].ToString()));

                if (drs_third.Length > 0)
                {
                    SaveXmlTreeToStringThree(drs_third, ref strXML);
                }

                strXML += "</Popup>";

            }
        }
        /// <summary>
        /// LVL "3" becomes a nested Popup recursing into its LVL "4" children; LVL "4" becomes a
        /// Window holding a Button per row under it. Other levels are dropped.
        /// </summary>
        private void SaveXmlTreeToStringThree(DataRow[] drs, ref string strXML)
        {
            foreach (DataRow dr in drs)
            {
                // 数据类型 Popup  Window
                switch (dr["LVL"].ToString())
                {
                    case "3":
                        strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\">",
                    dr["FKEY"].ToString(),
                    dr["CAPTION"].ToString(),
                    dr["IMAGE"].ToString()
                      );

                        DataRow[] drs_third = this.dataTable1.Select(string.Format("CHECKED='{0}' and LVL='{1}' and PARENT_ID='{2}'", "1", "4", dr["FCODE"].ToString()));

                        if (drs_third.Length > 0)
                        {
                            SaveXmlTreeToStringThree(drs_third, ref strXML);
                        }

                        strXML += "</Popup>";
                        break;
                    case "4":
                        strXML += string.Format("<Window AssemblyName=\"{0}\" Key=\"{1}\" Caption=\"{2}\" Image=\"{3}\" CustomInfo=\"{4}\" ShowRibbon=\"{5}\">",
                             dr["ASSEMBLYNAME"].ToString(),
                             dr["FKEY"].ToString(),
                             dr["CAPTION"].ToString(),
                             dr["IMAGE"].ToString(),
                             dr["CUSTOMINFO"].ToString(),
                             dr["SHOWRIBBON"].ToString()
                           );

                        DataRow[] drs_WindowButton = this.dataTable1.Select(string.Format(" PARENT_ID='{0}'", dr["FCODE"].ToString()));

                        if (drs_WindowButton.Length > 0)
                        {
                            foreach (DataRow dr_wb in drs_WindowButton)
                            {
                                strXML += string.Format("<Button Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\" />",
                                    dr_wb["FKEY"].ToString(),
                                    dr_wb["CAPTION"].ToString(),
                                    dr_wb["IMAGE"].ToString());

                            }
                        }


                        strXML += "</Window>";
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region 工具类
        /// <summary>
        /// 转换成DataTable
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private DataTable ConvertToDataTable(IList list)
        {
            // Turns a list of hashtables into a table. Column names and types come from the first
            // row: a null value makes a string column, a nested hashtable uses the type of its
            // "value" entry. A null list returns an empty table without columns.
            DataTable dt = new DataTable();
            if (list == null)
                return dt;
            if (list.Count > 0)
            {
                Hashtable oRow = (Hashtable)list[0];
                foreach (DictionaryEntry de in oRow)
                {
                    string name = de.Key.ToString();
                    if (de.Value == null)
                    {
                        dt.Columns.Add(name, typeof(string));
                    }
                    else if (de.Value != null && typeof(Hashtable).Equals(de.Value.GetType()))
                    {
                        Hashtable ht = (Hashtable)de.Value;
                        dt.Columns.Add(name, ht["value"].GetType());
                    }
                    else
                    {
                        dt.Columns.Add(name, de.Value.GetType());
                    }
                }
                // Values are placed by position, so every hashtable must enumerate its keys in the
                // same order as the first one. LoadDataRow with true accepts each row at once;
                // with no primary key each call adds a new row.
                for (int i = 0; i < list.Count; i++)
                {
                    oRow = (Hashtable)list[i];
                    ArrayList al = new ArrayList();
                    foreach (DictionaryEntry de in oRow)
                    {
                        if (de.Value != null && typeof(Hashtable).Equals(de.Value.GetType()))
                        {
                            Hashtable ht = (Hashtable)de.Value;
                            al.Add(ht["value"]);
                        }
                        else
                        {
                            al.Add(de.Value);
                        }
                    }
                    dt.LoadDataRow(al.ToArray(), true);
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds the Purview XML read by LoadMenuInfo: every LVL "1" row becomes a top Popup and
        /// LVL "2" rows under its ID become nested Popups. The rest is written by the two helpers
        /// below. Rows are linked by ID and PARENT_ID, and every element carries Id, which becomes
        /// the tool key.
        /// </summary>
        private string SaveXmlTreeToString(DataTable dt)
        {
            // 查找一级
            DataRow[] drs_1 = dt.Select(string.Format("LVL='{0}'", "1"));

            string strXML = "<Purview>";

            foreach (DataRow dr_1 in drs_1)
            {
                strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\"  Id=\"{3}\">",
                    dr_1["KEY"].ToString(),
                    dr_1["CAPTION"].ToString(),
                    dr_1["IMAGE"].ToString(), dr_1["ID"].ToString()
                    );

                // 查找二级
                DataRow[] drs_2 = dt.Select(string.Format("LVL='{0}' and PARENT_ID='{1}'", "2", dr_1["ID"].ToString()));

                if (drs_2.Length > 0)
                {
                    SaveXmlFromTreeToStringTwo(dt, drs_2, ref strXML);
                }

                strXML += "</Popup>";
            }
            strXML += "</Purview>";



            return strXML;
        }

        /// <summary>
        /// All rows under a second-level ID go to the third-level helper whatever their LVL; the
        /// helper writes only levels 3 and 4.
        /// </summary>
        private void SaveXmlFromTreeToStringTwo(DataTable dt, DataRow[] drs, ref string strXML)
        {
            foreach (DataRow dr in drs)
            {
                strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\" Id=\"{3}\">",
                  dr["KEY"].ToString(),
                  dr["CAPTION"].ToString(),
                  dr["IMAGE"].ToString(),
                  dr["ID"].ToString()
                    );

                DataRow[] drs_third = dt.Select(string.Format("PARENT_ID='{0}'", dr["ID"].ToString()));

                if (drs_third.Length > 0)
                {
                    SaveXmlFromTreeToStringThree(dt, drs_third, ref strXML);
                }

                strXML += "</Popup>";

            }
        }
        /// <summary>
        /// LVL "3" becomes a Popup that recurses into its LVL "4" children, which allows popups
        /// within popups. LVL "4" becomes a Window element with the attributes CoreMenuTag reads,
        /// including ConName used for URL selection. Rows under a Window become Button elements,
        /// which LoadThirdMenu and LoadChildMenu do not turn into tools.
        /// </summary>
        private void SaveXmlFromTreeToStringThree(DataTable dt, DataRow[] drs, ref string strXML)
        {
            foreach (DataRow dr in drs)
            {
                // 数据类型 Popup  Window
                switch (dr["LVL"].ToString())
                {

                    case "3":
                        strXML += string.Format("<Popup Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\" Id=\"{3}\">",
                    dr["KEY"].ToString(),
                    dr["CAPTION"].ToString(),
                    dr["IMAGE"].ToString(),
                    dr["ID"].ToString()
                      );

                        DataRow[] drs_third = dt.Select(string.Format("LVL='{0}' and PARENT_ID='{1}'", "4", dr["ID"].ToString()));

                        if (drs_third.Length > 0)
                        {
                            SaveXmlFromTreeToStringThree(dt, drs_third, ref strXML);
                        }

                        strXML += "</Popup>";
                        break;
                    case "4":
                        strXML += string.Format("<Window AssemblyName=\"{0}\" Key=\"{1}\" Caption=\"{2}\" Image=\"{3}\" CustomInfo=\"{4}\" ShowRibbon=\"{5}\" Id=\"{6}\" ConName=\"{7}\">",
                             dr["ASSEMBLYNAME"].ToString(),
                             dr["KEY"].ToString(),
                             dr["CAPTION"].ToString(),
                             dr["IMAGE"].ToString(),
                             dr["CUSTOMINFO"].ToString(),
                             dr["SHOWRIBBON"].ToString(),
                             dr["ID"].ToString(),
                             dr["CONNAME"].ToString()
                           );

                        DataRow[] drs_WindowButton = dt.Select(string.Format(" PARENT_ID='{0}'", dr["ID"].ToString()));

                        if (drs_WindowButton.Length > 0)
                        {
                            foreach (DataRow dr_wb in drs_WindowButton)
                            {
                                strXML += string.Format("<Button Key=\"{0}\" Caption=\"{1}\" Image=\"{2}\" Id=\"{3}\"/>",
                                    dr_wb["KEY"].ToString(),
                                    dr_wb["CAPTION"].ToString(),
                                    dr_wb["IMAGE"].ToString(),
                                    dr["ID"].ToString());

                            }
                        }

                        strXML += "</Window>";

                        break;
                    default:
                        break;
                }

            }
        }
        #endregion

        #region 调整时间
        /// <summary>
        /// When Systemdate is set, sets the local clock to the server time plus the time the query
        /// took. Example: query started at 10:00:00, answer back at 10:00:02 with server time
        /// 09:59:50; od becomes 09:59:52. An empty result returns without a change, and any error,
        /// including being refused the clock change, is ignored.
        /// </summary>
        private void AjustTime()
        {
            if (CoreClientOption.StaticCoreClientOption.Systemdate)
            {
                string strNewDate = "";
                System.DateTime now = System.DateTime.Now;
                try
                {
                    DataTable dt = new DataTable();
                    CoreClientParam ccp_Check = new CoreClientParam();


                    ccp_Check.ServerName = "RalvoRix.Util.CoreDBUtil";
                    ccp_Check.MethodName = "CheckServerTime";
                    ccp_Check.SourceDataTable = dt;

                    base.ExecuteQueryToDataTable(ccp_Check, CoreInvokeType.Internal);
                    if (dt.Rows.Count == 0) return;
                    DateTime od = System.Convert.ToDateTime(dt.Rows[0][0].ToString());
                    DateTime addtime = System.DateTime.Now;
                    od = od.Add(addtime - now);
                    // The date is set first and then the time of day from the same value.
                    Microsoft.VisualBasic.DateAndTime.Today = od.Date;
                    Microsoft.VisualBasic.DateAndTime.TimeOfDay = od;
                }
                catch
                {
                }
            }

        }
        #endregion

        #region 界面赋值

        /// <summary>
        /// Replaces built-in Infragistics toolbar, tabbed MDI and grid filter strings with Chinese
        /// text. The customizers are static, so the texts apply to every such control in the
        /// process; running in Load before login covers the ribbon and the child windows.
        /// </summary>
        private void InfragisticsCN()
        {
            Infragistics.Shared.ResourceCustomizer toolbarCustomizer = Infragistics.Win.UltraWinToolbars.Resources.Customizer;

            toolbarCustomizer.SetCustomizedString("QuickAccessToolbarAboveRibbonCustomize", "显示快速访问工具栏在上方");
            toolbarCustomizer.SetCustomizedString("QuickAccessToolbarBelowRibbonCustomize", "显示快速访问工具栏在下方");
            toolbarCustomizer.SetCustomizedString("MinimizeRibbon", "最小化菜单");
            toolbarCustomizer.SetCustomizedString("QatQuickCustomizeHeader", "自定义快速访问工具栏");
            toolbarCustomizer.SetCustomizedString("QatQuickCustomizeToolTip", "自定义快速访问工具栏");
            toolbarCustomizer.SetCustomizedString("QuickAccessToolbarBelowRibbon", "显示快速访问工具栏在下方");
            toolbarCustomizer.SetCustomizedString("QuickAccessToolbarAboveRibbon", "显示快速访问工具栏在上方");
            toolbarCustomizer.SetCustomizedString("LockToolbars", "锁定工具栏");
            toolbarCustomizer.SetCustomizedString("Customize", "自定义");
            toolbarCustomizer.SetCustomizedString("AddToQuickAccessToolbar", "添加到快捷工具栏");
            toolbarCustomizer.SetCustomizedString("RemoveFromQuickAccessToolbar", "移除");

            Infragistics.Shared.ResourceCustomizer tabCustomizer = Infragistics.Win.UltraWinTabbedMdi.Resources.Customizer;

            tabCustomizer.SetCustomizedString("TabManagerTabListButton", "打开窗体");
            tabCustomizer.SetCustomizedString("TabManagerCloseButton", "关闭");
            tabCustomizer.SetCustomizedString("AccessibleActionCloseUp", "关闭");
            tabCustomizer.SetCustomizedString("TabManagerScrollFirst", "第一个");
            tabCustomizer.SetCustomizedString("TabManagerScrollLast", "最后一个");
            tabCustomizer.SetCustomizedString("TabManagerScrollPrevious", "前一个");
            tabCustomizer.SetCustomizedString("TabManagerScrollNext", "后一个");
            tabCustomizer.SetCustomizedString("TabManagerScrollPreviousPage", "前一页");
            tabCustomizer.SetCustomizedString("TabManagerScrollNextPage", "后一页");
            tabCustomizer.SetCustomizedString("MenuItemCancel", "取消(&C)");
            tabCustomizer.SetCustomizedString("MenuItemClose", "关闭(&C)");
            tabCustomizer.SetCustomizedString("MenuItemMoveToNextGroup", "移动到下一个选项卡组(&X)");
            tabCustomizer.SetCustomizedString("MenuItemMoveToPreviousGroup", "移动到上一个选项卡组(&X)");
            tabCustomizer.SetCustomizedString("MenuItemNewHorizontalGroup", "新建水平选项卡组(&Z)");
            tabCustomizer.SetCustomizedString("MenuItemNewVerticalGroup", "新建垂直选项卡组(&V)");

            Infragistics.Shared.ResourceCustomizer gridCustomizer = Infragistics.Win.UltraWinGrid.Resources.Customizer;
            // 显示查询全部
            gridCustomizer.SetCustomizedString("RowFilterDropDownAllItem", "所有");
            gridCustomizer.SetCustomizedString("RowFilterDropDownBlanksItem", "空");
            gridCustomizer.SetCustomizedString("RowFilterDropDownCustomItem", "自定义");
            gridCustomizer.SetCustomizedString("RowFilterDropDownNonBlanksItem", "非空");
            // 弹出按钮
            gridCustomizer.SetCustomizedString("RowFilterDialogTitlePrefix", "输入过滤准则为");
            gridCustomizer.SetCustomizedString("FilterDialogAndRadioText", "并且");
            gridCustomizer.SetCustomizedString("FilterDialogOrRadioText", "或者");
            gridCustomizer.SetCustomizedString("FilterDialogAddConditionButtonText", "增加一个条件(&N)");
            gridCustomizer.SetCustomizedString("FilterDialogDeleteButtonText", "删除一个条件");
            gridCustomizer.SetCustomizedString("FilterDialogOkButtonText", "确定(&O)");
            gridCustomizer.SetCustomizedString("FilterDialogCancelButtonText", "取消(&C)");
            gridCustomizer.SetCustomizedString("FilterDialogOkButtonNoFiltersText", "不过滤");
            gridCustomizer.SetCustomizedString("RowFilterDialogOperatorHeaderCaption", "比较运算符");
            gridCustomizer.SetCustomizedString("RowFilterDialogOperandHeaderCaption", "准则");
            // 查询准则
            gridCustomizer.SetCustomizedString("RowFilterDropDownEquals", "等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownNotEquals", "不等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownLessThan", "小于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownLessThanOrEqualTo", "小于等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownGreaterThan", "大于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownGreaterThanOrEqualTo", "大于等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDownMatch", "自定义规则表达式");
            gridCustomizer.SetCustomizedString("RowFilterDropDownLike", "模糊查找");
            gridCustomizer.SetCustomizedString("RowFilterDialogBlanksItem", "空白");
            gridCustomizer.SetCustomizedString("RowFilterDialogDBNullItem", "无值");
            gridCustomizer.SetCustomizedString("RowFilterDialogEmptyTextItem", "空字符");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_Equals", "等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_NotEquals", "不等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_LessThan", "小于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_LessThanOrEqualTo", "小于等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_GreaterThan", "大于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_GreaterThanOrEqualTo", "大于等于");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_Match", "自定义规则表达式");
            gridCustomizer.SetCustomizedString("RowFilterDropDown_Operator_Like", "模糊查找");
            // 异常
            gridCustomizer.SetCustomizedString("RowFilterPatternCaption", "无效查找模式");
            gridCustomizer.SetCustomizedString("RowFilterPatternError", "错误的解析模式{0}. 请输入一个有效的表达式");
            gridCustomizer.SetCustomizedString("RowFilterPatternException", "无效查找模式{0}");
            gridCustomizer.SetCustomizedString("RowFilterRegexError", "无效的规则表达式{0}.请输入一个有效的表达式");
            gridCustomizer.SetCustomizedString("RowFilterRegexErrorCaption", "无效规则表达式");
            gridCustomizer.SetCustomizedString("RowFilterRegexException", "无效规则表达式{0}");
        }


        #endregion
    }
}
