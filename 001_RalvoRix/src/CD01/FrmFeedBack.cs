/*
 * Shows the feedback list in a read-only grid and opens FrmAddorUpFeedBack to add, edit, handle or
 * view an entry. InitData runs three queries through QueryBySql, keeps the type and user tables
 * for the dialog, and refills the static feedback table that every open list views. The form's own
 * toolbar and the main window's toolbar both lead to InitData, ShowFeedBack or Close. ShowFeedBack
 * takes the selected row from GetActiveRow and hands it to the dialog together with the lookup
 * tables and the shared table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RalvoRix.CA06;

namespace RalvoRix.CD01
{
    /// <summary>
    /// 问题反馈列表（CORE_APP_FeedBack）。所有实例的表格共用同一个数据表，所以FrmAddorUpFeedBack新增时在
    /// 新建实例的表格上加的行也出现在打开的列表中。数据在Load时读取，构造时不访问服务端。
    /// </summary>
    public class FrmFeedBack : FrmBase
    {
        #region 设计器生成
        private ToolStrip tspToolBar;
        private ToolStripButton tspAdd;
        private ToolStripButton tspEditQ;
        private ToolStripButton tspEditS;
        private ToolStripButton tspLook;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tspFlush;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tspClose;
        public UltraGrid ultraGrid1;
        private IContainer components = null;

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
            this.tspToolBar = new ToolStrip();
            this.tspAdd = new ToolStripButton();
            this.tspEditQ = new ToolStripButton();
            this.tspEditS = new ToolStripButton();
            this.tspLook = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tspFlush = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tspClose = new ToolStripButton();
            this.ultraGrid1 = new UltraGrid();
            this.tspToolBar.SuspendLayout();
            ((ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // tspToolBar
            // 
            this.tspToolBar.Items.AddRange(new ToolStripItem[] {
                this.tspAdd,
                this.tspEditQ,
                this.tspEditS,
                this.tspLook,
                this.toolStripSeparator1,
                this.tspFlush,
                this.toolStripSeparator2,
                this.tspClose});
            this.tspToolBar.Location = new Point(0, 0);
            this.tspToolBar.Name = "tspToolBar";
            this.tspToolBar.Size = new Size(800, 25);
            this.tspToolBar.TabIndex = 0;
            this.tspToolBar.ItemClicked += new ToolStripItemClickedEventHandler(this.tspToolBar_ItemClicked);
            // 
            // tspAdd
            // 
            this.tspAdd.Name = "tspAdd";
            this.tspAdd.Text = "新增";
            // 
            // tspEditQ
            // 
            this.tspEditQ.Name = "tspEditQ";
            this.tspEditQ.Text = "修改";
            // 
            // tspEditS
            // 
            this.tspEditS.Name = "tspEditS";
            this.tspEditS.Text = "处理";
            // 
            // tspLook
            // 
            this.tspLook.Name = "tspLook";
            this.tspLook.Text = "查看";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tspFlush
            // 
            this.tspFlush.Name = "tspFlush";
            this.tspFlush.Text = "刷新";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tspClose
            // 
            this.tspClose.Name = "tspClose";
            this.tspClose.Text = "关闭";
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            this.ultraGrid1.Dock = DockStyle.Fill;
            this.ultraGrid1.Location = new Point(0, 25);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new Size(800, 475);
            this.ultraGrid1.TabIndex = 1;
            // 
            // FrmFeedBack
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.tspToolBar);
            this.Name = "FrmFeedBack";
            this.ShowIcon = false;
            this.Text = "问题反馈";
            this.Load += new EventHandler(this.FrmFeedBack_Load);
            this.tspToolBar.ResumeLayout(false);
            this.tspToolBar.PerformLayout();
            ((ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 变量及构造方法
        /// <summary>
        /// Created once per process. InitData clears and refills this same object rather than
        /// replacing it, which keeps the DataView of every open list bound to it.
        /// </summary>
        private static DataTable _FeedBackDataTable = CreateFeedBackTable();//问题列表，所有实例共用
        /// <summary>
        /// Replaced by a new table on each InitData, so a dialog gets the table that was current
        /// when it was opened.
        /// </summary>
        public DataTable _QtypeDataTable = new DataTable();//问题类型（QNAME）
        public DataTable _UserDataTable = new DataTable();//用户（USERNAME）

        public FrmFeedBack()
        {
            InitializeComponent();
            // Each instance has its own view of the shared table, so a row added on one grid only
            // reaches the others once it is committed to the table (UltraGridRow.Update).
            this.ultraGrid1.DataSource = new DataView(_FeedBackDataTable);
            // The grid stand-in is a DataGridView, which shows an add-row by default; the list adds
            // rows only through FrmAddorUpFeedBack.
            this.ultraGrid1.AllowUserToAddRows = false;
            // Every column is made read-only, so cell values change only through the dialog or a
            // refresh.
            foreach (UltraGridColumn col in this.ultraGrid1.DisplayLayout.Bands[0].Columns)
                col.CellActivation = Activation.NoEdit;
        }

        //问题列表的列（顺序即显示顺序），标题与FrmAddorUpFeedBack一致.
        private static DataTable CreateFeedBackTable()
        {
            DataTable dt = new DataTable("CORE_APP_FeedBack");
            dt.Columns.Add("FID", typeof(string)).Caption = "问题ID";
            dt.Columns.Add("FSUBJECT", typeof(string)).Caption = "问题主题";
            dt.Columns.Add("FTYPE", typeof(string)).Caption = "问题类型";
            dt.Columns.Add("FURGENCY", typeof(string)).Caption = "紧急程度";
            dt.Columns.Add("FSTATE", typeof(string)).Caption = "处理状态";
            dt.Columns.Add("FNAME", typeof(string)).Caption = "问题发现人";
            // The date columns are typed DateTime, so values copied into them in InitData must
            // convert to DateTime.
            dt.Columns.Add("FDATE", typeof(DateTime)).Caption = "发现日期";
            dt.Columns.Add("FUPDATE", typeof(DateTime)).Caption = "问题修改日期";
            dt.Columns.Add("FSDATE", typeof(DateTime)).Caption = "解决期限";
            dt.Columns.Add("FDEALNAME", typeof(string)).Caption = "处理人";
            dt.Columns.Add("FDEALDATE", typeof(DateTime)).Caption = "处理日期";
            dt.Columns.Add("FSOLVETIME", typeof(string)).Caption = "解决周期";
            dt.Columns.Add("FCONTENT", typeof(string)).Caption = "问题描述";
            dt.Columns.Add("FDEALNOTES", typeof(string)).Caption = "处理备注";
            return dt;
        }
        #endregion

        #region 菜单事件
        //页面加载事件.
        private void FrmFeedBack_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        //主菜单单击事件.
        private void tspToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are told apart by Name; separators match no case and do nothing.
            switch (e.ClickedItem.Name)
            {
                case "tspAdd"://新增.
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.AddQuery);
                    break;

                case "tspEditQ"://修改（自己提出的问题）.
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.EditQQuery);
                    break;

                case "tspEditS"://处理.
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.EditSQuery);
                    break;

                case "tspLook"://查看.
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.LookQuery);
                    break;

                case "tspFlush"://刷新.
                    this.InitData();
                    break;

                case "tspClose"://关闭.
                    this.Close();
                    break;
            }
        }

        //主窗体生成的工具条（功能的按钮）单击事件.
        public override void ToolBar_Click(object sender, string ToolbarKey)
        {
            switch (ToolbarKey)
            {
                // Only these four keys act and any other key is ignored, so handling and viewing
                // are reached only from the form's own toolbar.
                case "Query":
                    this.InitData();
                    break;
                case "Add":
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.AddQuery);
                    break;
                case "Edit":
                    this.ShowFeedBack(FrmAddorUpFeedBack.DialogType.EditQQuery);
                    break;
                case "Close":
                    this.Close();
                    break;
            }
        }
        #endregion

        #region 方法
        //初始化数据：问题类型、用户、问题列表.
        private void InitData()
        {
            try
            {
                // All three queries finish before the shared table is cleared, so a failing query
                // lands in the catch below and leaves the shown list unchanged.
                this._QtypeDataTable = this.QueryBySql("select QNAME from core_app_feedbacktype order by QID");
                this._UserDataTable = this.QueryBySql("select USERNAME from core_app_user order by USERID");
                DataTable dt = this.QueryBySql("select FID,FSUBJECT,FTYPE,FURGENCY,FSTATE,FNAME,FDATE,FUPDATE,FSDATE,FDEALNAME,FDEALDATE,FSOLVETIME,FCONTENT,FDEALNOTES from CORE_APP_FeedBack order by FID desc");

                // Values are copied by column name: the result's columns come in the server's row
                // order and take their types from its first row.
                _FeedBackDataTable.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow row = _FeedBackDataTable.NewRow();
                    // The loop runs over the list's columns, not the result's: a column missing
                    // from the result stays DBNull, and extra result columns are dropped.
                    foreach (DataColumn dc in _FeedBackDataTable.Columns)
                    {
                        if (dt.Columns.Contains(dc.ColumnName))
                            row[dc] = dr[dc.ColumnName];
                    }
                    _FeedBackDataTable.Rows.Add(row);
                }
                // Marks the refilled rows as Unchanged so they are not treated as pending
                // additions.
                _FeedBackDataTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败! \n" + ex.Message);
            }
        }

        //执行查询语句，返回数据表；失败时抛出服务端的信息.
        private DataTable QueryBySql(string sql)
        {
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = "RalvoRix.Util.CoreDBUtil";
            ccp.MethodName = "comSelectbySql";
            ccp.ServerParams = new object[] { sql, new ArrayList() };
            ccp.SourceDataTable = new DataTable();
            // The call does not show errors itself; they come back in ReturnCode and ReturnInfo.
            ccp.IfShowErrMsg = false;

            ccp = this.ExecuteQueryToDataTable(ccp, CoreInvokeType.Internal);
            // Either a negative code or any non-empty info counts as failure; throwing lets
            // InitData show the message in its catch.
            if (ccp.ReturnCode < 0 || ccp.ReturnInfo != "")
                throw new Exception(ccp.ReturnInfo);
            return ccp.SourceDataTable;
        }

        //当前行；没有时为null.
        private UltraGridRow GetActiveRow()
        {
            // The grid stand-in has no ActiveRow; its current row (a DataGridView row) has the same
            // index as the row of the bound list.
            if (this.ultraGrid1.CurrentRow == null || this.ultraGrid1.CurrentRow.Index < 0
                || this.ultraGrid1.CurrentRow.Index >= this.ultraGrid1.Rows.Count)
                return null;
            return this.ultraGrid1.Rows[this.ultraGrid1.CurrentRow.Index];
        }

        //打开问题窗口：新增以外需要选中一行，修改只能修改自己提出的问题.
        private void ShowFeedBack(FrmAddorUpFeedBack.DialogType type)
        {
            UltraGridRow ugr = null;
            // Only add works without a selection; the other three types return early when nothing
            // is selected.
            if (type != FrmAddorUpFeedBack.DialogType.AddQuery)
            {
                ugr = this.GetActiveRow();
                if (ugr == null)
                {
                    MessageBox.Show("请选择一条问题记录！");
                    return;
                }
                // Both names are trimmed, so a stored FNAME of "abc " matches the user "abc";
                // handling and viewing skip this check.
                if (type == FrmAddorUpFeedBack.DialogType.EditQQuery
                    && ugr.Cells["FNAME"].Text.Trim() != UserInfo.GetUserName().Trim())
                {
                    MessageBox.Show("只能修改自己提出的问题！");
                    return;
                }
            }

            FrmAddorUpFeedBack frm = new FrmAddorUpFeedBack(ob);
            frm._DialogType = type;
            frm._ugr = ugr;
            frm._QtypeDataTable = this._QtypeDataTable;
            frm._UserDataTable = this._UserDataTable;
            // The static table is passed, so rows the dialog adds or changes there show up in
            // every open list.
            frm._FeedbackDataTable = _FeedBackDataTable;
            frm.StartPosition = FormStartPosition.CenterScreen;
            // Modal: the list waits here until the dialog closes and does not refresh itself
            // afterwards.
            frm.ShowDialog();
        }
        #endregion
    }
}
