/*
 * Base Windows Forms window that other forms inherit to get server-call helpers, per-user grid
 * layouts, push registration and small message and dialog helpers. On load it first loads a
 * control helper by reflection and then raises Load. When IsLoadUserView is set, it walks the
 * control tree for every UltraGrid, snapshots each grid's default layout and hooks the F1 layout
 * dialog, the F2 selection-sum mode and the selection handler. A background worker then fetches
 * the user's last-used layouts, writes them as XML files in the Layout folder beside the
 * executable, and applies them on the UI thread. Query and update helpers forward to the OpeBase
 * held in ob, which must be assigned before they run.
 */
using System.Windows.Forms;
using System.Collections;
using System.Data;
using RalvoRix.CA04;
using RalvoRix.SA06;
using Infragistics.Win.UltraWinEditors;

using Infragistics.Win.UltraWinGrid;
using log4net;
using log4net.Config;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using System.Drawing;
using System.Xml;
using System.IO;
using System;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Text;
using RalvoRix.SD01;

namespace RalvoRix.CA06
{
    public partial class FrmBase : Form
    {
        /// <summary>
        /// Records the form itself in loginFrmBase, which the grid handlers, the background worker
        /// and the layout dialog use to reach the server-call helpers.
        /// </summary>
        public FrmBase()
        {
            InitializeComponent();
            loginFrmBase = this;
        }
        public bool isLoadInitData;
        public static bool isfromdb = true;//加载布局是否来自数据库
        #region                 属性/变量定义部分

        public bool isLoadStlye = true;//处控件样式
        /// <summary>
        /// When true, OnLoad collects every grid on the form and wires up user views; a subclass
        /// clears it before load to leave its grids untouched.
        /// </summary>
        protected bool IsLoadUserView = true;
        /// <summary>
        /// Set to this form in the constructor; server calls made from event handlers and the
        /// worker thread go through it, and it is handed to the layout dialog as its owner form.
        /// </summary>
        FrmBase loginFrmBase;

        private string _statusCustomInfo = "";
        /// <summary>
        /// The setter stores the text and, when the MDI parent holds an UltraStatusBar, copies it
        /// into that bar's panel keyed custom; a form without an MDI parent only updates the field.
        /// </summary>
        public string StatusCustomInfo
        {
            get { return _statusCustomInfo; }
            set { 
                _statusCustomInfo = value;
                Infragistics.Win.UltraWinStatusBar.UltraStatusBar sb = GetStatusBar();
                if (sb != null)
                {
                    GetStatusBar().Panels["custom"].Text = _statusCustomInfo;
                }
            }
        }

        public string winPath = "";

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad so that Load handlers calling SetConditionValueAppearance or
            // setValuelist find CoreControlBase already registered.
            getInstance();
            try
            {
                // Raises Load, so subclass Load handlers run here; an exception from them is shown
                // in a message box and loading goes on to the grid setup below.
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            if (IsLoadUserView)
            {
                ArrayList list = new ArrayList();

                GetGrid(this, ref list);


                // Copies the untyped list into the UltraGrid array that AllowUserView expects.
                UltraGrid[] uar = new UltraGrid[list.Count];

                for (int i = 0; i < list.Count; i++)
                {
                    uar[i] = (UltraGrid)list[i];
                }

                AllowUserView(uar);
            }

        }

        /// <summary>
        /// Depth-first search of the control tree: children are searched before the control itself
        /// is tested, so grids nested in a container are added before a grid that sits beside that
        /// container.
        /// </summary>
        void GetGrid(Control parentCtrl, ref ArrayList list)
        {
            foreach (Control ctrl in parentCtrl.Controls)
            {
                if (ctrl.HasChildren)
                {
                    GetGrid(ctrl, ref list);
                }
                // Control.ToString starts with the type's full name, so an UltraGrid's text holds
                // the name after its namespace and IndexOf is above zero; the is test then
                // confirms the type.
                if (ctrl.ToString().IndexOf("UltraGrid") > 0)
                {
                    if (ctrl is UltraGrid)
                    {
                        list.Add(ctrl);
                    }
                }
            }
        }
        #endregion

        #region                        属性/变量定义部分

        /// <summary>
        /// Grid name to a clone of that grid's layout taken on the first AllowUserView call; the
        /// clone is not replaced later, so it keeps the designer layout that the layout dialog can
        /// restore.
        /// </summary>
        private Hashtable defaultGridLayouts = new Hashtable();
        protected string[] ValidDataPurviewIds;
        public UltraToolbarsManager toolMenu;
        private CoreDesignConfig myCoreDesignConfig;
        private FormBaseType myFormBaseType;
        public OpeBase ob;
        public EnumShowGroup ShowGroup;
        public ToolBarItemEnableDelegate ToolBarItemEnable;
        public ToolBarItemCaptionDelegate ToolBarItemCaption;
        public SetUserInfoBcBzDelegate SetUserInfoBcBz;
        public WriteStatusDelegate WriteStatus;
        public ToolBarVisible ToolBarVisible;
        public UltraToolBarVisible UltraToolBarVisible;
        private string key;
        private string customInfo;
        private List<structButton> toolbar;
        private string designConfig = "";
        public bool On_Off_Thread = true;
        public clsFrmBaseInfo FrmBaseInfo = new clsFrmBaseInfo();
        /// <summary>
        /// Replaced with a new worker on each GetLastUseView call, so overlapping loads each keep
        /// their own worker.
        /// </summary>
        private BackgroundWorker bk = new BackgroundWorker();
        /// <summary>
        /// Holds helper objects loaded by getInstance, keyed by class name without its namespace;
        /// SetConditionValueAppearance and setValuelist look them up by the key CoreControlBase.
        /// </summary>
        private Dictionary<string, IBaseJob> runningJobListTemp = new Dictionary<string, IBaseJob>();

        public string DesignConfig
        {
            get { return designConfig; }
            set { designConfig = value; }
        }
        public CoreDesignConfig MyCoreDesignConfig
        {
            get { return myCoreDesignConfig; }
            set
            {
                myCoreDesignConfig = value;
            }

        }
        public FormBaseType MyFormBaseType
        {
            get { return myFormBaseType; }
            set { myFormBaseType = value; }
        }
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        public string CustomInfo
        {
            get { return customInfo; }
            set { customInfo = value; }
        }
        public List<structButton> Toolbar
        {
            get { return toolbar; }
            set { toolbar = value; }
        }

        #endregion
        #region                    自定义function

        #region                    约定好的工具条动作
        public virtual void ToolBar_Click(object sender, string ToolbarKey)
        {
        }
        #endregion
        #region                    组的回调方法
        public virtual void GroupSave_Click(object sender, string BCKey, string BZKey)
        {
        }

