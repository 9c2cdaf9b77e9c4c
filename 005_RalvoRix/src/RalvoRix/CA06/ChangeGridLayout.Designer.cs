namespace RalvoRix.CA06
{
    partial class ChangeGridLayout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Table1", -1);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeGridLayout));
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.自动调整列宽ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveView = new Infragistics.Win.Misc.UltraButton();
            this.btnHideSelectedColumn = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDeleteView = new Infragistics.Win.Misc.UltraButton();
            this.btnUseThisView = new Infragistics.Win.Misc.UltraButton();
            this.btnShowAllColumn = new Infragistics.Win.Misc.UltraButton();
            this.btnOpenView = new Infragistics.Win.Misc.UltraButton();
            this.btnFristLay = new Infragistics.Win.Misc.UltraButton();
            this.btnSecondLay = new Infragistics.Win.Misc.UltraButton();
            this.btnThirdLay = new Infragistics.Win.Misc.UltraButton();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataTable2 = new System.Data.DataTable();
            this.dataTable3 = new System.Data.DataTable();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ultraExpandableGroupBox2 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBox3 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox2)).BeginInit();
            this.ultraExpandableGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).BeginInit();
            this.ultraExpandableGroupBox3.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(380, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(231, 573);
            this.ultraGrid1.TabIndex = 0;
            this.ultraGrid1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.自动调整列宽ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
            // 
            // 自动调整列宽ToolStripMenuItem
            // 
            this.自动调整列宽ToolStripMenuItem.Name = "自动调整列宽ToolStripMenuItem";
            this.自动调整列宽ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.自动调整列宽ToolStripMenuItem.Text = "自动调整列宽";
            this.自动调整列宽ToolStripMenuItem.Click += new System.EventHandler(this.自动调整列宽ToolStripMenuItem_Click);
            // 
            // btnSaveView
            // 
            this.btnSaveView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnSaveView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveView.Location = new System.Drawing.Point(90, 102);
            this.btnSaveView.Name = "btnSaveView";
            this.btnSaveView.Size = new System.Drawing.Size(81, 44);
            this.btnSaveView.TabIndex = 1;
            this.btnSaveView.Text = "保存方案";
            this.btnSaveView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSaveView.Click += new System.EventHandler(this.btnSaveView_Click);
            // 
            // btnHideSelectedColumn
            // 
            this.btnHideSelectedColumn.AcceptsFocus = false;
            this.btnHideSelectedColumn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnHideSelectedColumn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHideSelectedColumn.Location = new System.Drawing.Point(5, 54);
            this.btnHideSelectedColumn.Name = "btnHideSelectedColumn";
            this.btnHideSelectedColumn.Size = new System.Drawing.Size(81, 44);
            this.btnHideSelectedColumn.TabIndex = 1;
            this.btnHideSelectedColumn.Text = "隐藏所选列";
            this.btnHideSelectedColumn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnHideSelectedColumn.Click += new System.EventHandler(this.btnHideSelectedColumn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.ultraTextEditor1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(177, 567);
            this.panel1.TabIndex = 2;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 177);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(177, 388);
            this.listBox1.TabIndex = 7;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // ultraTextEditor1
            // 
            this.ultraTextEditor1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraTextEditor1.Location = new System.Drawing.Point(0, 156);
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.Size = new System.Drawing.Size(177, 21);
            this.ultraTextEditor1.TabIndex = 9;
            this.ultraTextEditor1.TextChanged += new System.EventHandler(this.ultraTextEditor1_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeleteView);
            this.panel2.Controls.Add(this.btnUseThisView);
            this.panel2.Controls.Add(this.btnHideSelectedColumn);
            this.panel2.Controls.Add(this.btnShowAllColumn);
            this.panel2.Controls.Add(this.btnSaveView);
            this.panel2.Controls.Add(this.btnOpenView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(177, 156);
            this.panel2.TabIndex = 8;
            // 
            // btnDeleteView
            // 
            this.btnDeleteView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnDeleteView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteView.Location = new System.Drawing.Point(90, 8);
            this.btnDeleteView.Name = "btnDeleteView";
            this.btnDeleteView.Size = new System.Drawing.Size(81, 42);
            this.btnDeleteView.TabIndex = 8;
            this.btnDeleteView.Text = "删除方案";
            this.btnDeleteView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnDeleteView.Click += new System.EventHandler(this.btnDeleteView_Click);
            // 
            // btnUseThisView
            // 
            this.btnUseThisView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnUseThisView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUseThisView.Location = new System.Drawing.Point(5, 8);
            this.btnUseThisView.Name = "btnUseThisView";
            this.btnUseThisView.Size = new System.Drawing.Size(81, 42);
            this.btnUseThisView.TabIndex = 7;
            this.btnUseThisView.Text = "使用方案";
            this.btnUseThisView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnUseThisView.Click += new System.EventHandler(this.btnUseThisView_Click);
            // 
            // btnShowAllColumn
            // 
            this.btnShowAllColumn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnShowAllColumn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowAllColumn.Location = new System.Drawing.Point(90, 54);
            this.btnShowAllColumn.Name = "btnShowAllColumn";
            this.btnShowAllColumn.Size = new System.Drawing.Size(81, 44);
            this.btnShowAllColumn.TabIndex = 1;
            this.btnShowAllColumn.Text = "显示所有列";
            this.btnShowAllColumn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnShowAllColumn.Click += new System.EventHandler(this.btnShowAllColumn_Click);
            // 
            // btnOpenView
            // 
            this.btnOpenView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnOpenView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenView.Location = new System.Drawing.Point(5, 102);
            this.btnOpenView.Name = "btnOpenView";
            this.btnOpenView.Size = new System.Drawing.Size(81, 44);
            this.btnOpenView.TabIndex = 6;
            this.btnOpenView.Text = "打开方案";
            this.btnOpenView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnOpenView.Click += new System.EventHandler(this.btnOpenView_Click);
            // 
            // btnFristLay
            // 
            appearance1.BackColor = System.Drawing.Color.SkyBlue;
            appearance1.BorderColor = System.Drawing.Color.LightSeaGreen;
            appearance1.BorderColor2 = System.Drawing.Color.MediumTurquoise;
            appearance1.TextVAlignAsString = "Middle";
            this.btnFristLay.Appearance = appearance1;
            this.btnFristLay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnFristLay.Location = new System.Drawing.Point(-1, 1);
            this.btnFristLay.Name = "btnFristLay";
            this.btnFristLay.Size = new System.Drawing.Size(60, 31);
            this.btnFristLay.TabIndex = 10;
            this.btnFristLay.Text = "第1层";
            this.btnFristLay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnFristLay.Click += new System.EventHandler(this.btnFristLay_Click);
            // 
            // btnSecondLay
            // 
            appearance2.BackColor = System.Drawing.Color.SkyBlue;
            appearance2.BorderColor = System.Drawing.Color.LightSeaGreen;
            appearance2.BorderColor2 = System.Drawing.Color.MediumTurquoise;
            appearance2.TextVAlignAsString = "Middle";
            this.btnSecondLay.Appearance = appearance2;
            this.btnSecondLay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnSecondLay.Location = new System.Drawing.Point(59, 1);
            this.btnSecondLay.Name = "btnSecondLay";
            this.btnSecondLay.Size = new System.Drawing.Size(60, 31);
            this.btnSecondLay.TabIndex = 10;
            this.btnSecondLay.Text = "第2层";
            this.btnSecondLay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnSecondLay.Click += new System.EventHandler(this.btnSecondLay_Click);
            // 
            // btnThirdLay
            // 
            appearance3.BackColor = System.Drawing.Color.SkyBlue;
            appearance3.BorderColor = System.Drawing.Color.LightSeaGreen;
            appearance3.BorderColor2 = System.Drawing.Color.MediumTurquoise;
            appearance3.TextVAlignAsString = "Middle";
            this.btnThirdLay.Appearance = appearance3;
            this.btnThirdLay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VistaButton;
            this.btnThirdLay.Location = new System.Drawing.Point(119, 1);
            this.btnThirdLay.Name = "btnThirdLay";
            this.btnThirdLay.Size = new System.Drawing.Size(60, 31);
            this.btnThirdLay.TabIndex = 10;
            this.btnThirdLay.Text = "第3层";
            this.btnThirdLay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnThirdLay.Click += new System.EventHandler(this.btnThirdLay_Click);
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.DataSource = this.dataSet1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid2.DisplayLayout.Appearance = appearance4;
            ultraGridBand1.CardSettings.LabelWidth = 102;
            ultraGridBand1.CardSettings.Width = 59;
            ultraGridBand1.CardView = true;
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.ultraGrid2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid2.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.ultraGrid2.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid2.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid2.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid2.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.ultraGrid2.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.ultraGrid2.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            this.ultraGrid2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid2.DisplayLayout.Override.CellAppearance = appearance11;
            this.ultraGrid2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid2.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.ultraGrid2.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.ultraGrid2.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid2.DisplayLayout.Override.RowAppearance = appearance14;
            this.ultraGrid2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid2.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.ultraGrid2.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid2.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid2.Location = new System.Drawing.Point(0, 33);
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.Size = new System.Drawing.Size(180, 534);
            this.ultraGrid2.TabIndex = 3;
            this.ultraGrid2.Text = "ultraGrid2";
            this.ultraGrid2.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid2_CellChange);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1,
            this.dataTable2,
            this.dataTable3});
            // 
            // dataTable1
            // 
            this.dataTable1.TableName = "Table1";
            // 
            // dataTable2
            // 
            this.dataTable2.TableName = "Table2";
            // 
            // dataTable3
            // 
            this.dataTable3.TableName = "Table3";
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(380, 573);
            this.ultraExpandableGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.LeftInsideBorder;
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(380, 573);
            this.ultraExpandableGroupBox1.TabIndex = 11;
            this.ultraExpandableGroupBox1.Text = "点击靠左左";
            this.ultraExpandableGroupBox1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraExpandableGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.panel3);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.panel1);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 3);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(357, 567);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ultraGrid2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(177, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(180, 567);
            this.panel3.TabIndex = 11;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnFristLay);
            this.panel4.Controls.Add(this.btnThirdLay);
            this.panel4.Controls.Add(this.btnSecondLay);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(180, 33);
            this.panel4.TabIndex = 4;
            // 
            // ultraExpandableGroupBox2
            // 
            this.ultraExpandableGroupBox2.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ultraExpandableGroupBox2.ExpandedSize = new System.Drawing.Size(0, 0);
            this.ultraExpandableGroupBox2.Location = new System.Drawing.Point(543, -85);
            this.ultraExpandableGroupBox2.Name = "ultraExpandableGroupBox2";
            this.ultraExpandableGroupBox2.Size = new System.Drawing.Size(200, 185);
            this.ultraExpandableGroupBox2.TabIndex = 12;
            this.ultraExpandableGroupBox2.Text = "ultraExpandableGroupBox2";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(194, 163);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // ultraExpandableGroupBox3
            // 
            this.ultraExpandableGroupBox3.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.ultraExpandableGroupBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraExpandableGroupBox3.ExpandedSize = new System.Drawing.Size(281, 573);
            appearance16.TextVAlignAsString = "Top";
            this.ultraExpandableGroupBox3.HeaderAppearance = appearance16;
            this.ultraExpandableGroupBox3.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightInsideBorder;
            this.ultraExpandableGroupBox3.Location = new System.Drawing.Point(611, 0);
            this.ultraExpandableGroupBox3.Name = "ultraExpandableGroupBox3";
            this.ultraExpandableGroupBox3.Size = new System.Drawing.Size(281, 573);
            this.ultraExpandableGroupBox3.TabIndex = 12;
            this.ultraExpandableGroupBox3.Text = "高级属性性";
            this.ultraExpandableGroupBox3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraExpandableGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            this.ultraExpandableGroupBox3.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.propertyGrid1);
            this.ultraExpandableGroupBoxPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(20, 3);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(258, 567);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.SelectedObject = this.ultraGrid1;
            this.propertyGrid1.Size = new System.Drawing.Size(258, 567);
            this.propertyGrid1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(608, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 573);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ChangeGridLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 573);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ultraGrid1);
            this.Controls.Add(this.ultraExpandableGroupBox3);
            this.Controls.Add(this.ultraExpandableGroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ChangeGridLayout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.StatusCustomInfo = "F1:用户视图 F2:表格拖选统计";
            this.Text = "配置我的表格视图";
            this.Load += new System.EventHandler(this.ChangeGridLayout_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChangeGridLayout_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ChangeGridLayout_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeGridLayout_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox2)).EndInit();
            this.ultraExpandableGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).EndInit();
            this.ultraExpandableGroupBox3.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private Infragistics.Win.Misc.UltraButton btnSaveView;
        private Infragistics.Win.Misc.UltraButton btnHideSelectedColumn;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btnOpenView;
        private Infragistics.Win.Misc.UltraButton btnShowAllColumn;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private Infragistics.Win.Misc.UltraButton btnUseThisView;
        private Infragistics.Win.Misc.UltraButton btnDeleteView;
        public Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dataTable1;
        private System.Data.DataTable dataTable2;
        private Infragistics.Win.Misc.UltraButton btnFristLay;
        private Infragistics.Win.Misc.UltraButton btnSecondLay;
        private Infragistics.Win.Misc.UltraButton btnThirdLay;
        private System.Data.DataTable dataTable3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox2;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox3;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 自动调整列宽ToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
    }
}
