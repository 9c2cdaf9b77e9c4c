namespace RalvoRix.CA02
{
    partial class FrmMain
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab1 = new Infragistics.Win.UltraWinToolbars.RibbonTab("tope");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup1 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ginfo");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup2 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("gope");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup3 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("gpanel");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool1");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool1");
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.MainTab = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this._FrmMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.MainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataTable2 = new System.Data.DataTable();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MainTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            this.SuspendLayout();
            // 
            // MainTab
            // 
            this.MainTab.MdiParent = this;
            this.MainTab.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.MainTab.ViewStyle = Infragistics.Win.UltraWinTabbedMdi.ViewStyle.OneNote;
            this.MainTab.TabActivated += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.MainTab_TabActivated);
            // 
            // _FrmMain_Toolbars_Dock_Area_Left
            // 
            this._FrmMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmMain_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._FrmMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 158);
            this._FrmMain_Toolbars_Dock_Area_Left.Name = "_FrmMain_Toolbars_Dock_Area_Left";
            this._FrmMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(8, 278);
            this._FrmMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.MainMenu;
            this._FrmMain_Toolbars_Dock_Area_Left.UseAppStyling = false;
            // 
            // MainMenu
            // 
            this.MainMenu.DesignerFlags = 1;
            this.MainMenu.DockWithinContainer = this;
            this.MainMenu.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            ribbonTab1.Caption = "";
            ribbonGroup1.Caption = "用户信息";
            ribbonGroup1.Visible = false;
            ribbonGroup2.Caption = "操作";
            ribbonGroup2.Visible = false;
            ribbonGroup3.Caption = "查询";
            controlContainerTool1.InstanceProps.Width = 700;
            ribbonGroup3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool1});
            ribbonGroup3.Visible = false;
            ribbonTab1.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup1,
            ribbonGroup2,
            ribbonGroup3});
            this.MainMenu.Ribbon.NonInheritedRibbonTabs.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonTab[] {
            ribbonTab1});
            this.MainMenu.Ribbon.Visible = true;
            this.MainMenu.ShowFullMenusDelay = 500;
            controlContainerTool2.SharedPropsInternal.Category = "AppMenu";
            controlContainerTool2.SharedPropsInternal.Width = 700;
            this.MainMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool2});
            this.MainMenu.UseAppStyling = false;
            this.MainMenu.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.MainMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.MainMenu_ToolClick);
            // 
            // _FrmMain_Toolbars_Dock_Area_Right
            // 
            this._FrmMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmMain_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._FrmMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1014, 158);
            this._FrmMain_Toolbars_Dock_Area_Right.Name = "_FrmMain_Toolbars_Dock_Area_Right";
            this._FrmMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(8, 278);
            this._FrmMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.MainMenu;
            this._FrmMain_Toolbars_Dock_Area_Right.UseAppStyling = false;
            // 
            // _FrmMain_Toolbars_Dock_Area_Top
            // 
            this._FrmMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FrmMain_Toolbars_Dock_Area_Top.Name = "_FrmMain_Toolbars_Dock_Area_Top";
            this._FrmMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1022, 158);
            this._FrmMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.MainMenu;
            this._FrmMain_Toolbars_Dock_Area_Top.UseAppStyling = false;
            // 
            // _FrmMain_Toolbars_Dock_Area_Bottom
            // 
            this._FrmMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FrmMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 436);
            this._FrmMain_Toolbars_Dock_Area_Bottom.Name = "_FrmMain_Toolbars_Dock_Area_Bottom";
            this._FrmMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1022, 0);
            this._FrmMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.MainMenu;
            this._FrmMain_Toolbars_Dock_Area_Bottom.UseAppStyling = false;
            // 
            // ultraStatusBar1
            // 
            this.ultraStatusBar1.BorderStylePanel = Infragistics.Win.UIElementBorderStyle.BlueOrnate5;
            this.ultraStatusBar1.Location = new System.Drawing.Point(0, 436);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.Key = "SystemMessage";
            ultraStatusPanel1.MinWidth = 300;
            ultraStatusPanel1.Width = 500;
            appearance1.TextHAlignAsString = "Center";
            ultraStatusPanel2.Appearance = appearance1;
            ultraStatusPanel2.DateTimeFormat = "yy-MM-dd HH:mm:ss";
            ultraStatusPanel2.Key = "TimeInfo";
            ultraStatusPanel2.MinWidth = 130;
            ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
            ultraStatusPanel2.Width = 130;
            ultraStatusPanel3.Key = "UserInfo";
            ultraStatusPanel3.MinWidth = 120;
            ultraStatusPanel3.Width = 120;
            appearance2.TextHAlignAsString = "Right";
            ultraStatusPanel4.Appearance = appearance2;
            ultraStatusPanel4.Key = "CompanyInfo";
            ultraStatusPanel4.Text = "示例科技";
            ultraStatusPanel4.Width = 500;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel() { Key = "custom", Width = 200 }});
            this.ultraStatusBar1.Size = new System.Drawing.Size(1022, 23);
            this.ultraStatusBar1.TabIndex = 5;
            this.ultraStatusBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.OneNote;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1,
            this.dataTable2});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn4,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10});
            this.dataTable1.TableName = "Table1";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "ID";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "KEY";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "CAPTION";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "IMAGE";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "ASSEMBLYNAME";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "LVL";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "PARENT_ID";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "SHOWRIBBON";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "CUSTOMINFO";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "TYPE";
            // 
            // dataTable2
            // 
            this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn12,
            this.dataColumn13});
            this.dataTable2.TableName = "Table2";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "SUID";
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "SPWD";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 459);
            this.Controls.Add(this._FrmMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmMain_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.IsMdiContainer = true;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "示例科技绩效系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.MainTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager MainTab;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmMain_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager MainMenu;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmMain_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmMain_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmMain_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataTable dataTable2;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
	}
}