        #endregion

        #region                    RalvoRix_Event事件
        public virtual void RalvoRix_Event(object sender)
        {
        }

        #endregion

        #region                    从查询器里面获取初始值
        /// <summary>
        /// Requires MyCoreDesignConfig and its MyTopQueryDesign to be set; it raises that config's
        /// query-panel event with the top query design.
        /// </summary>
        public void GetQueryPanelValue()
        {
            myCoreDesignConfig.RaiseGetQueryPanelData(myCoreDesignConfig.MyTopQueryDesign.QueryDesign);
            
            
        }
        #endregion

        #region                    写日志
        /// <summary>
        /// Note the argument order changes: the logger takes message, level, user ID, then code
        /// info.
        /// </summary>
        public void WriteLog(string message,
                            string UserID, string codeInfo, LogInfoLevel level)
        {
            CoreWriteLogFile mycoreWriteLogFile = new CoreWriteLogFile();
            mycoreWriteLogFile.WriteLog(message,level, UserID,codeInfo);


        }
        #endregion
        #region                    获得当前登录用户

        /// <summary>
        /// Returns the static current-user object, so every form sees the same login.
        /// </summary>
        public CoreUserInfo UserInfo
        {
            get
            {
                return CoreUserInfo.UserInfo;
            }
        }
        #endregion
        
        #region 根据csp查询
        /// <summary>
        /// These CoreClientParam overloads, like the ones below, hand the call straight to ob; the
        /// CoreInvokeType overloads let callers choose the invocation mode, and the helpers in this
        /// class all pass Internal.
        /// </summary>
        public CoreClientParam ExecuteQuery(CoreClientParam ccp)
        {
            return ob.ExecuteQuery(ccp);
        }
        public CoreClientParam ExecuteQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteQuery(ccp, cit);
        }

        /// <summary>
        /// 根据执行SQL查询
        /// </summary>
        public DataSet ExecuteQuery(string serverName, string methodName, string sql, out string err)
        {
            // Sends sql unchanged as the only server parameter and lets the server fill the single
            // empty table created here.
            DataSet dsret = new DataSet();
            DataTable dt = new DataTable();
            dsret.Tables.Add(dt);

            CoreClientParam csp = new CoreClientParam();
            //定义查询服务器端口,与查询方法;
            csp.ServerName = serverName;
            csp.MethodName = methodName;
            //放入服务器参数.
            csp.ServerParams = new object[] { sql };
            csp.SourceDataTable = dsret.Tables[0];
            // Errors are returned through ReturnInfo instead of being shown, so the caller decides
            // how to report them.
            csp.IfShowErrMsg = false;
            this.ExecuteQueryToDataTable(csp, CoreInvokeType.Internal);


            // A non-empty ReturnInfo means failure: the result is null and err holds the message;
            // otherwise err is empty and the DataSet is returned even when its table has no rows.
            if (csp.ReturnInfo != "")
            {
                err = csp.ReturnInfo;
                return null; ;
            }
            else
            {
                err = "";
                return dsret;
            }

        }
        /// <summary>
        /// 根据执行SQL查询
        /// </summary>
        public DataSet ExecuteQuery2(string serverName, string methodName, string sql, out string err)
        {
            // Unlike ExecuteQuery, this method first turns brace-marked values into ?
            // placeholders, and the server receives the rewritten SQL together with the extracted
            // values.
            string nsql = "";
            ArrayList ar = null;
            FormateSql(sql, out nsql, out ar);
            DataSet dsret = new DataSet();
            DataTable dt = new DataTable();
            dsret.Tables.Add(dt);

            CoreClientParam csp = new CoreClientParam();
            //定义查询服务器端口,与查询方法;
            csp.ServerName = serverName;
            csp.MethodName = methodName;
            //放入服务器参数.
            csp.ServerParams = new object[] { nsql, ar };
            csp.SourceDataTable = dsret.Tables[0];
            csp.IfShowErrMsg = false;
            this.ExecuteQueryToDataTable(csp, CoreInvokeType.Internal);


            if (csp.ReturnInfo != "")
            {
                err = csp.ReturnInfo;
                return null; ;
            }
            else
            {
                err = "";
                return dsret;
            }
        }

        #endregion

        #region 根据XML查询

