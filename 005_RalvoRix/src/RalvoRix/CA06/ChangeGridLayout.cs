/*
 * Lets a user choose which columns of another form's grid are shown, and store the result as named
 * layouts for each user, window and grid. On load, the layout of the grid passed in `_Grid` is
 * copied into ultraGrid1 through the XML file at `_path`. Then one DataTable per band is filled in
 * dataSet1; its single row holds a "True" or "False" string per column, and ultraGrid2 shows one
 * such table at a time as checkbox cards. Checkbox edits flow back through InphaseTwoGrid to show
 * or hide ultraGrid1 columns. Saving writes ultraGrid1's layout to `_path`, compresses the XML
 * text and stores it in core_app_userview; opening a view reverses that. The caller sets the
 * public fields before showing the form and reads `_UseViewID` and `_UseViewName` after it closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
namespace RalvoRix.CA06
{
    public partial class ChangeGridLayout : FrmBase
    {
        #region 成员
        /// <summary>
        /// 当前用户编码
        /// </summary>
        public string _UserCode = "";
        /// <summary>
        /// 当前窗体名称
        /// </summary>
        public string _WindowsID = "";
        /// <summary>
        /// 当前表格名称
        /// </summary>
        public string _GirdName = "";
        /// <summary>
        /// Host form that carries every database call here (ExecuteQuery2, ExecuteQuery,
        /// ExecuteNonQuery, ExecuteNoQuery). GetUserViewList uses it during Load, so it must be set
        /// before the form is shown.
        /// </summary>
        public FrmBase _frm = null;
        /// <summary>
        /// Grid being configured. Its layout and its Tag are read once, in InitializeGrid. When it
        /// is null, ultraGrid1 keeps its own empty layout.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid _Grid;

        /// <summary>
        /// Read in InitializeGridSelect by band index and column key. A column hidden here gets no
        /// checkbox. It must have at least as many bands as ultraGrid1 and every ultraGrid1 column
        /// key in each band, or the indexer throws and Load shows the message.
        /// </summary>
        public UltraGridLayout _defaultLayout;
        Hashtable _OrigionHeaderClickAction = new Hashtable();
        Hashtable _OrigionHeaderMove = new Hashtable();

        /// <summary>
        /// View name to view ID for the views listed in listBox1. Filled by GetUserViewList and
        /// used by save, open, use and delete to turn the typed name into an ID.
        /// </summary>
        public System.Collections.Hashtable _htNameID = new System.Collections.Hashtable();

        /// <summary>
        /// View ID to view name, the reverse of `_htNameID`. InitializeGrid uses it to turn
        /// `_Grid.Tag` into the name shown in the text editor.
        /// </summary>
        public System.Collections.Hashtable _htIDName = new System.Collections.Hashtable();
 
        /// <summary>
        /// Name to ID for rows under the reserved view name, which GetUserViewList keeps out of
        /// listBox1. Lookups fall back to this table when the name is not in `_htNameID`.
        /// </summary>
        public System.Collections.Hashtable _htNameID_hide = new System.Collections.Hashtable();
 
        /// <summary>
        /// ID to name for the reserved rows, filled alongside `_htNameID_hide`.
        /// </summary>
        public System.Collections.Hashtable _htIDName_hide = new System.Collections.Hashtable();


        /// <summary>
        /// 临时view.xml存放路径
        /// </summary>
        public string _path = System.Windows.Forms.Application.StartupPath + "\\Layout\\temp.xml";
        /// <summary>
        /// 最终被使用的视图编码
        /// </summary>
        public string _UseViewID = "";

        /// <summary>
        /// Name of the view whose ID is in `_UseViewID`. btnUseThisView_Click sets the two
        /// together, and btnDeleteView_Click clears both when the view in use is deleted.
        /// </summary>
        public string _UseViewName = "";
        #endregion

        #region 窗体的基本方法
        public ChangeGridLayout()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The order matters. The view list is loaded first so `_htIDName` is filled before
        /// InitializeGrid looks up `_Grid.Tag`. The grid layout is copied before
        /// InitializeGridSelect reads ultraGrid1's bands. An exception in any step shows its
        /// message, and the later steps are not run.
        /// </summary>
        private void ChangeGridLayout_Load(object sender, EventArgs e)
        {
            try
            {
                GetUserViewList();
                InitializeGrid();
                // These tables are only cleared here, so each load starts with them empty.
                _OrigionHeaderClickAction.Clear();
                _OrigionHeaderMove.Clear();
                this.InitializeGridSelect();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示");
            }
        }
        #endregion

        /// <summary>
        /// Builds the checkbox model. For band i, table i gets one string column per eligible
        /// ultraGrid1 column, with a default of "True" if that column is visible now and "False" if
        /// not. One row is then added so it takes those defaults. Example: keys ID (visible), NAME
        /// (hidden) and Column1 give Table1 the columns ID="True" and NAME="False". The designer
        /// creates three tables, so bands beyond the third have no table.
        /// </summary>
        private void InitializeGridSelect()
        {
            if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count > 0)
            {
                int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid1.DisplayLayout.Bands[i].Columns)
                    {
                         // Skips columns already hidden in `_defaultLayout` and any key containing
                         // COLUMN or RELATION, compared in upper case. These get no checkbox, and
                         // InphaseTwoGrid never touches them.
                         if (_defaultLayout.Bands[i].Columns[gridColumn.Key].Hidden == true || gridColumn.Key.ToString().ToUpper().Contains("COLUMN") || gridColumn.Key.ToString().ToUpper().Contains("RELATION"))  //20110113  添加没有设置显示，不进行操作
                        {
                            continue;
                        }
                        DataColumn myColumn = new DataColumn();
                        myColumn.ColumnName = gridColumn.Key;
                        myColumn.Caption = gridColumn.Header.Caption;
                        if (gridColumn.Hidden == false)
                        {
                            // Stored as strings, not booleans. InphaseTwoGrid compares the
                            // upper-cased text with "TRUE".
                            myColumn.DefaultValue = "True";
                        }
                        else
                        {
                            myColumn.DefaultValue = "False";
                        }
                        dataSet1.Tables[i].Columns.Add(myColumn);
                    }
                    // Exactly one row per table. Every other method reads and writes `Rows[0]`.
                    DataRow myRow = dataSet1.Tables[i].NewRow();
                    dataSet1.Tables[i].Rows.Add(myRow);
                }
            }
            // Styles ultraGrid2, then binds the first band's table by calling the first layer
            // handler directly with null arguments.
            ultraGrid2.DisplayLayout.Bands[0].CardSettings.ShowCaption = false;
            SetGridStyle(ultraGrid2);
            ultraGrid2.DisplayLayout.Override.ActiveRowAppearance.BackColor = SystemColors.Info;
            ultraGrid2.DisplayLayout.Override.HeaderAppearance.BackColor = Color.LightSteelBlue;
            ultraGrid2.DisplayLayout.Override.HeaderAppearance.BackColor2 = Color.LightSteelBlue;
            btnFristLay_Click(null, null);
        }

        /// <summary>
        /// 设置表格所有列的宽度、时间格式、日期列只读
        /// </summary>
        public void SetGridStyle(UltraGrid gird)
        {
            // Width rule: a DateTime column is set to 120 px, gets the format "yyyy-MM-dd
            // HH:mm:ss" and is made read-only. Any other column gets caption length × 13 + 6, so
            // the caption "Name" (4 characters) gives 58 px.
            gird.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            gird.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            // A count is never negative, so only the null test can skip the loop.
            if (gird.DisplayLayout.Bands != null && gird.DisplayLayout.Bands.Count >= 0)
            {
                int band_count = gird.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in gird.DisplayLayout.Bands[i].Columns)
                    {
                        if (gridColumn.DataType == typeof(System.DateTime))
                        {
                            gridColumn.Header.Column.Width = 120;
                            gridColumn.Format = "yyyy-MM-dd HH:mm:ss";
                            gridColumn.CellActivation = Activation.NoEdit;
                        }
                        else
                        {
                            gridColumn.Width = gridColumn.Header.Caption.Length * 13 + 6;
                        }
                        // Hides a column only when its caption is longer than six characters and
                        // starts with COLUMN in any case. "Column12" is hidden; "Column" alone
                        // stays visible.
                        if (gridColumn.Header.Caption.ToString().Length > 6 && gridColumn.Header.Caption.ToString().Substring(0, 6).ToUpper() == "COLUMN") //20110113 当字段名为COLUMN时，隐藏该栏
                        {
                            gridColumn.Hidden = true;
                        }
                        // Key CHOOSE, in any case, gets a fixed light-yellow cell background.
                        if (gridColumn.Header.Column.Key.ToString().ToUpper() == "CHOOSE")
                        {
                            gridColumn.CellAppearance.BackColor = Color.FromArgb(254, 234, 163);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据用户选择，加载右侧的布局表格
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                // Copies the layout through the XML file: the source grid saves to `_path` and
                // ultraGrid1 loads the same file. ReDoEditorComponent then reassigns the columns'
                // editor components from the source grid.
                if (_Grid != null)
                {
                    try
                    {
                        _Grid.DisplayLayout.SaveAsXml(_path);
                        ultraGrid1.DisplayLayout.LoadFromXml(_path);
                        ReDoEditorComponent(_Grid, ultraGrid1);
                    }
                    catch (Exception ex)
                    {
                        // Shows the error in the name box, but the next line overwrites it
                        // whenever the Tag lookup succeeds.
                        ultraTextEditor1.Text = ex.Message.ToString();
                    }
                    // Puts the name of the view whose ID is in `_Grid.Tag` into the editor, so
                    // save and open act on that view by default. A null or unknown Tag throws
                    // here, and the outer empty catch leaves the editor text as it was.
                    ultraTextEditor1.Text = _htIDName[_Grid.Tag.ToString()].ToString();
                }
            }
            catch { }
        }

        /// <summary>
        /// 复制表格控件中的列编辑属性到另一个表格
        /// </summary>
        /// <param name="origrid"></param>
        /// <param name="aimgrid"></param>
        public void ReDoEditorComponent(UltraGrid origrid, UltraGrid aimgrid)
        {
            try
            {
                // Runs only when both grids have the same band count. Target columns are found by
                // key; a key missing in the target throws, and the empty catch ends the rest of
                // the copy. The same component object is assigned to both grids' columns.
                if (origrid.DisplayLayout.Bands != null && aimgrid != null && origrid.DisplayLayout.Bands.Count >= 0 && origrid.DisplayLayout.Bands.Count == aimgrid.DisplayLayout.Bands.Count)
                {
                    int band_count = origrid.DisplayLayout.Bands.Count;
                    for (int i = 0; i < band_count; i++)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in origrid.DisplayLayout.Bands[i].Columns)
                        {
                            if (gridColumn.EditorComponent != null)
                            {
                                aimgrid.DisplayLayout.Bands[i].Columns[gridColumn.Key].EditorComponent = gridColumn.EditorComponent;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 得到当前用户的所有方案
        /// </summary>
        public void GetUserViewList()
        {
            // All four tables and the list are emptied first. Save and delete call this again, and
            // Hashtable.Add throws on a key that is already present.
            _htNameID.Clear();
            _htIDName.Clear();

            _htNameID_hide.Clear();
            _htIDName_hide.Clear();
            listBox1.Items.Clear();                                                                                                   
            string errInfo = "";
            string sql = " select ID,VIEWNAME from core_app_userview where (userid={" + _UserCode + "} and WindowID={" + _WindowsID + "} and GridName={" + _GirdName + "}) or (WindowID={" + _WindowsID + "} and GridName={" + _GirdName + "}) and viewname ='www.beldafen.com'";
            DataSet ds = _frm.ExecuteQuery2("RalvoRix.Util.CoreDBUtil", "comSelectbySqlList", sql, out errInfo);
            if (dshasrow(ds) == true)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows whose lower-cased name equals the reserved name go only to the hidden
                    // tables. All other rows are listed and mapped. Two returned rows with the
                    // same name make Add throw, which ends the reload.
                    if (dr["VIEWNAME"].ToString().ToLower() != "www.beldafen.com")
                    {
                        _htNameID.Add(dr["VIEWNAME"].ToString(), dr["ID"].ToString());
                        _htIDName.Add(dr["ID"].ToString(), dr["VIEWNAME"].ToString());
                        listBox1.Items.Add(dr["VIEWNAME"].ToString());
                    }
                    else
                    {
                        _htNameID_hide.Add(dr["VIEWNAME"].ToString(), dr["ID"].ToString());
                        _htIDName_hide.Add(dr["ID"].ToString(), dr["VIEWNAME"].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// 隐藏所选列(将选取的列DataSet.table.row置为true)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHideSelectedColumn_Click(object sender, EventArgs e)
        {
            try
            {
                // For each selected header in any band, hides the column and sets its checkbox
                // cell to "False" so ultraGrid2 agrees. Columns that got no checkbox in
                // InitializeGridSelect throw in the inner try, and that error is ignored.
                if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count >= 0)
                {
                    int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                    for (int i = 0; i < band_count; i++)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid1.DisplayLayout.Bands[i].Columns)
                        {
                            if (gridColumn.Header.Selected == true)
                            {
                                gridColumn.Hidden = true;
                                try
                                {
                                    dataSet1.Tables[i].Rows[0][gridColumn.Key] = "False";
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 显示所有列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowAllColumn_Click(object sender, EventArgs e)
        {
            // Turns off card view on ultraGrid1's first band and resets its card settings before
            // the columns are shown.
            if (ultraGrid1.DisplayLayout.Bands[0].CardView == true)
            {
                ultraGrid1.DisplayLayout.Bands[0].CardView = false;
                ultraGrid1.DisplayLayout.Bands[0].CardSettings.Reset();
            }
            // Sets "True" only in the table ultraGrid2 shows now, which is the selected layer. The
            // other layers keep their values.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid2.DisplayLayout.Bands[0].Columns)
            {
                ultraGrid2.Rows[0].Cells[gridColumn.Key].Value = "True";
            }
            // Commits the cell values to the bound DataTable, since InphaseTwoGrid reads the
            // table, not the grid cells.
            ultraGrid2.UpdateData();
            //更新sourcegrid
            InphaseTwoGrid();
        }

        /// <summary>
        /// Clears the red header colour set by ultraGrid1_AfterSelectChange, so the colour is not
        /// written into the saved layout XML.
        /// </summary>
        private void TakeOffSelectColumnColor()
        {
            if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count >= 0)
            {
                int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid1.DisplayLayout.Bands[i].Columns)
                    {
                        gridColumn.Header.Appearance.BackColor = Color.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every column's value list in ultraGrid1 before saving. The live grid loses them
        /// too, not only the saved layout.
        /// </summary>
        private void TakeOffValueList()
        {
            if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count >= 0)
            {
                int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid1.DisplayLayout.Bands[i].Columns)
                    {
                        gridColumn.ValueList = null;
                    }
                }
            }
        }

        /// <summary>
        /// 保存当前的视图方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveView_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops the save before anything is written.
            if (ultraTextEditor1.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("请输入方案名！", "提示");
                return;
            }
            #region 保存到xml路径
            //当存储到设计值时，取消绝色
            TakeOffSelectColumnColor();
            //消除所有列的valuelist
            TakeOffValueList();

            try
            {
                // If the first save fails, the code assumes the Layout folder is missing, creates
                // it and saves again. A second failure is not caught here.
                ultraGrid1.DisplayLayout.SaveAsXml(_path);
            }
            catch
            {
                System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\Layout");
                ultraGrid1.DisplayLayout.SaveAsXml(_path);
            }
            // The layout XML text read back from the file is what gets compressed and stored.
            string designdetail = System.IO.File.ReadAllText(_path);
            #endregion 保存到xml路径
            // Only user code "1" may save under the reserved view name. The check runs after the
            // XML has already been written to `_path`.
            if (_UserCode != "1")
            {
                if (ultraTextEditor1.Text.Trim() == "www.beldafen.com")
                {
                    System.Windows.Forms.MessageBox.Show("只有管理员才有配置该视图的权限，请用管理员账号登陆！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            #region 保存到数据库
            //判断视图方案名是否存在
            string sql = " select Count(*) CNT from core_app_userview where userid=? and WINDOWID=? and GRIDNAME=? and VIEWNAME=?";
            // Parameters for the count query, in the order of its ? marks: user, window, grid and
            // trimmed view name.
            ArrayList countAry = new ArrayList();
            countAry.Add(_UserCode);
            countAry.Add(_WindowsID);
            countAry.Add(_GirdName);
            countAry.Add(ultraTextEditor1.Text.Trim());
            CoreClientParam countParam = new CoreClientParam();
            countParam.ServerName = "RalvoRix.Util.CoreDBUtil";
            countParam.MethodName = "comSelectbySql";
            countParam.ServerParams = new object[] { sql, countAry };
            countParam.IfShowErrMsg = false;
            countParam = _frm.ExecuteQuery(countParam, CoreInvokeType.Internal);
            // Nothing is saved, and no message is shown, unless the result is a list whose first
            // item is a Hashtable.
            ArrayList countRows = countParam == null ? null : countParam.ReturnObject as ArrayList;
            if (countRows != null && countRows.Count > 0 && countRows[0] is Hashtable)
            {
                Hashtable countRow = (Hashtable)countRows[0];
                // When a row already exists and the user agrees, the stored layout is overwritten
                // by ID.
                if (Convert.ToInt32(countRow["CNT"].ToString()) > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("方案已存在是否覆盖？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        string insert_sql = @"update core_app_userview t set t.designdetail=? where id=?";
                        byte[] designdetail_byte = Compress(designdetail);
                        ArrayList ary = new ArrayList();
                        ary.Add(designdetail_byte);
                        // The ID comes from the in-memory maps, checked in the visible map first
                        // and then the hidden map, not from the count query. The name must be
                        // present in one of them.
                        if (this._htNameID.Contains(this.ultraTextEditor1.Text.Trim()))
                            ary.Add(_htNameID[this.ultraTextEditor1.Text.Trim()].ToString());
                        else
                            ary.Add(_htNameID_hide[this.ultraTextEditor1.Text.Trim()].ToString());
                        CoreClientParam coreClientParam = new CoreClientParam();
                        coreClientParam.ServerName = "RalvoRix.Util.CoreDBUtil";
                        coreClientParam.MethodName = "comNonQueryForBlobBysql";
                        coreClientParam.ServerParams = new object[] { insert_sql, ary };
                        coreClientParam.IfShowErrMsg = false;
                        coreClientParam = _frm.ExecuteNonQuery(coreClientParam, CoreInvokeType.Internal);
                        // Reloads the maps and the list so they match the table after the write.
                        GetUserViewList();
                    }
                }
                else
                {
                    // The new ID is one more than the largest numeric ID, or 1 when the table is
                    // empty; IDs 7 and 12 give 13. The values follow the ? order: user, window,
                    // grid, name, compressed layout.
                    string insert_sql = @"insert into core_app_userview
                                  (ID,userid, windowid, gridname, viewname, designdetail)
                                values
                                  ((select nvl(max(to_number(id)),0)+1 from core_app_userview),?,?,?,?,?)";
                    byte[] designdetail_byte = Compress(designdetail);
                    ArrayList ary = new ArrayList();
                    ary.Add(_UserCode);
                    ary.Add(_WindowsID);
                    ary.Add(_GirdName);
                    ary.Add(ultraTextEditor1.Text.Trim());
                    ary.Add(designdetail_byte);
                    CoreClientParam coreClientParam = new CoreClientParam();
                    coreClientParam.ServerName = "RalvoRix.Util.CoreDBUtil";
                    coreClientParam.MethodName = "comNonQueryForBlobBysql";
                    coreClientParam.ServerParams = new object[] { insert_sql, ary };
                    coreClientParam.IfShowErrMsg = false;
                    coreClientParam = _frm.ExecuteNonQuery(coreClientParam, CoreInvokeType.Internal);
                    GetUserViewList();
                }
                #endregion
            }
        }

        /// <summary>
        /// 打开选中的方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenView_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads the stored layout for the named view by ID.
                string sql = " select id,designdetail from core_app_userview where id=?";

                #region 以一个ISqlExecutor执行

                ArrayList ary = new ArrayList();
                // Looks up the name in the visible map, then in the hidden map. A name in neither
                // map passes a null ID.
                ary.Add(_htNameID[ultraTextEditor1.Text.Trim()] ?? _htNameID_hide[ultraTextEditor1.Text.Trim()]);

                CoreClientParam coreClientParam = new CoreClientParam();
                coreClientParam.ServerName = "RalvoRix.Util.CoreDBUtil";
                coreClientParam.MethodName = "comSelectbySql";
                coreClientParam.ServerParams = new object[] { sql, ary };
                coreClientParam.IfShowErrMsg = false;
                coreClientParam = this._frm.ExecuteQuery(coreClientParam, CoreInvokeType.Internal);

                #endregion
                if (coreClientParam != null)
                {
                    // Takes the first returned row; its column key is the upper-case DESIGNDETAIL.
                    // An empty result throws and is reported as an open failure.
                    Hashtable ht = ((ArrayList)coreClientParam.ReturnObject)[0] as Hashtable;
                    // The stored bytes are decompressed into the temp XML file, then loaded into
                    // ultraGrid1. dataSet1 is not rebuilt, so the checkboxes keep their earlier
                    // values.
                    WriteViewToXml(_path, DeCompress((byte[])ht["DESIGNDETAIL"]));
                    SetUserView(ultraGrid1, _path, "");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("打开方案失败：" + ex.Message, "提示");
            }

        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the selected name into the editor, which the buttons read. With no
                // selection, for example after the list is reloaded, SelectedItem is null and the
                // error is ignored.
                ultraTextEditor1.Text = listBox1.SelectedItem.ToString();
            }

            catch { }
        }

        private void btnUseThisView_Click(object sender, EventArgs e)
        {
            try
            {
                if (ultraTextEditor1.Text.Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("请选择一个方案！", "提示");
                    return;
                }
                // Uses the untrimmed text, unlike save and open. A name in neither map makes the
                // hidden lookup yield null, the ToString throws, and the empty catch leaves the
                // form open with no result set.
                if (this._htNameID.Contains(this.ultraTextEditor1.Text))
                    _UseViewID = _htNameID[this.ultraTextEditor1.Text].ToString();
                else
                    _UseViewID = _htNameID_hide[this.ultraTextEditor1.Text].ToString();
                _UseViewName = this.ultraTextEditor1.Text;
                // Closing is the only output. The caller reads `_UseViewID` and `_UseViewName`
                // afterwards.
                Close();
            }
            catch { }
        }

        #region 测试用
        private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Only header selection changes repaint headers. In every band, selected headers turn
            // red and all others go back to the default colour, which also feeds the hide-selected
            // button visually.
            if (e.Type.Name == "ColumnHeader")
            {
                if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count >= 0)
                {
                    int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                    for (int i = 0; i < band_count; i++)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid1.DisplayLayout.Bands[i].Columns)
                        {
                            if (gridColumn.Header.Selected == true)
                            {
                                gridColumn.Header.Appearance.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                gridColumn.Header.Appearance.BackColor = Color.Empty;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        private void btnDeleteView_Click(object sender, EventArgs e)
        {
            // The reserved view may be deleted only by user code "1". This check runs before the
            // empty-name check.
            if (_UserCode != "1" && ultraTextEditor1.Text.Trim() == "www.beldafen.com")
            {
                System.Windows.Forms.MessageBox.Show("只有管理员才有删除该视图的权限，请用管理员账号登陆！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (ultraTextEditor1.Text.Trim() == "")
            {
                MessageBox.Show("请选择要删除的方案号", "提示");
                return;
            }
            if (System.Windows.Forms.MessageBox.Show("确认要删除该方案吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Deleting the reserved view takes its ID from the hidden map; any other name uses
                // the visible map.
                if (ultraTextEditor1.Text == "www.beldafen.com")
                {
                    string errInfo = "";
                    string sql = "delete from core_app_userview t where t.id={" + _htNameID_hide[ultraTextEditor1.Text.Trim()] + "}";
                    _frm.ExecuteNoQuery("RalvoRix.Util.CoreDBUtil", "comNonQueryForBlobBysql", sql, out errInfo);
                    GetUserViewList();
                    // If the deleted view is the one chosen for use, the result fields are cleared
                    // so the caller does not receive a deleted ID.
                    if (_UseViewName == ultraTextEditor1.Text)
                    {
                        _UseViewID = "";
                        _UseViewName = "";
                    }
                    ultraTextEditor1.Text = "";
                }
                else
                {
                    string errInfo = "";
                    string sql = "delete from core_app_userview t where t.id={" + _htNameID[ultraTextEditor1.Text.Trim()] + "}";
                    _frm.ExecuteNoQuery("RalvoRix.Util.CoreDBUtil", "comNonQueryForBlobBysql", sql, out errInfo);
                    GetUserViewList();
                    if (_UseViewName == ultraTextEditor1.Text)
                    {
                        _UseViewID = "";
                        _UseViewName = "";
                    }
                    ultraTextEditor1.Text = "";
                }
            }
        }

        /// <summary>
        /// 层切换功能实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFristLay_Click(object sender, EventArgs e)
        {
            // Binds the first band's checkbox table to ultraGrid2 as a single card with checkbox
            // cells. The second and third layer handlers do the same for tables 1 and 2; with
            // fewer tables the grid is unbound.
            if (dataSet1.Tables.Count >= 1)
            {
                ultraGrid2.DataSource = dataSet1.Tables[0];
                ultraGrid2.DisplayLayout.Bands[0].CardView = true;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid2.DisplayLayout.Bands[0].Columns)
                {
                    gridColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                }
            }
            else
            {
                ultraGrid2.DataSource = null;
            }
        }

        private void btnSecondLay_Click(object sender, EventArgs e)
        {
            if (dataSet1.Tables.Count >= 2)
            {
                ultraGrid2.DataSource = dataSet1.Tables[1];
                ultraGrid2.DisplayLayout.Bands[0].CardView = true;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid2.DisplayLayout.Bands[0].Columns)
                {
                    gridColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                }
            }
            else
            {
                ultraGrid2.DataSource = null;
            }
        }

        private void btnThirdLay_Click(object sender, EventArgs e)
        {
            if (dataSet1.Tables.Count >= 3)
            {
                ultraGrid2.DataSource = dataSet1.Tables[2];
                ultraGrid2.DisplayLayout.Bands[0].CardView = true;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in ultraGrid2.DisplayLayout.Bands[0].Columns)
                {
                    gridColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                }
            }
            else
            {
                ultraGrid2.DataSource = null;
            }
        }

        private void InphaseTwoGrid()
        {
            // Commits any cell still being edited to the DataTable before it is read.
            ultraGrid2.UpdateData();
            if (ultraGrid1.DisplayLayout.Bands != null && ultraGrid1.DisplayLayout.Bands.Count >= 0)
            {
                int band_count = ultraGrid1.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    foreach (DataColumn gridColumn in dataSet1.Tables[i].Columns)
                    {
                        // A "TRUE" value, in any case, shows the matching ultraGrid1 column; any
                        // other value hides it. Example: NAME="False" hides NAME. Columns without
                        // a checkbox are left as they are.
                        if (dataSet1.Tables[i].Rows[0][gridColumn.ColumnName].ToString().ToUpper() == ("TRUE"))
                        {
                            ultraGrid1.DisplayLayout.Bands[i].Columns[gridColumn.ColumnName].Hidden = false;
                        }
                        else
                        {
                            ultraGrid1.DisplayLayout.Bands[i].Columns[gridColumn.ColumnName].Hidden = true;
                        }
                    }
                }
            }
        }

        private void ultraGrid2_CellChange(object sender, CellEventArgs e)
        {
            // Each checkbox click is applied at once. Columns are then resized and packed by
            // AutoSizeColumn.
            InphaseTwoGrid();
            AutoSizeColumn(ultraGrid1);
        }

        public void SetUserView(UltraGrid gird, string Path)
        {
            // Does nothing when the file is missing, leaving the grid's layout unchanged.
            if (File.Exists(Path) == true)
            {
                gird.DisplayLayout.LoadFromXml(Path);
            }
        }

        public void AutoSizeColumn(UltraGrid grid)
        {
            if (grid.DisplayLayout.Bands != null && grid.DisplayLayout.Bands.Count >= 0)
            {
                int band_count = grid.DisplayLayout.Bands.Count;
                for (int i = 0; i < band_count; i++)
                {
                    int h = 0;
                    // Works per band on the band's full column array, cast to keyed sub-objects so
                    // it can be sorted in place.
                    Infragistics.Shared.IKeyedSubObject[] all_IKeys = grid.DisplayLayout.Bands[i].Columns.All as Infragistics.Shared.IKeyedSubObject[];
                    Array.Sort(all_IKeys, delegate(Infragistics.Shared.IKeyedSubObject s1, Infragistics.Shared.IKeyedSubObject s2)
                    {
                        // Orders the columns by their current row-layout X origin.
                        return ((s1 as UltraGridColumn).RowLayoutColumnInfo.OriginX.CompareTo((s2 as UltraGridColumn).RowLayoutColumnInfo.OriginX));
                    });
                    foreach (Infragistics.Shared.IKeyedSubObject IKey in all_IKeys)
                    {
                        UltraGridColumn gridColumn = IKey as UltraGridColumn;
                        gridColumn.PerformAutoResize(5);
                        // Reassigns origins 0, 2, 4 and so on in sorted order, keeping relative
                        // order but closing gaps. Origins 4, 0, 9 become 2, 0, 4.
                        gridColumn.RowLayoutColumnInfo.OriginX = h;
                        h += 2;
                    }
                }
            }
        }

        private void PropertyEditorShowOrNot(bool show)
        {
            // Showing the panel also expands it; hiding it collapses it.
            ultraExpandableGroupBox3.Visible = show;
            ultraExpandableGroupBox3.Expanded = show;
        }

        private void 自动调整列宽ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoSizeColumn(ultraGrid1);
        }

        private void ultraTextEditor1_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change. When the text equals "admin", a RuntimeModifyIdentify
            // dialog opens modally. Only if its `_mima` equals "admin" is the panel holding
            // propertyGrid1 (bound to ultraGrid1 in the designer) shown. Typing "exit" hides it
            // again.
            if (ultraTextEditor1.Text == "admin")
            {
                RuntimeModifyIdentify rmi = new RuntimeModifyIdentify();
                rmi.StartPosition = FormStartPosition.CenterScreen;
                rmi.ShowDialog();
                if (rmi._mima != "")
                {
                    if (rmi._mima == "admin")
                    {
                        PropertyEditorShowOrNot(true);
                    }
                }
            }
            if (ultraTextEditor1.Text == "exit")
            {
                PropertyEditorShowOrNot(false);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer enables this timer with a 2000 ms interval. Its first tick only
            // switches it off.
            timer1.Enabled = false;
        }

        private bool _shiftpresseed = false;

        private void ChangeGridLayout_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is on, so the form sees Shift before the focused control does. While
            // Shift is held, the flag is true and the title shows a hint; KeyUp resets both.
            if (e.KeyCode == Keys.ShiftKey)
            {
                _shiftpresseed = true;
                this.Text = "当按下左shift键配置显示某个字段时，可以让它排列到表格最后";
            }
        }

        private void ChangeGridLayout_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                _shiftpresseed = false;
                this.Text = "配置我的表格方案";
            }
        }

        private void ChangeGridLayout_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
