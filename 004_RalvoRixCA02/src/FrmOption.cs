/*
 * Backs the options dialog, loading shared client settings and the current user's group and shift
 * into its editors, then writing them back when OK is pressed. The form's Load handler fills the
 * combo lists first, then sets the user values and then the option values, because a combo value
 * only matches an item that is already in its list. SaveOption copies every editor into
 * CoreClientOption.StaticCoreClientOption, records the user's group and shift in that object's
 * per-user lists, and then calls Save. Other handlers switch tabs from the side list bar, move
 * focus across the IP octets, clear stored history files and change the password on the server.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalvoRix.SA06;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 选项界面，包括菜单、界面设置、系统设置，用户设置
    /// </summary>
    public partial class FrmOption : RalvoRix.CA06.FrmBase
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="obb"></param>
        public FrmOption(RalvoRix.CA06.OpeBase obb)
        {
            // The caller's OpeBase is stored before InitializeComponent, so it is already set when
            // btnEditPasswd_Click reads its MainUrl.
            ob = obb;
            InitializeComponent();
            isLoadStlye = false;
        }

        private void FrmOption_Load(object sender, EventArgs e)
        {
            // Init must run first: LoadUserInfo and LoadConfigInfo set Value on combos that only
            // match once their items have been added.
            this.Init();
            this.LoadUserInfo();
            this.LoadConfigInfo();
            // Non-admin users only lose the ability to change this box; its loaded value is still
            // written back unchanged by SaveOption.
            if (base.UserInfo.GetRole() != "admin")
            {
                chkIsTreeFunMenu.Enabled = false;
            }
        }

        /// <summary>
        /// 加载参数定义
        /// </summary>
        private void Init()
        {
            // Binds the picture-layout combo before LoadConfigInfo tries to select a value in it.
            InitCommbox();
            //用户组
            if (Table_CA02_UserGroup.Static_T_CA02_UserGroup != null)
            {
                // Each group is added with its code as the data value and its name as display
                // text, so LoadUserInfo and SaveUserInfo work with codes. A null static table just
                // leaves the combo empty.
                foreach (OptionUserGroupInfo usergroup in Table_CA02_UserGroup.Static_T_CA02_UserGroup.UserGroup)
                {
                    uceUserGroup.Items.Add(usergroup.UserGroup, usergroup.UserGroupName);
                }
            }
            //班次
            if (Table_CA02_UserOrder.Static_T_CA02_UserOrder != null)
            {
                foreach (OptionUserOrderInfo userorder in Table_CA02_UserOrder.Static_T_CA02_UserOrder.UserOrder)
                {
                    uceUserOrder.Items.Add(userorder.UserOrder, userorder.UserOrderName);
                }
            }
            // The item order matters: index 0–4 here matches ShowTreeLevel "0"–"4" in
            // LoadConfigInfo, and SaveOption maps back by these exact texts, so renaming one needs
            // both switches changed.
            uceExpandLevel.Items.Add("不展开");
            uceExpandLevel.Items.Add("一级结点");
            uceExpandLevel.Items.Add("二级结点");
            uceExpandLevel.Items.Add("三级节点");
            uceExpandLevel.Items.Add("全部展开");
        }

        /// <summary>
        /// 加载配置信息
        /// </summary>
        private void LoadConfigInfo()
        {
            // Every assignment shares one try, so the first exception shows its message and skips
            // all later fields; the IP, port and server name come last and are the ones most often
            // left blank.
            try
            {
                //菜单设置
                uceAppRightMenuFlag.Checked = CoreClientOption.StaticCoreClientOption.AppRightMenuFlag;
                uneAppRightMenuNum.Value = CoreClientOption.StaticCoreClientOption.AppRightMenuNum;
                //系统设置
                uceIFOnline.Checked = CoreClientOption.StaticCoreClientOption.IF_Online;
                uceCheckDate.Checked = CoreClientOption.StaticCoreClientOption.Systemdate;
                uceShowTreeMenu.Checked = CoreClientOption.StaticCoreClientOption.IsTreeMenu;
                chkIsMultiSystem.Checked = CoreClientOption.StaticCoreClientOption.IsMultiSystem;
                chkIsTreeFunMenu.Checked = CoreClientOption.StaticCoreClientOption.IsTreeFunMenu;
                //用户设置
                uceIFSavePasswd.Checked = CoreClientOption.StaticCoreClientOption.IF_SavePasswd;
                uceShowUserInfo.Checked = CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo;
                // ImageLayout.ToString gives the enum name, for example "Zoom", which matches the
                // Name column used as ValueMember in InitCommbox.
                cmbLayOut.SelectedValue = CoreClientOption.StaticCoreClientOption.MainPicLayout.ToString();
                //树菜单展开级别
                switch (CoreClientOption.StaticCoreClientOption.ShowTreeLevel)
                {
                    case "0":
                        uceExpandLevel.Value = uceExpandLevel.Items[0].DisplayText;
                        break;
                    case "1":
                        uceExpandLevel.Value = uceExpandLevel.Items[1].DisplayText;
                        break;
                    case "2":
                        uceExpandLevel.Value = uceExpandLevel.Items[2].DisplayText;
                        break;
                    case "3":
                        uceExpandLevel.Value = uceExpandLevel.Items[3].DisplayText;
                        break;
                    case "4":
                        uceExpandLevel.Value = uceExpandLevel.Items[4].DisplayText;
                        break;
                    // Any other stored level leaves the combo empty; SaveOption then finds no
                    // matching text and keeps the stored level as it was.
                    default:
                        break;
                }

                //界面设置
                uceShowOrgTree.Checked = CoreClientOption.StaticCoreClientOption.IF_OrgTree;
                uceShowSchedule.Checked = CoreClientOption.StaticCoreClientOption.IF_Schedule;
                uceShowTitle.Checked = CoreClientOption.StaticCoreClientOption.IF_Title;
                uneScheHisDay.Value = CoreClientOption.StaticCoreClientOption.ScheHisDay;
                // Matches the DataValue strings "0", "1" and "2" of the three login-page items set
                // up in the designer.
                uceSelectLoginPage.Value = CoreClientOption.StaticCoreClientOption.LoginPage;
                //IP
                string str = CoreClientOption.StaticCoreClientOption.CommIP;
                mtbIP1.Text = str.Split('.')[0];
                mtbIP2.Text = str.Split('.')[1];
                mtbIP3.Text = str.Split('.')[2];
                mtbIP4.Text = str.Split('.')[3];
                mtbPort.Text = CoreClientOption.StaticCoreClientOption.CommPort;
                txtServerName.Text = CoreClientOption.StaticCoreClientOption.CommServer;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 加载用户信息
        /// </summary>
        private void LoadUserInfo()
        {
            //用户信息
            uteUserName.Text = base.UserInfo.GetUserName();
            // Set by group code, which matches the data values Init added; an unknown code leaves
            // the selection empty, and SaveUserInfo then skips the group.
            uceUserGroup.Value = base.UserInfo.GetUserGroup();
            uceUserOrder.Value = base.UserInfo.GetUserOrder();

        }
        private void InitCommbox()
        {
            // Builds a two-column table: Name holds the ImageLayout member name that SaveOption
            // parses back with Enum.Parse, and Text holds the caption the user sees.
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataColumn colName = dt.Columns.Add("Name", typeof(string));
            System.Data.DataColumn colText = dt.Columns.Add("Text", typeof(string));
            System.Data.DataRow newRow1 = dt.NewRow();
            newRow1.ItemArray = new object[] { "Tile", "平铺" };
            dt.Rows.Add(newRow1);
            System.Data.DataRow newRow2 = dt.NewRow();
            newRow2.ItemArray = new object[] { "Stretch", "拉伸" };
            dt.Rows.Add(newRow2);
            System.Data.DataRow newRow3 = dt.NewRow();
            newRow3.ItemArray = new object[] { "Center", "居中" };
            dt.Rows.Add(newRow3);
            System.Data.DataRow newRow4 = dt.NewRow();
            newRow4.ItemArray = new object[] { "Zoom", "放大" };
            dt.Rows.Add(newRow4);
            dt.AcceptChanges();

            // The display and value members are set before DataSource, so the binding picks them
            // up when the table is attached.
            cmbLayOut.DisplayMember = "Text";
            cmbLayOut.ValueMember = "Name";
            cmbLayOut.DataSource = dt;
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling SaveOption, so nothing edited on the form is kept.
            this.Close();
        }

        /// <summary>
        /// 提交功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //保存配置
            SaveOption();
            //修改是否树状菜单可见
            if (uegMenuTree != null)
                uegMenuTree.Visible = uceShowTreeMenu.Checked;
            // Closes only after the settings are saved and the tree group box, if a caller set
            // uegMenuTree, is shown or hidden to match the tree-menu box.
            this.Close();
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        private void SaveOption()
        {
            //菜单设置

            CoreClientOption.StaticCoreClientOption.AppRightMenuFlag = uceAppRightMenuFlag.Checked;
            CoreClientOption.StaticCoreClientOption.AppRightMenuNum = Convert.ToInt32(uneAppRightMenuNum.Value);
            CoreClientOption.StaticCoreClientOption.CommIP = mtbIP1.Value.ToString() + "." + mtbIP2.Value.ToString() + "." + mtbIP3.Value.ToString() + "." + mtbIP4.Value.ToString();
            // The port is stored as trimmed text, limited by its editor to at most five digits
            // (0–65535).
            CoreClientOption.StaticCoreClientOption.CommPort = mtbPort.Text.Trim();
            CoreClientOption.StaticCoreClientOption.CommServer = txtServerName.Text; //服务名
            //系统设置
            CoreClientOption.StaticCoreClientOption.IF_Online = uceIFOnline.Checked;
            CoreClientOption.StaticCoreClientOption.Systemdate = uceCheckDate.Checked;
            CoreClientOption.StaticCoreClientOption.IsTreeMenu = uceShowTreeMenu.Checked;
            CoreClientOption.StaticCoreClientOption.IsMultiSystem = chkIsMultiSystem.Checked;
            CoreClientOption.StaticCoreClientOption.IsTreeFunMenu = chkIsTreeFunMenu.Checked;
            CoreClientOption.StaticCoreClientOption.IF_SavePasswd = uceIFSavePasswd.Checked;
            // Maps by display text; an empty combo hits the default case and leaves ShowTreeLevel
            // unchanged.
            switch (uceExpandLevel.Text)
            {
                case "不展开":
                    CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "0";
                    break;
                case "一级结点":
                    CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "1";
                    break;
                case "二级结点":
                    CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "2";
                    break;
                case "三级节点":
                    CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "3";
                    break;
                case "全部展开":
                    CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "4";
                    break;
                default:
                    break;
            }
            try
            {
                // If nothing is selected or the value does not parse, the empty catch leaves
                // MainPicLayout at its previous value.
                CoreClientOption.StaticCoreClientOption.MainPicLayout = (System.Windows.Forms.ImageLayout)Enum.Parse(typeof(System.Windows.Forms.ImageLayout), cmbLayOut.SelectedValue.ToString());
            }
            catch
            {

            }
            //界面设置
            CoreClientOption.StaticCoreClientOption.IF_OrgTree = uceShowOrgTree.Checked;
            CoreClientOption.StaticCoreClientOption.IF_Schedule = uceShowSchedule.Checked;
            CoreClientOption.StaticCoreClientOption.IF_Title = uceShowTitle.Checked;
            CoreClientOption.StaticCoreClientOption.ScheHisDay = Convert.ToInt32(uneScheHisDay.Value);
            // Stores the selected item's DataValue, "0", "1" or "2".
            CoreClientOption.StaticCoreClientOption.LoginPage = uceSelectLoginPage.Value.ToString();
            //用户设置
            CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo = uceShowUserInfo.Checked;
            // Updates the per-user lists before the save below, so the user's group and shift are
            // saved with the rest of the options.
            SaveUserInfo();

            // The static option object is fully updated before this new instance's Save is called.
            CoreClientOption cfgo = new CoreClientOption();
            cfgo.Save();
        }

        /// <summary>
        /// 保存用户信息
        /// </summary>
        private void SaveUserInfo()
        {
            bool found;
            int i;
            // Runs only when a user ID is known and a group is selected. The user ID comes from
            // the static CoreUserInfo.UserInfo, while the new value is also pushed to
            // base.UserInfo at the end.
            if (RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID() != "" && uceUserGroup.Value != null)
            {
                found = false;
                // Linear search for this user's entry; only the first match is changed.
                for (i = 0; i < CoreClientOption.StaticCoreClientOption.UserGroup.Count; i++)
                {
                    if (RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID() == CoreClientOption.StaticCoreClientOption.UserGroup[i].UserID)
                    {
                        OptionUserGroupInfo usergroup = CoreClientOption.StaticCoreClientOption.UserGroup[i];
                        // The entry is removed and added again, so it moves to the end: with [A,
                        // B, C] and user B the list becomes [A, C, B].
                        CoreClientOption.StaticCoreClientOption.UserGroup.Remove(usergroup);
                        usergroup.UserGroup = uceUserGroup.Value.ToString();
                        CoreClientOption.StaticCoreClientOption.UserGroup.Add(usergroup);
                        found = true;
                        break;
                    }
                }
                // With no entry for this user, a new one is added, so each save leaves at most one
                // new entry per user.
                if (!found)
                {
                    OptionUserGroupInfo newusergroup = new OptionUserGroupInfo();
                    newusergroup.UserID = RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID();
                    newusergroup.UserGroup = uceUserGroup.Value.ToString();
                    CoreClientOption.StaticCoreClientOption.UserGroup.Add(newusergroup);
                }
                base.UserInfo.SetUserGroup(uceUserGroup.Value.ToString());
            }
            // Same update-or-append logic as the group block above, applied to the shift list.
            if (RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID() != "" && uceUserOrder.Value != null)
            {
                found = false;
                for (i = 0; i < CoreClientOption.StaticCoreClientOption.UserOrder.Count; i++)
                {
                    if (RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID() == CoreClientOption.StaticCoreClientOption.UserOrder[i].UserID)
                    {
                        OptionUserOrderInfo userorder = CoreClientOption.StaticCoreClientOption.UserOrder[i];
                        CoreClientOption.StaticCoreClientOption.UserOrder.Remove(userorder);
                        userorder.UserOrder = uceUserOrder.Value.ToString();
                        CoreClientOption.StaticCoreClientOption.UserOrder.Add(userorder);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    OptionUserOrderInfo neworder = new OptionUserOrderInfo();
                    neworder.UserID = RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID();
                    neworder.UserOrder = uceUserOrder.Value.ToString();
                    CoreClientOption.StaticCoreClientOption.UserOrder.Add(neworder);
                }
                base.UserInfo.SetUserOrder(uceUserOrder.Value.ToString());
            }

        }

        /// <summary>
        /// Relies on the four list-bar items and the four tabs being in the same order, so item
        /// index n selects tab n.
        /// </summary>
        private void ulbrMain_ItemSelected(object sender, Infragistics.Win.UltraWinListBar.ItemEventArgs e)
        {
            //选择标签
            this.utcMain.Tabs[e.Item.Index].Selected = true;
        }

        /// <summary>
        /// ip范围输入改变后输入下一个值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtbIP1_ValueChanged(object sender, EventArgs e)
        {
            // Moves focus only when three characters are typed: "192" jumps to the next octet,
            // while "10" stays for more input.
            if (mtbIP1.Text.Trim().Length == 3)
                mtbIP2.Focus();
        }

        /// <summary>
        /// ip范围输入改变后输入下一个值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtbIP2_ValueChanged(object sender, EventArgs e)
        {
            if (mtbIP2.Text.Trim().Length == 3)
                mtbIP3.Focus();
        }

        /// <summary>
        /// ip范围输入改变后输入下一个值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtbIP3_ValueChanged(object sender, EventArgs e)
        {
            if (mtbIP3.Text.Trim().Length == 3)
                mtbIP4.Focus();
        }

        /// <summary>
        /// ip范围输入改变后输入下一个值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtbIP4_ValueChanged(object sender, EventArgs e)
        {
            // The last octet moves focus on to the port editor rather than to another octet.
            if (mtbIP4.Text.Trim().Length == 3)
                mtbPort.Focus();
        }

        /// <summary>
        /// 清空保存的用户登录名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearHisLogin_Click(object sender, EventArgs e)
        {

            // The file path is the application path joined with a fixed resource name;
            // DeleteFileContext runs on that file.
            string path = CoreClientOption.Application_Path + CoreResConfig.USERNAMEAUTOCOMP;
            CoreSecurity coreDe = new CoreSecurity();
            try
            {
                coreDe.DeleteFileContext(path);
            }
            catch (System.Exception ex)
            {

                // A failure is only written to the console; the user sees no message either way.
                System.Console.WriteLine(ex.Message);
            }
        }

        private void btnClearHisWin_Click(object sender, EventArgs e)
        {

            CoreSecurity coreDe = new CoreSecurity();
            //清空

            string path = CoreClientOption.Application_Path + CoreResConfig.MAIN_RIGHTMENU;
            // Set before the delete is tried, so the flag stays true even when DeleteFileContext
            // throws.
            isclear = true;
           
            try
            {
                coreDe.DeleteFileContext(path);
            }
            catch (System.Exception ex)
            {

                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 登录界面选择改变后，编辑框显示
        /// 标准登录界面:0
        /// 带班次选择登录界面:1
        /// 带班次班组选择登录界面:2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uceSelectLoginPage_ValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex 1 and 2 give the shift and shift-plus-group captions; 0 and -1,
            // meaning no selection, both fall to the standard caption.
            switch (uceSelectLoginPage.SelectedIndex)
            {
                case 1:
                    ulSelectLoginPage.Text = "带班次选择登录界面";
                    break;
                case 2:
                    ulSelectLoginPage.Text = "带班次班组选择登录界面";
                    break;
                default :
                    ulSelectLoginPage.Text = "标准登录界面";
                    break;
            }
        }

        private void btnEditPasswd_Click(object sender, EventArgs e)
        {
            string baseurl = this.ob.MainUrl;
            string userName = uteUserName.Text.Trim();  //用户名
            // The name box is disabled and filled by LoadUserInfo, so this check only fails when
            // the user name was empty.
            if (userName.Length  == 0)
            {
                MessageBox.Show("请输入用户名!");
                return;
            }

            string newPasswd = uteNewPasswd.Text.Trim(); //新密码
            string newPasswd1 = uteNewPasswd1.Text.Trim(); //再次输入新密码
            // Two empty boxes pass this check, so an empty new password goes on to the rule checks
            // or to the server.
            if (newPasswd != newPasswd1)
            {
                MessageBox.Show("两次输入的修改密码不一致!");
                return;
            }
            string oldPasswd = uteCurrPasswd.Text.Trim(); //旧密码 
           
            string user = RalvoRix.SA06.CoreUserInfo.UserInfo.GetUserID();  //用户 ID
            RalvoRix.SD01.SecurityBean bean = base.FindSecurity();

            // When FindSecurity returns null, the length and character rules are skipped and the
            // change goes to the server unchecked.
            if (null != bean)
            {
                PassWordMinLength mlenth = new PassWordMinLength();

                // The minimum length comes from the security bean; the rule object's ErrMsg
                // supplies the text shown on failure.
                if (!mlenth.Execute(newPasswd, bean.getPassWordMinLength()))
                {
                    MessageBox.Show(mlenth.ErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (bean.isPassWordNumChar())
                {
                    PassWordNumChar numChar = new PassWordNumChar();
                    if (!numChar.Execute(newPasswd))
                    {
                        MessageBox.Show(numChar.ErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            CoreClientParam coreParam = new CoreClientParam();
            //服务器端类名
            coreParam.ServerName = "RalvoRix.SD01.CoreSystemLogin";
            //方法名
            coreParam.MethodName = "ChangePasswd";

            // The server method receives the user ID, not the displayed user name, followed by the
            // old and new passwords in that order.
            coreParam.ServerParams = new object[] { user, oldPasswd, newPasswd };


            coreParam = base.ExecuteNonQuery(coreParam, CoreInvokeType.Internal);

            int success = coreParam.ReturnCode;

            // Only a return code of 0 counts as success; any other code shows the generic failure
            // message.
            if (success == 0)
            {
                MessageBox.Show("密码修改成功！");
            }
            else
            {
                MessageBox.Show("密码修改失败！");
            }
        }
    }
}