        public CoreClientParam ExecuteXmlQuery(CoreClientParam ccp)
        {
            return ob.ExecuteXmlQuery(ccp);
        }
        public CoreClientParam ExecuteXmlQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteXmlQuery(ccp, cit);
        }
        #endregion
        #region 根据csp查询的变种
        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp)
        {
            return ob.ExecuteQueryToDataTable(ccp);
        }
        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteQueryToDataTable(ccp, cit);
        }

        public CoreClientParam ExecuteSortResultByQueryToDataTable(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteSortResultByQueryToDataTable(ccp, cit);
        }

        public CoreClientParam ExecuteQueryToGridDataSource(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteQueryToGridDataSource(ccp, cit);
        }

        #endregion
        #region 根据csp查询的变种
        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp)
        {
            return ob.ExecuteNonQuery(ccp);
        }
        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            return ob.ExecuteNonQuery(ccp, cit);
        }
        #endregion

        /// <summary>
        /// 将对象数组转换为datatables
        /// </summary>
        public DataTable ConvertToDataTable(IList list)
        {
            // Delegates to ob; the list's element layout decides the table's columns there.
            return ob.ConvertToDataTable(list);
        }
        /// <summary>
        ///  执行带事务的SQL更新语句
        /// </summary>
        public int ExecuteNoQuery(string serverName, string methodName, string sql, out string err)
        {
            // Uses the same brace-to-placeholder rewriting as ExecuteQuery2 before sending the
            // statement.
            string nsql = "";
            ArrayList ar = null;
            FormateSql(sql, out nsql, out ar);
            CoreClientParam csp = new CoreClientParam();
            //定义查询服务器端口,与查询方法;
            csp.ServerName = serverName;
            csp.MethodName = methodName;
            //放入服务器参数.
            csp.ServerParams = new object[] { nsql, ar };
            csp.IfShowErrMsg = false;
            csp = ExecuteNonQuery(csp, CoreInvokeType.Internal);
            // On failure the server's ReturnCode is returned with the message in err; on success
            // ReturnObject is parsed as an integer, so a non-numeric result throws here.
            if (csp.ReturnInfo != "")
            {
                err = csp.ReturnInfo;
                return csp.ReturnCode;
            }
            else
            {
                err = "";
                return Convert.ToInt32(csp.ReturnObject.ToString());
            }

        }
        /// <summary>
        /// 执行ORACLE中函数和存储过程
        /// </summary>
        /// <param name="oramethodname">函数或存储过程名称</param>
        /// <param name="parm">参数传入值：param.add("in|varchar_value|ABCDEY");param.add("in|varchar_value|ABCDEY");param.add("out|varchar_value|ABCDEY");</param>
        public ArrayList ExecuteOraMethod(string ServerName, string MethodName, string oramethodname, ArrayList parm, out string err)
        {
            // Sends the routine name and the direction|type|value strings described above as the
            // two server parameters.
            CoreClientParam csp = new CoreClientParam();
            //定义查询服务器端口,与查询方法;
            csp.ServerName = ServerName;
            csp.MethodName = MethodName;
            //放入服务器参数.
            csp.ServerParams = new object[] { oramethodname, parm };
            csp.IfShowErrMsg = false;
            csp = ExecuteNonQuery(csp, CoreInvokeType.Internal);
            if (csp.ReturnInfo != "")
            {
                err = csp.ReturnInfo;
                // A call error comes back as a one-element list holding ReturnCode, with the
                // message in err.
                return new ArrayList() { csp.ReturnCode };
            }
            else
            {
                err = "";
                try
                {
                    // On success, a negative integer in the first slot marks a routine-level error
                    // whose text is in the second slot; a short or non-numeric list is caught and
                    // the list is returned with err still empty.
                    if (((ArrayList)csp.ReturnObject)[0] != null && Convert.ToInt32(((ArrayList)csp.ReturnObject)[0].ToString()) < 0)
                    {
                        err = ((ArrayList)csp.ReturnObject)[1].ToString();
                    }
                }
                catch { }
                return (ArrayList)csp.ReturnObject;
            }
        }
        #endregion


        #region CommonMethod[公共方法]




        /// <summary>
        /// 格式化SQL语句
        /// </summary>
        public void FormateSql(string sql, out string nsql, out ArrayList ar)
        {
            // Each {value} becomes a ? and its inner text is added to ar in order; SQL without
            // braces is returned as is with an empty ar. If an exception occurs, nsql stays empty
            // and ar keeps the values collected so far.
            nsql = "";
            ar = new ArrayList();
            try
            {
                if (!sql.Contains("{"))
                {
                    nsql = sql;
                    return;
                }
                // Example: "a={x} and b={y}" turns into "a=? and b={y}" with ar [x], then into
                // "a=? and b=?" with ar [x, y], and the loop ends when no brace is left.
                while (sql.Contains("{"))
                {
                    int indexa = sql.IndexOf("{");
                    int indexb = sql.IndexOf('}');
                    ar.Add(sql.Substring(indexa + 1, indexb - indexa - 1));
                    sql = sql.Substring(0, indexa) + "?" + sql.Substring(indexb + 1);
                }
                nsql = sql;
            }
            catch { }
        }


        /// <summary>
        /// 判断DataSet是否包含行
        /// </summary>
        public bool dshasrow(DataSet ds)
        {
            // Only the first table is checked; rows in later tables do not count.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 加载用户视图
        /// <summary>
        /// Window identity used in saved layout rows and file names; the last AllowUserView call or
        /// layout dialog sets it, and all grids on the form share it.
        /// </summary>
        string windowsID = "";

        /// <summary>
        /// Used by OnLoad with the runtime type's full name as the window ID, so each subclass
        /// keeps its own layouts; it also sets the status text listing the grid shortcuts.
        /// </summary>
        private void AllowUserView(UltraGrid[] grid)
        {
            //加载topquarry的快捷键

            SetApplicationMSG(this);

            //构造文件路径
            string path = System.Windows.Forms.Application.StartupPath + "\\Layout";
            // Ensures the folder that holds the downloaded layout XML files exists before the
            // worker writes into it.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string userID = UserInfo.GetUserID();
            windowsID = this.GetType().ToString();

            // One hashtable instance becomes the Tag of every grid; a grid's Tag is later replaced
            // by the string ID of the view applied to it.
            Hashtable htTag = new Hashtable();
            htTag.Add("userID", userID);
            htTag.Add("windowsID", windowsID);

            for (int i = 0; i < grid.Length; i++)
            {
                grid[i].Tag = htTag;
                // Keyed by grid name, so two grids with the same name share one snapshot.
                if (!defaultGridLayouts.ContainsKey(grid[i].Name))
                    defaultGridLayouts.Add(grid[i].Name, grid[i].DisplayLayout.Clone());
                try
                {
                    // Removing first keeps handlers from being attached twice when this method
                    // runs again for the same grid; removing a handler that was never added does
                    // nothing.
                    grid[i].HelpRequested -= new HelpEventHandler(FrmBaseGrid_HelpRequested);
                    grid[i].KeyDown -= new KeyEventHandler(FrmBaseGrid_KeyDown);
                    grid[i].AfterSelectChange -= new AfterSelectChangeEventHandler(FrmBaseGrid_AfterSelectChange);
                }
                catch { }
                grid[i].HelpRequested += new HelpEventHandler(FrmBaseGrid_HelpRequested);
                grid[i].KeyDown += new KeyEventHandler(FrmBaseGrid_KeyDown);
                grid[i].AfterSelectChange += new AfterSelectChangeEventHandler(FrmBaseGrid_AfterSelectChange);
            }

            //从数据库获取最后用的视图
            GetLastUseView(userID, windowsID, grid);
        }

        /// <summary>
        /// Key (this class's name plus the grid name) to the F2 selection-sum flag.
        /// </summary>
        private Hashtable htGridChoose = new Hashtable();
        /// <summary>
        /// Same key to a table of column key to that column's CellActivation, captured before F2
        /// changes it.
        /// </summary>
        private Hashtable htGridEditStatus = new Hashtable();

        /// <summary>
        /// While F2 mode is on for the grid, shows the sum of the selected cells in a red tooltip
        /// next to the cursor; in any other case the tooltip is hidden.
        /// </summary>
        void FrmBaseGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            try
            {
                // Only cell selections are summed; row or column selections leave the tooltip as
                // it is.
                if (e.Type.ToString() == "Infragistics.Win.UltraWinGrid.UltraGridCell")
                {
                    // DeclaringType is always FrmBase here, not the subclass, so the key matches
                    // the one KeyDown builds.
                    string strKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + ((UltraGrid)sender).Name;

                    // Before the first key press in a grid there is no flag, so the unboxing
                    // throws, the catch ends the handler, and no tooltip appears.
                    if ((bool)htGridChoose[strKey])
                    {
                        double ret = 0;
                        // Cells whose text does not parse as a number are skipped; for example,
                        // 1.5, 2 and abc add up to 3.5.
                        foreach (UltraGridCell row in ((UltraGrid)sender).Selected.Cells)
                        {
                            try
                            {
                                double a = Convert.ToDouble(row.Text.ToString());
                                ret += a;
                            }
                            catch { }
                        }
                        // Clears the shared tooltip before it is shown again at the cursor, 15
                        // pixels to the right, for up to 30 seconds.
                        t.RemoveAll();
                        t.AutoPopDelay = 100;

                        Point p = ((UltraGrid)sender).PointToScreen(new Point(0, 0));
                        t.ForeColor = Color.Red;
                        t.UseAnimation = true;
                        t.UseFading = true;
                        t.Show(ret.ToString(), (UltraGrid)sender, Cursor.Position.X - p.X + 15, Cursor.Position.Y - p.Y, 30000);

                    }
                    else
                    {
                        t.Hide((UltraGrid)sender);
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// One tooltip shared by all grids on the form.
        /// </summary>
        ToolTip t = new ToolTip();
        /// <summary>
        /// On the first key press in a grid, saves each top-band column's CellActivation and sets
        /// its flag to off; F2 then toggles the selection-sum mode.
        /// </summary>
        private void FrmBaseGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + ((UltraGrid)sender).Name;

                if (!htGridEditStatus.Contains(strKey))
                {
                    Hashtable htTem = new Hashtable();
                    foreach (UltraGridColumn uc in ((UltraGrid)sender).DisplayLayout.Bands[0].Columns)
                    {
                        htTem.Add(uc.Key, uc.CellActivation);
                    }
                    htGridEditStatus.Add(strKey, htTem);
                    htGridChoose.Add(strKey, false);
                }

                if (e.KeyCode == Keys.F2)
                {
                    // Turning the mode off shows a modal tip window and restores each column's
                    // saved activation.
                    if ((bool)htGridChoose[strKey])
                    {
                        ShowTip st = new ShowTip();
                        st.lbTipTXT.Text = "已关闭";
                        st.ShowInTaskbar = false;
                        st.StartPosition = FormStartPosition.CenterScreen;
                        st.ShowDialog();

                        htGridChoose[strKey] = false;
                        foreach (UltraGridColumn uc in ((UltraGrid)sender).DisplayLayout.Bands[0].Columns)
                        {
                            uc.CellActivation = (Activation)((Hashtable)htGridEditStatus[strKey])[uc.Key];
                        }
                    }
                    else
                    {
                        // Turning the mode on shows a modeless tip and disables every top-band
                        // column, so dragging selects cells instead of entering edit mode.
                        htGridChoose[strKey] = true;
                        ShowTip st = new ShowTip();
                        st.lbTipTXT.Text = "已开启";
                        st.ShowInTaskbar = false;
                        st.StartPosition = FormStartPosition.CenterScreen;
                        st.Show();

                        foreach (UltraGridColumn uc in ((UltraGrid)sender).DisplayLayout.Bands[0].Columns)
                        {
                            uc.CellActivation = Activation.Disabled;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the status bar text that lists the F1 and F2 grid shortcuts.
        /// </summary>
        void SetApplicationMSG(FrmBase b)
        {
            StatusCustomInfo = "F1:用户视图 F2:表格拖选统计";
        }

        /// <summary>
        /// Searches only the MDI parent's direct child controls and matches the type name
        /// UltraStatusBar; returns null when there is no MDI parent or no such control.
        /// </summary>
        Infragistics.Win.UltraWinStatusBar.UltraStatusBar GetStatusBar()
        {
            Infragistics.Win.UltraWinStatusBar.UltraStatusBar sb = null;
            if (this.MdiParent != null && this.MdiParent.Controls != null)
            {
                foreach (Control ctrl in this.MdiParent.Controls)
                {
                    if (ctrl.GetType().Name == "UltraStatusBar")
                    {
                        sb = (Infragistics.Win.UltraWinStatusBar.UltraStatusBar)ctrl;
                        break;
                    }
                }
            }
            return sb;
        }

        /// <summary>
        /// Same as the private overload, except that the caller supplies the window ID (for
        /// example, to share layouts between windows) and the status text is left unchanged.
        /// </summary>
        public void AllowUserView(UltraGrid[] grid, string _windowsID)
        {

            //构造文件路径
            string path = System.Windows.Forms.Application.StartupPath + "\\Layout";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string userID = UserInfo.GetUserID();
            windowsID = _windowsID;

            Hashtable htTag = new Hashtable();
            htTag.Add("userID", userID);
            htTag.Add("windowsID", windowsID);

            for (int i = 0; i < grid.Length; i++)
            {
                grid[i].Tag = htTag;
                if (!defaultGridLayouts.ContainsKey(grid[i].Name))
                    defaultGridLayouts.Add(grid[i].Name, grid[i].DisplayLayout.Clone());
                try
                {
                    grid[i].HelpRequested -= new HelpEventHandler(FrmBaseGrid_HelpRequested);
                    grid[i].KeyDown -= new KeyEventHandler(FrmBaseGrid_KeyDown);
                    grid[i].AfterSelectChange -= new AfterSelectChangeEventHandler(FrmBaseGrid_AfterSelectChange);
                }
                catch { }
                grid[i].HelpRequested += new HelpEventHandler(FrmBaseGrid_HelpRequested);
                grid[i].KeyDown += new KeyEventHandler(FrmBaseGrid_KeyDown);
                grid[i].AfterSelectChange += new AfterSelectChangeEventHandler(FrmBaseGrid_AfterSelectChange);
            }

            //从数据库获取最后用的视图
            GetLastUseView(userID, windowsID, grid);
        }

        /// <summary>
        /// F1 on a grid opens the layout dialog; after it closes, the chosen view is applied and
        /// marked as default, or, if no view was chosen, the last saved view is reloaded.
        /// </summary>
        public void FrmBaseGrid_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // A ChangeGridLayout form inherits this handler too, so pressing F1 inside it opens
            // nothing.
            if (this.GetType() == typeof(ChangeGridLayout))
            {
                return;
            }
            // The dialog gets the grid, its data binding and the default layout snapshot, so it
            // can preview the data and reset the grid to the designer layout.
            ChangeGridLayout cl = new ChangeGridLayout();
            cl._frm = loginFrmBase;
            cl._WindowsID = windowsID;
            cl._GirdName = ((UltraGrid)sender).Name;
            cl._UserCode = UserInfo.GetUserID();
            cl.ultraGrid1.DataSource = ((UltraGrid)sender).DataSource;
            cl.ultraGrid1.DataMember = ((UltraGrid)sender).DataMember;
            cl._Grid = (UltraGrid)sender;
            cl._defaultLayout = (UltraGridLayout)defaultGridLayouts[((UltraGrid)sender).Name];
            try
            {
                // Clears filters band by band; the first band that does not exist throws, so any
                // bands after it are left unchanged.
                cl._Grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                cl._Grid.DisplayLayout.Bands[1].ColumnFilters.ClearAllFilters();
                cl._Grid.DisplayLayout.Bands[2].ColumnFilters.ClearAllFilters();
            }
            catch { }
            cl.StartPosition = FormStartPosition.CenterScreen;
            cl.ShowDialog();

            //删除临时文件
            try
            {
                // Removes any file left at the dialog's path so that the existence check below
                // only sees a file that ReadViewToXML writes.
                System.IO.File.Delete(cl._path);
            }
            catch { }

            // A non-empty view ID means the user picked a view: it is downloaded to the path,
            // applied, stored in Tag and flagged as the default on the server.
            if (cl._UseViewID != "")
            {

                ReadViewToXML(cl._UseViewID, cl._path);


                //判断临时文件是否生成
                if (System.IO.File.Exists(cl._path))
                {
                    SetUserView((UltraGrid)sender, cl._path, cl._UseViewName);
                    ((UltraGrid)sender).Tag = cl._UseViewID;
                    SetDefaultViewFlag(cl._UseViewID);
                }
            }
            else
            {
                //重新获取已保存的布局

                string userID = UserInfo.GetUserID();
                // Takes the window ID back from the dialog, then reloads only this grid's
                // last-used view in the background.
                windowsID = cl._WindowsID;



                GetLastUseView(userID, windowsID, new UltraGrid[] { (UltraGrid)sender });
            }
        }

        /// <summary>
        /// 把保存的视图文件应用到表格
        /// </summary>
        public void SetUserView(UltraGrid grid, string path, string viewName)
        {
            // Loads the layout only when the file exists; otherwise the grid keeps its current
            // layout.
            if (File.Exists(path))
                grid.DisplayLayout.LoadFromXml(path);
        }

        /// <summary>
        /// Starts the download in the background and returns at once; layouts are applied later in
        /// bk_RunWorkerCompleted, so code that runs straight after OnLoad still sees the designer
        /// layout.
        /// </summary>
        public void GetLastUseView(string userID, string windowsID, UltraGrid[] grid)
        {
            try
            {
                bk = new BackgroundWorker();
                bk.DoWork += new DoWorkEventHandler(bk_DoWork);
                bk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bk_RunWorkerCompleted);


                Hashtable htTemp = new Hashtable();
                htTemp.Add("userID", userID);
                htTemp.Add("windowsID", windowsID);
                htTemp.Add("grid", grid);

                bk.RunWorkerAsync(htTemp);
            }
            catch { }
        }

        /// <summary>
        /// Runs on a worker thread: downloads the layout rows, writes each to an XML file, and
        /// returns the original arguments with a table of the applied rows in e.Result.
        /// </summary>
        private void bk_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable htTemp = (Hashtable)e.Argument;

                ArrayList listParams = new ArrayList();
                listParams.Add(htTemp["userID"]);
                listParams.Add(htTemp["windowsID"]);

                StringBuilder sqlTemp = new StringBuilder();
                sqlTemp.Append(" select id, userid, windowid, gridname, viewname, designdetail, lastuseflag");
                sqlTemp.Append(" from Core_app_userview where");
                // First pass: the user's rows for this window that are flagged as last used.
                sqlTemp.Append(" userid=? and windowid=? and lastuseflag='1'");



                CoreClientParam ccp = new CoreClientParam();
                ccp.ServerName = "RalvoRix.Util.CoreDBUtil";
                ccp.MethodName = "comSelectbySql";
                ccp.ServerParams = new object[] { sqlTemp.ToString(), listParams };
                ccp.IfShowErrMsg = false;

                // The returned rows are hashtables with upper-case column names, so the code reads
                // them as USERID, GRIDNAME and so on.
                ccp = loginFrmBase.ExecuteQuery(ccp, CoreInvokeType.Internal);

                // Collects one row per downloaded layout; the completed handler rebuilds the file
                // path from these columns.
                DataSet tempDs = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("id");
                dt.Columns.Add("userid");
                dt.Columns.Add("windowid");
                dt.Columns.Add("gridname");
                dt.Columns.Add("viewname");
                tempDs.Tables.Add(dt);

                if (ccp.ReturnObject != null)
                {
                    foreach (Hashtable dr in (ArrayList)ccp.ReturnObject)
                    {
                        //构造文件路径
                        string path = System.Windows.Forms.Application.StartupPath + "\\Layout" + "\\" + dr["USERID"].ToString() + "." + dr["WINDOWID"] + "." + dr["GRIDNAME"] + ".xml";
                        // Any old file at the path is deleted before the new layout is written.
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }

                        //从数据库获取布局
                        string xmlString;
                        // DESIGNDETAIL holds GZip-compressed UTF-8 XML that was produced by
                        // Compress.
                        xmlString = DeCompress((byte[])dr["DESIGNDETAIL"]);
                        WriteViewToXml(path, xmlString);

                        tempDs.Tables[0].Rows.Add(new object[] { dr["ID"].ToString(), dr["USERID"].ToString(), dr["WINDOWID"].ToString(), dr["GRIDNAME"].ToString(), dr["VIEWNAME"].ToString() });

                    }
                }

                //获取当前窗口除了数据库已保存布局的空白表格
                {
                    // Second pass covers grids without a user row: for grids A, B and C where only
                    // B was found, notIn becomes "?,?" and the parameters become window ID, A, C.
                    string notIn = "";
                    ArrayList notInParams = new ArrayList();
                    foreach (UltraGrid ug in (UltraGrid[])htTemp["grid"])
                    {
                        string nam = ug.Name;
                        // Checks whether the first pass already produced a row for this grid name.
                        if (tempDs.Tables[0].Select("gridname='" + nam + "'").Length == 0)
                        {
                            notIn += "?,";
                            notInParams.Add(nam);
                        }
                    }
                    if (notIn.Length > 0)
                    {
                        // Drops the trailing comma from the placeholder list.
                        notIn = notIn.Substring(0, notIn.Length - 1);

                        ArrayList tlistParams = new ArrayList();
                        tlistParams.Add(htTemp["windowsID"]);
                        tlistParams.AddRange(notInParams);

                        // Clears the builder and queries this window's rows that carry one fixed
                        // view name, limited to the listed grids.
                        sqlTemp.Remove(0, sqlTemp.Length);
                        sqlTemp.Append(" select id, userid, windowid, gridname, viewname, designdetail, lastuseflag");
                        sqlTemp.Append(" from Core_app_userview where");
                        sqlTemp.Append(" windowid=? and viewname ='www.beldafen.com' and gridname in (" + notIn + ")");

                        CoreClientParam tccp = new CoreClientParam();
                        tccp.ServerName = "RalvoRix.Util.CoreDBUtil";
                        tccp.MethodName = "comSelectbySql";
                        tccp.ServerParams = new object[] { sqlTemp.ToString(), tlistParams };
                        tccp.IfShowErrMsg = false;

                        tccp = loginFrmBase.ExecuteQuery(tccp, CoreInvokeType.Internal);

                        if (tccp.ReturnObject != null)
                        {
                            foreach (Hashtable dr in (ArrayList)tccp.ReturnObject)
                            {
                                //构造文件路径
                                string path = System.Windows.Forms.Application.StartupPath + "\\Layout" + "\\" + htTemp["userID"].ToString() + "." + dr["WINDOWID"] + "." + dr["GRIDNAME"] + ".xml";
                                // The file is written under the current user's ID rather than the
                                // row's user, so the completed handler finds it with the same path
                                // pattern.
                                if (System.IO.File.Exists(path))
                                {
                                    System.IO.File.Delete(path);
                                }

                                //从数据库获取布局
                                string xmlString;
                                xmlString = DeCompress((byte[])dr["DESIGNDETAIL"]);
                                WriteViewToXml(path, xmlString);

                                // Records the current user's ID so the path rebuilt in the
                                // completed handler matches the file just written.
                                tempDs.Tables[0].Rows.Add(new object[] { dr["ID"].ToString(), UserInfo.GetUserID(), dr["WINDOWID"].ToString(), dr["GRIDNAME"].ToString(), dr["VIEWNAME"].ToString() });

                            }
                        }
                    }
                }


                ArrayList al = new ArrayList();
                al.Add(htTemp);
                al.Add(tempDs);

                // Argument table first, layout table second; if any step above throws, Result
                // stays null and the completed handler applies nothing.
                e.Result = al;

            }
            catch { }

        }

        /// <summary>
        /// Runs on the thread that started the worker, so grids are updated there; each listed row
        /// whose file exists and whose grid is in the list gets its layout and view ID.
        /// </summary>
        private void bk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Hashtable htTemp = (Hashtable)((ArrayList)e.Result)[0];

                UltraGrid[] grid = (UltraGrid[])htTemp["grid"];
                //生成控件字典
                Hashtable htGrid = new Hashtable();

                // Maps grid names to grids; two grids with the same name make Add throw, which
                // stops the whole update.
                foreach (object o in grid)
                {
                    htGrid.Add(((UltraGrid)o).Name, o);
                }

                {
                    DataSet tempDs = (DataSet)((ArrayList)e.Result)[1];
                    // No rows means no layouts were saved for these grids, so they keep their
                    // current layouts.
                    if (dshasrow(tempDs))
                    {
                        {
                            foreach (DataRow dr in tempDs.Tables[0].Rows)
                            {
                                //构造文件路径
                                string path = System.Windows.Forms.Application.StartupPath + "\\Layout" + "\\" + dr["userid"].ToString() + "." + dr["windowid"].ToString() + "." + dr["gridname"].ToString() + ".xml";
                                // The path uses the same user.window.grid.xml pattern as the
                                // worker, so it finds the files written there.
                                if (System.IO.File.Exists(path) && htGrid.Contains(dr["gridname"].ToString()))
                                {
                                    SetUserView((UltraGrid)htGrid[dr["gridname"].ToString()], path, dr["viewname"].ToString());
                                    ((UltraGrid)htGrid[dr["gridname"].ToString()]).Tag = dr["ID"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// 读取数据库保存的布局保存到临时文件
        /// </summary>
        public void ReadViewToXML(string ViewID, string XmlPath)
        {
            // Downloads one view by ID and writes its decompressed XML to XmlPath, replacing any
            // existing file.
            string sql = " select id,designdetail from core_app_userview where id=?";

            ArrayList listParams = new ArrayList();
            listParams.Add(ViewID);

            #region
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = "RalvoRix.Util.CoreDBUtil";
            ccp.MethodName = "comSelectbySql";
            ccp.ServerParams = new object[] { sql, listParams };
            ccp.IfShowErrMsg = false;

            ccp = loginFrmBase.ExecuteQuery(ccp, CoreInvokeType.Internal);

            if (ccp.ReturnObject != null)
            {
                if (System.IO.File.Exists(XmlPath))
                {
                    System.IO.File.Delete(XmlPath);
                }

                // Uses the first returned row; nothing is written when ReturnObject is null.
                string xmlString = DeCompress((byte[])((Hashtable)((ArrayList)ccp.ReturnObject)[0])["DESIGNDETAIL"]);

                WriteViewToXml(XmlPath, xmlString);
            }
            #endregion
        }

        /// <summary>
        /// Parses str as XML before writing, so an empty or malformed string throws before any file
        /// is created.
        /// </summary>
        public void WriteViewToXml(string path, string str)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(str);

            // For a file path this check is normally false, so the parent folder is rebuilt from
            // the path's segments and created.
            if (!Directory.Exists(path))
            {
                int length = path.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).Length;
                string p = "";
                for (int i = 0; i < length - 1; i++)
                {
                    p = p + path.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries)[i] + "\\";
                }
                Directory.CreateDirectory(p);
            }
            doc.Save(path);
        }
        /// <summary>
        /// Asks the user-view manager on the server to mark this view ID as the default; the result
        /// is not checked.
        /// </summary>
        public void SetDefaultViewFlag(string ViewID)
        {
            CoreClientParam csp = new CoreClientParam();
            csp.ServerName = "RalvoRix.SA06.CoreUserViewManager";
            csp.MethodName = "setDefaultView";
            csp.ServerParams = new object[] { ViewID };
            csp.IfShowErrMsg = false;
            csp = loginFrmBase.ExecuteNonQuery(csp, CoreInvokeType.Internal);
        }

        /// <summary>
        /// UTF-8 encodes the string and GZips it into memory; returns an empty array if anything
        /// fails.
        /// </summary>
        public byte[] Compress(string orgion)
        {
            byte[] zip = new byte[0];
            try
            {
                byte[] itemStr = System.Text.Encoding.UTF8.GetBytes(orgion);

                MemoryStream ms = new MemoryStream();

                // leaveOpen is true, so closing the GZip stream writes its footer while the memory
                // stream stays readable.
                System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true);

                stream.Write(itemStr, 0, itemStr.Length);
                stream.Close();

                byte[] content = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(content, 0, Convert.ToInt32(ms.Length));
                zip = content;
                ms.Close();
            }
            catch { }
            return zip;
        }

        /// <summary>
        /// Reverses Compress: un-GZips the bytes and decodes UTF-8; returns an empty string on any
        /// failure.
        /// </summary>
        public string DeCompress(byte[] orgion)
        {
            string str = "";
            try
            {
                MemoryStream ms = new MemoryStream();

                ms.Write(orgion, 0, orgion.Length);


                ms.Position = 0;


                System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress);
                // Output is capped at 10,000,000 bytes: once the buffer is full the requested
                // count becomes zero, Read returns zero, and the loop ends.
                int len = 10000000;
                byte[] bytedecomps = new byte[len];

                int len1 = 0, n;
                while ((n = stream.Read(bytedecomps, len1, len - len1)) > 0) len1 += n;
                str = System.Text.Encoding.UTF8.GetString(bytedecomps, 0, len1);
            }
            catch { }

            return str;
        }
        #endregion

        /// <summary>
        /// Attached to Load by InitializeComponent, so it runs inside base.OnLoad.
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e)
        {

        }

        public void alert(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when the user clicks OK; Cancel or closing the box returns false.
        /// </summary>
        public bool confirm(string msg)
        {
            DialogResult result = System.Windows.Forms.MessageBox.Show(msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (DialogResult.OK == result)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hides the inherited Validate when called through a FrmBase reference and always returns
        /// false.
        /// </summary>
        public bool Validate()
        {
            return false;
        }

        /// <summary>
        /// Searches this form's controls by name, including nested ones when searchAllChildren is
        /// true.
        /// </summary>
        public Control[] Find(string key, bool searchAllChildren)
        {
            return this.Controls.Find(key, searchAllChildren);
        }

        public FrmBaseDev ShowDialogWindow(string key)
        {
            return ShowDialogWindow(key, false);
        }

        public FrmBaseDev ShowDialogWindow(string key, bool IsDialog)
        {
            return ShowDialogWindow(key, "", IsDialog);
        }

        /// <summary>
        /// Builds a FrmBaseDev for the key with the same ob, shows it modal or modeless, and
        /// returns it; a modal form is returned after it closes. On error the message is shown and
        /// null is returned.
        /// </summary>
        public FrmBaseDev ShowDialogWindow(string key, string caption, bool IsDialog)
        {
            try
            {
                FrmBaseDev childForm = new FrmBaseDev(ob, key);
                if (caption.Length > 0) { childForm.Text = caption; }
                childForm.Key = key;
                childForm.VIEWKEY = key;
                childForm.ob = ob;

                if (IsDialog)
                { childForm.ShowDialog(); }
                else
                {
                    childForm.Show();
                }
                return childForm;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }
            return null;
        }

        /// <summary>
        /// Loads each listed helper class from its assembly and stores it in runningJobListTemp;
        /// when a class fails to load, no entry is added.
        /// </summary>
        private void getInstance()
        {
            Dictionary<string, string> moduleClassDic = new Dictionary<string, string>();
            moduleClassDic.Add("RalvoRix.CA03", "RalvoRix.CA03.CoreControlBase");
            IBaseJob ibsj = null;
            foreach (string dd in moduleClassDic.Keys)
            {
                ibsj = LoadAssembly(dd, moduleClassDic[dd]);
                if (ibsj != null)
                {
                    // Stores the helper under its class name without the namespace, which is the
                    // key the helper methods below look up.
                    runningJobListTemp.Add(moduleClassDic[dd].Replace("RalvoRix.CA03.", ""), ibsj);
                }
            }

        }

        /// <summary>
        /// Returns null when the assembly cannot be loaded, the class is not found, or the instance
        /// does not implement IBaseJob.
        /// </summary>
        private IBaseJob LoadAssembly(string ddlName, string className)
        {
            IBaseJob ibsj = null;
            try
            {
                Assembly assem = null;

                assem = Assembly.Load(ddlName);
                if (assem != null)
                {

                    object tempObj = assem.CreateInstance(className);

                    if (tempObj != null && tempObj is IBaseJob)
                    {
                        ibsj = tempObj as IBaseJob;
                    }
                }

            }
            catch { }
            return ibsj;
        }

        #region                  推送功能
        /// <summary>
        /// The key is the runtime type's full name plus formFlag, so one window class can register
        /// several receivers, such as A.FrmX plus 1 giving A.FrmX1.
        /// </summary>
        public void CoreRegisterPushData(String formFlag)
        {
            string fullName = this.GetType().FullName;
            fullName += formFlag;
            // BackData is static and shared by all forms; the callback is added once per key,
            // while the server registration below is sent on every call.
            if (!OpeBase.BackData.ContainsKey(fullName))
            {
                OpeBase.BackData.Add(fullName, new TrackInfoCallBackDelegate(CoreReceiverPushData));
            }
            // Tells the server to register this key for the machine's IP with an empty data name.
            CoreOperationServer("CoreBpm.PushBackRegister", "Register", fullName, "");
        }

        public void CoreRegisterPushData()
        {
            string fullName = this.GetType().FullName;

            if (!OpeBase.BackData.ContainsKey(fullName))
            {
                OpeBase.BackData.Add(fullName, new TrackInfoCallBackDelegate(CoreReceiverPushData));
            }
            CoreOperationServer("CoreBpm.PushBackRegister", "Register", fullName, "");
        }
        /// <summary>
        /// Called through the registered callback when pushed data arrives; subclasses override it
        /// to handle the data.
        /// </summary>
        public virtual void CoreReceiverPushData(CoreReturnObject cro)
        {
        }

        /// <summary>
        /// Removes the local callback, if any, and tells the server to cancel the key built from
        /// the type name alone.
        /// </summary>
        public void CoreCanceledPushData()
        {
            string fullName = this.GetType().FullName;
            if (OpeBase.BackData.ContainsKey(fullName))
            {
                OpeBase.BackData.Remove(fullName);
            }
            CoreOperationServer("CoreBpm.PushBackRegister", "Canceled", fullName, "");
        }
        public void CoreCanceledPushData(String formFlag)
        {
            string fullName = this.GetType().FullName;
            fullName += formFlag;
            if (OpeBase.BackData.ContainsKey(fullName))
            {
                OpeBase.BackData.Remove(fullName);
            }
            CoreOperationServer("CoreBpm.PushBackRegister", "Canceled", fullName, "");
        }

        /// <summary>
        /// Sends the window key, the data name and the machine IP as one non-query; errors are not
        /// read here.
        /// </summary>
        private void CoreOperationServer(string serverName, string methodName, string winName, string dtName)
        {
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = serverName;
            ccp.MethodName = methodName;
            ccp.ServerParams = new Object[] { winName, dtName, UserInfo.GetMachineIP() };
            this.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
        }
        #endregion

        /// <summary>
        /// Forwards to the loaded CoreControlBase; if getInstance did not register it, the
        /// dictionary lookup throws.
        /// </summary>
        public void SetConditionValueAppearance(UltraGrid ultraGrid, int bandsIndex, string columnName,
                Infragistics.Win.ConditionOperator conditionOperator, Infragistics.Win.LogicalOperator logicalOp,
                Object conditionValue1, Object conditionValue2, Color backColor, Color foreColor)
        {
            runningJobListTemp["CoreControlBase"].SetConditionValueAppearance(ultraGrid, bandsIndex, columnName,
                conditionOperator, logicalOp, conditionValue1, conditionValue2,
                backColor, foreColor);
        }

        /// <summary>
        /// Same lookup as above, here to fill the column's value list from the dictionary.
        /// </summary>
        public void setValuelist(UltraGrid gridValueLists, String columnName, Dictionary<string, string> value)
        {
            runningJobListTemp["CoreControlBase"].setValuelist(gridValueLists, columnName, value);
        }
        /// <summary>
        /// 按照XML配置方法调用后台服务
        /// </summary>
        /// <param name="methodId">方法ID</param>
        /// <param name="param">参数</param>
        /// <param name="dataTable">返回数据</param>
        public CoreClientParam CoreServerQuery(string methodId, Object[] param, DataTable dataTable)
        {
            // Server method is chosen by its configured ID through ob, instead of by server and
            // method names.
            return ob.CoreServerQuery(methodId, param, dataTable);
        }
        public CoreClientParam CoreServerQuery(string methodId, Object[] param)
        {
            return ob.CoreServerQuery(methodId, param);
        }
        public CoreClientParam CoreServerNonQuery(string methodId, Object[] param)
        {
            return ob.CoreServerNonQuery(methodId, param);
        }

        /// <summary>
        /// Reads the security policy table and returns a bean built from its first row only;
        /// returns null on a server error (after a message box), when no table comes back, or when
        /// the table has no rows.
        /// </summary>
        public SecurityBean FindSecurity()
        {
            SecurityBean securityBean = null;
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = "RalvoRix.SD01.Security";
            ccp.MethodName = "FindSecurity";
            ccp.ServerParams = null;
            ccp = ExecuteQueryToDataTable(ccp, CoreInvokeType.Internal);

            try
            {
                if (ccp.ReturnInfo.Length != 0)
                {
                    MessageBox.Show("获取策略失败");
                }
                else
                {
                    if (ccp.SourceDataTable != null)
                    {
                        foreach (DataRow dr in ccp.SourceDataTable.Rows)
                        {
                            securityBean = new SecurityBean();
                            // Null dates become default(DateTime) instead of throwing.
                            securityBean.setCreateTime(dr["CreateTime"] != DBNull.Value ? (DateTime)dr["CreateTime"] : default(DateTime));
                            securityBean.setDescription(dr["Description"].ToString());
                            securityBean.setModifyTime(dr["ModifyTime"] != DBNull.Value ? (DateTime)dr["ModifyTime"] : default(DateTime));
                            // Numeric columns are parsed from their text; a null or non-numeric
                            // value throws, the message is shown, and the bean is returned with
                            // only the fields set up to that point.
                            securityBean.setPassWordErrorLockCyde(int.Parse(dr["PassWordErrorLockCyde"].ToString())); 
                            securityBean.setPassWordErrorLockLimit(int.Parse(dr["PassWordErrorLockLimit"].ToString()));
                            // Flag columns are true only when their text is exactly 1.
                            securityBean.setPassWordFirstLogin(dr["PassWordFirstLogin"].ToString() == "1");
                            securityBean.setPassWordLifeTime(dr["PassWordLifeTime"].ToString() == "1");
                            securityBean.setPassWordMinLength(int.Parse(dr["PassWordMinLength"].ToString()));
                            securityBean.setPassWordModifyTime(int.Parse(dr["PassWordModifyTime"].ToString()));
                            securityBean.setPassWordNumChar(dr["PassWordNumChar"].ToString() == "1");
                            securityBean.setPassWordSomeTimes(int.Parse(dr["PassWordSomeTimes"].ToString()));
                            securityBean.setSecurityEnabled(dr["SecurityEnabled"].ToString() == "1");
                            securityBean.setSecurityID(dr["SecurityID"].ToString());
                            securityBean.setSecurityName(dr["SecurityName"].ToString());
                            securityBean.setUserNameMinLength(int.Parse(dr["UserNameMinLength"].ToString()));
                            securityBean.setUserReLogin(dr["UserReLogin"].ToString() == "1");
                            // Only the first row is used.
                            break;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message); 
            }

            return securityBean;
        }
        /// <summary>
        ///任务提示框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        public void SetTaskWnd(string title, string content)
        {

            // Both overloads pass straight to ob to show a task notification window.
            ob.SetTaskWnd(title, content);
        }
        public void SetTaskWnd(string title, string content, bool isKeepTaskBar, string mainPic, string closePic)
        {

            ob.SetTaskWnd(title, content, isKeepTaskBar, mainPic, closePic);
        }

        /// <summary>
        /// Cached on first use of BaseUrl.
        /// </summary>
        String baseUrl;
        public String BaseUrl
        {
            get
            {
                if (baseUrl == null)
                {
                    //从主服务地址获取远程服务器的地址。
                    String linkUrl = ob.MainUrl;
                    // Keeps everything before /remoting/HessianRemoting in ob.MainUrl; if MainUrl
                    // lacks that text, IndexOf gives -1 and Remove throws.
                    baseUrl = linkUrl.Remove(linkUrl.IndexOf("/remoting/HessianRemoting"));
                }
                return baseUrl;
            }
        }

        /// <summary>
        /// 得到远程服务对象.
        /// </summary>
        public T GetService<T>()
        {
            // Builds a Hessian proxy for T at BaseUrl/remoting/ followed by T's full name, so the
            // server must publish the service under that name.
            hessiancsharp.client.CHessianProxyFactory proxyFactory = new hessiancsharp.client.CHessianProxyFactory();
            return (T)proxyFactory.Create(typeof(T), BaseUrl + "/remoting/" + typeof(T).FullName);
        }

        /// <summary>
        /// 得到远程的服务对象.
        /// </summary>
        public T GetService<T>(String path)
        {
            // Same as the generic overload, but the service path after /remoting/ is given by the
            // caller.
            hessiancsharp.client.CHessianProxyFactory proxyFactory = new hessiancsharp.client.CHessianProxyFactory();
            return (T)proxyFactory.Create(typeof(T), BaseUrl + "/remoting/" + path);

        }

        /// <summary>
        /// 得到 Json 的服务。
        /// </summary>
        public CoreJsonService GetJsonService()
        {
            // Json service rooted at BaseUrl/service/.
            return new CoreJsonService(BaseUrl + "/service/");
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a 736 by 479 client area with font scaling, and Load wired to
        /// FrmBase_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 479);
            this.Name = "FrmBase";
            this.Text = "FrmBase";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            this.ResumeLayout(false);
        }
    }
}
