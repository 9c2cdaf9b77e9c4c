/*
 * Lists the server's security policies in a ListView and lets the user refresh, search, create,
 * edit, delete and enable them, and toggle grid lines. Toolbar clicks are dispatched by item name,
 * and each action that changes data ends with InitData. InitData calls the remote "GetSecurites"
 * method, turns each row into a SecurityBean and stores that bean in the row's Tag. SelectSecurity
 * reads the Tag back, so delete, enable and edit act on the first selected row. Load sets up the
 * columns before the first fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RalvoRix.CA06;
using RalvoRix.SD01;

namespace RalvoRix.CD01
{
    public class FrmSecurityManage : FrmBase
    {
        private ToolStrip tspToolBar;
        private ToolStripButton tspFlush;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tspSetup;
        private ToolStripButton tspRemove;
        private ToolStripButton tspProperty;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel lbQuery;
        private ToolStripTextBox tbxQuery;
        private ToolStripButton tspQuery;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tspClose;
        private ListView lvSecurity;
        private ToolStripButton tspGrid;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tspStart;
        private IContainer components = null;

        public FrmSecurityManage()
        {
            InitializeComponent();
        }

        //主菜单单击事件.
        private void tspToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Cases match the Name strings set in InitializeComponent, so renaming an item there
            // leaves its case unreachable without any error.
            switch (e.ClickedItem.Name)
            {
                case "tspFlush"://刷新.
                    this.InitData(null);
                    break;

                case "tspSetup"://新建.
                    using (FrmSecurityConfig frm = new FrmSecurityConfig(FrmOperate.Add, ob))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                            this.InitData(null);
                    }
                    break;

                case "tspRemove"://删除.
                    // SelectSecurity returns a new bean when nothing is selected, so a null or
                    // empty ID is taken to mean no selection.
                    if (string.IsNullOrEmpty(this.SelectSecurity.getSecurityID()) == false)
                    {
                        if (MessageUtil.ShowYesNoAndWarning("你确定要删除选定的安全策略吗？") == DialogResult.Yes)
                        {
                            // DelSecurity must run before InitData, because it reads the current
                            // selection and InitData clears the list.
                            this.DelSecurity();
                            this.InitData(null);
                        }
                    }
                    else
                        MessageUtil.ShowTips("请选择需要删除的安全策略！");
                    break;

                case "tspProperty"://属性.
                    // Unlike remove and enable, this case shows no tip when no row is selected.
                    if (string.IsNullOrEmpty(this.SelectSecurity.getSecurityID()) == false)
                        using (FrmSecurityConfig frm = new FrmSecurityConfig(FrmOperate.Update, this.SelectSecurity, ob))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                                this.InitData(null);
                        }
                    break;

                case "tspQuery"://查询.
                    this.InitData(this.tbxQuery.Text);
                    break;

                case "tspStart"://启用.
                    if (string.IsNullOrEmpty(this.SelectSecurity.getSecurityID()) == false)
                    {
                        this.StartSecurity();
                        this.InitData(null);
                    }
                    else
                        MessageUtil.ShowTips("请选择需要启用的安全策略！");
                    break;
                
                case "tspClose": //关闭.
                    this.Close();
                    break;

                case "tspGrid": //网格.
                    // Each click flips the current grid-line setting.
                    this.lvSecurity.GridLines = !this.lvSecurity.GridLines;
                    break;
            }
        }

        /// <summary>
        /// When a row is selected, this returns the bean object held in its Tag rather than a copy.
        /// StartSecurity's setter therefore changes that row's bean. If the Tag holds anything
        /// other than a SecurityBean, the `as` cast yields null.
        /// </summary>
        public SecurityBean SelectSecurity
        {
            get
            {
                SecurityBean b = new SecurityBean();

                if (this.lvSecurity.SelectedItems.Count > 0)
                {
                    ListViewItem item = this.lvSecurity.SelectedItems[0];
                    b = item.Tag as SecurityBean;
                }

                return b;
            }
        }

        //页面加载事件.
        private void FrmSecurityManage_Load(object sender, EventArgs e)
        {
            // The designer sets SmallIcon, and Details view is needed for the columns to show.
            this.lvSecurity.View = View.Details;
            lvSecurity.Scrollable = true;
            lvSecurity.HeaderStyle = ColumnHeaderStyle.Clickable;
            lvSecurity.FullRowSelect = true;
            lvSecurity.Columns.Clear();
            // The first column shows the item text (the policy name). The other four match, in
            // order, the subitems InitData adds: description, state, create time and modify time.
            lvSecurity.Columns.Add("策略名", 120, HorizontalAlignment.Left);
            lvSecurity.Columns.Add("描述", 200, HorizontalAlignment.Left);
            lvSecurity.Columns.Add("禁用", 90, HorizontalAlignment.Left);
            lvSecurity.Columns.Add("创建时间", 90, HorizontalAlignment.Left);
            lvSecurity.Columns.Add("最后修改时间", 90, HorizontalAlignment.Left);

            this.InitData(null);
        }

        //初始化数据.
        private void InitData(string key)
        {
            // The list is cleared first, so a failed query leaves it empty.
            this.lvSecurity.Items.Clear();
            try
            {
                // Null and "" both become string.Empty before they are sent to the server.
                if (key == null || key.Length == 0)
                    key = string.Empty;

                CoreClientParam p = new CoreClientParam();
                p.ServerName = "RalvoRix.SD01.Security";
                p.MethodName = "GetSecurites";
                p.ServerParams = new object[] { key };

                p = this.ExecuteQueryToDataTable(p ,CoreInvokeType.Internal);
                // Any non-empty ReturnInfo counts as failure; ReturnCode is not checked here.
                if (p.ReturnInfo != "")
                {
                    MessageBox.Show("查询失败! \n" + p.ReturnInfo);
                    return;
                }
                IList<SecurityBean> list = new List<SecurityBean>();
                if (p.SourceDataTable != null)
                {
                    foreach (DataRow dr in p.SourceDataTable.Rows)
                    {
                        SecurityBean s = new SecurityBean();

                        // A DBNull date becomes default(DateTime), 0001-01-01. That value is later
                        // used as the marker for an unset time.
                        s.setCreateTime(dr["CreateTime"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dr["CreateTime"]));
                        s.setDescription(dr["Description"].ToString());
                        s.setModifyTime(dr["ModifyTime"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dr["ModifyTime"]));
                        // A null numeric column gives "" from ToString and makes int.Parse throw.
                        // The catch below then reports it, and because items are only added in the
                        // second loop, no row is shown.
                        s.setPassWordErrorLockCyde(int.Parse(dr["PassWordErrorLockCyde"].ToString()));
                        s.setPassWordErrorLockLimit(int.Parse(dr["PassWordErrorLockLimit"].ToString()));
                        // Flags are true only when the text is exactly "1"; "0", "" or DBNull all
                        // give false.
                        s.setPassWordFirstLogin(dr["PassWordFirstLogin"].ToString() == "1");
                        s.setPassWordLifeTime(dr["PassWordLifeTime"].ToString() == "1");
                        s.setPassWordMinLength(int.Parse(dr["PassWordMinLength"].ToString()));
                        s.setPassWordModifyTime(int.Parse(dr["PassWordModifyTime"].ToString()));
                        s.setPassWordNumChar(dr["PassWordNumChar"].ToString() == "1");
                        s.setPassWordSomeTimes(int.Parse(dr["PassWordSomeTimes"].ToString()));
                        s.setSecurityEnabled(dr["SecurityEnabled"].ToString() == "1");
                        s.setSecurityID(dr["SecurityID"].ToString());
                        s.setSecurityName(dr["SecurityName"].ToString());
                        s.setUserNameMinLength(int.Parse(dr["UserNameMinLength"].ToString()));
                        s.setUserReLogin(dr["UserReLogin"].ToString() == "1");

                        list.Add(s);
                    }

                    // Runs only after every row has parsed, so the ListView is never left half
                    // filled by a parse error.
                    foreach (SecurityBean s in list)
                    {
                        //构造
                        ListViewItem item = new ListViewItem();
                        item.Text = s.getSecurityName();
                        item.Tag = s;
                        string state = s.getSecurityEnabled() ? "启用" : "禁用";
                        // An unset modify time shows as blank. Create time is always formatted, so
                        // a null create time shows as 0001-01-01 00:00:00.
                        string modTime = s.getModifyTime() == new DateTime() ? "" : s.getModifyTime().ToString("yyyy-MM-dd HH:mm:ss");
                        string creTime = s.getCreateTime().ToString("yyyy-MM-dd HH:mm:ss");
                        // The order must match the column order set in Load.
                        item.SubItems.AddRange(new string[] { s.getDescription(), state, creTime, modTime });

                        this.lvSecurity.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, cast or parse exceptions all end here, after the list has already been
                // cleared.
                MessageBox.Show("查询失败! \n" + ex.Message);
            }
        }

        //删除安全策略.
        private void DelSecurity()
        {
            try
            {
                CoreClientParam p = new CoreClientParam();
                p.ServerName = "RalvoRix.SD01.Security";
                p.MethodName = "DeleteSecurity";
                // The whole selected bean is sent as the single server parameter.
                p.ServerParams = new object[] { this.SelectSecurity };

                p = this.ExecuteNonQuery(p ,CoreInvokeType.Internal);
                if (p.ReturnInfo != "")
                {
                    MessageUtil.ShowTips(string.Format("删除安全策略[{0}]发生异常!", this.SelectSecurity.getSecurityName()));
                    return;
                }

                // Delete treats either a non-empty ReturnInfo or a negative ReturnCode as failure.
                if (p.ReturnCode < 0)
                {
                    MessageUtil.ShowTips(string.Format("删除安全策略[{0}]发生异常!", this.SelectSecurity.getSecurityName()));
                    return;
                }
                // Selects the first row of the current list; the caller then rebuilds the list
                // with InitData.
                this.SelectDefault();
            }
            catch (Exception )
            {
                MessageUtil.ShowTips(string.Format("删除安全策略[{0}]发生异常!", this.SelectSecurity.getSecurityName()));
            }
        }

        //启动安全策略.
        private void StartSecurity()
        {
            try
            {
                // The row's bean is marked enabled before the server call. If the call fails it
                // keeps that value until the next InitData builds new beans.
                SelectSecurity.setSecurityEnabled(true);

                CoreClientParam p = new CoreClientParam();
                p.ServerName = "RalvoRix.SD01.Security";
                p.MethodName = "StartSecurity";
                p.ServerParams = new object[] { this.SelectSecurity };

                p = this.ExecuteNonQuery(p ,CoreInvokeType.Internal);
                // Only ReturnInfo is checked; unlike DelSecurity, ReturnCode is not.
                if (p.ReturnInfo != "")
                {
                    MessageUtil.ShowTips(string.Format("启动安全策略[{0}]发生异常!", this.SelectSecurity.getSecurityName()));
                    return;
                }

                this.SelectDefault();
             }
            catch (Exception )
            {
                MessageUtil.ShowTips(string.Format("启动安全策略[{0}]发生异常!", this.SelectSecurity.getSecurityName()));
            }
        }

        /// <summary>
        /// Does nothing when the list is empty.
        /// </summary>
        private void SelectDefault()
        {
            if (this.lvSecurity.Items.Count > 0)
                this.lvSecurity.Items[0].Selected = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Frees designer components only when called from Dispose(), not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar items in display order and wires ItemClicked and Load. It must run in
        /// the constructor before any control field is used.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSecurityManage));
            this.tspToolBar = new ToolStrip();
            this.tspFlush = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tspSetup = new ToolStripButton();
            this.tspRemove = new ToolStripButton();
            this.tspProperty = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.lbQuery = new ToolStripLabel();
            this.tbxQuery = new ToolStripTextBox();
            this.tspQuery = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tspStart = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.tspGrid = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.tspClose = new ToolStripButton();
            this.lvSecurity = new ListView();
            this.tspToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspToolBar
            // 
            this.tspToolBar.Items.AddRange(new ToolStripItem[] {
                this.tspFlush,
                this.toolStripSeparator1,
                this.tspSetup,
                this.tspRemove,
                this.tspProperty,
                this.toolStripSeparator2,
                this.lbQuery,
                this.tbxQuery,
                this.tspQuery,
                this.toolStripSeparator4,
                this.tspStart,
                this.toolStripSeparator6,
                this.tspGrid,
                this.toolStripSeparator5,
                this.tspClose});
            this.tspToolBar.Location = new Point(0, 0);
            this.tspToolBar.Name = "tspToolBar";
            this.tspToolBar.Size = new Size(887, 25);
            this.tspToolBar.TabIndex = 0;
            this.tspToolBar.Text = "toolStrip1";
            this.tspToolBar.ItemClicked += new ToolStripItemClickedEventHandler(this.tspToolBar_ItemClicked);
            // 
            // tspFlush
            // 
            this.tspFlush.Image = (Image)resources.GetObject("tspFlush.Image");
            this.tspFlush.ImageTransparentColor = Color.Magenta;
            this.tspFlush.Name = "tspFlush";
            this.tspFlush.Size = new Size(49, 22);
            this.tspFlush.Text = "刷新";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tspSetup
            // 
            this.tspSetup.Image = (Image)resources.GetObject("tspSetup.Image");
            this.tspSetup.ImageTransparentColor = Color.Magenta;
            this.tspSetup.Name = "tspSetup";
            this.tspSetup.Size = new Size(61, 22);
            this.tspSetup.Text = "新策略";
            // 
            // tspRemove
            // 
            this.tspRemove.Image = (Image)resources.GetObject("tspRemove.Image");
            this.tspRemove.ImageTransparentColor = Color.Magenta;
            this.tspRemove.Name = "tspRemove";
            this.tspRemove.Size = new Size(49, 22);
            this.tspRemove.Text = "删除";
            // 
            // tspProperty
            // 
            this.tspProperty.Image = (Image)resources.GetObject("tspProperty.Image");
            this.tspProperty.ImageTransparentColor = Color.Magenta;
            this.tspProperty.Name = "tspProperty";
            this.tspProperty.Size = new Size(49, 22);
            this.tspProperty.Text = "属性";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // lbQuery
            // 
            this.lbQuery.Name = "lbQuery";
            this.lbQuery.Size = new Size(41, 22);
            this.lbQuery.Text = "检索：";
            // 
            // tbxQuery
            // 
            this.tbxQuery.Name = "tbxQuery";
            this.tbxQuery.Size = new Size(160, 25);
            // Mono lays a ToolStripTextBox out 0 wide unless its box has a minimum width.
            this.tbxQuery.TextBox.MinimumSize = new Size(160, 0);
            // 
            // tspQuery
            // 
            this.tspQuery.Image = (Image)resources.GetObject("tspQuery.Image");
            this.tspQuery.ImageTransparentColor = Color.Magenta;
            this.tspQuery.Name = "tspQuery";
            this.tspQuery.Size = new Size(49, 22);
            this.tspQuery.Text = "查询";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tspStart
            // 
            this.tspStart.Image = (Image)resources.GetObject("tspStart.Image");
            this.tspStart.ImageTransparentColor = Color.Magenta;
            this.tspStart.Name = "tspStart";
            this.tspStart.Size = new Size(49, 22);
            this.tspStart.Text = "启用";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // tspGrid
            // 
            this.tspGrid.Image = (Image)resources.GetObject("tspGrid.Image");
            this.tspGrid.ImageTransparentColor = Color.Magenta;
            this.tspGrid.Name = "tspGrid";
            this.tspGrid.Size = new Size(49, 22);
            this.tspGrid.Text = "网格";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // tspClose
            // 
            this.tspClose.Image = (Image)resources.GetObject("tspClose.Image");
            this.tspClose.ImageTransparentColor = Color.Magenta;
            this.tspClose.Name = "tspClose";
            this.tspClose.Size = new Size(49, 22);
            this.tspClose.Text = "关闭";
            // 
            // lvSecurity
            // 
            this.lvSecurity.Dock = DockStyle.Fill;
            this.lvSecurity.Location = new Point(0, 25);
            this.lvSecurity.Name = "lvSecurity";
            this.lvSecurity.Size = new Size(887, 450);
            this.lvSecurity.TabIndex = 1;
            this.lvSecurity.UseCompatibleStateImageBehavior = false;
            this.lvSecurity.View = View.SmallIcon;
            // 
            // FrmSecurityManage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(887, 475);
            this.Controls.Add(this.lvSecurity);
            this.Controls.Add(this.tspToolBar);
            this.Name = "FrmSecurityManage";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统安全管理";
            this.WindowState = FormWindowState.Normal;
            this.Load += new EventHandler(this.FrmSecurityManage_Load);
            this.tspToolBar.ResumeLayout(false);
            this.tspToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
