namespace RalvoRix.CA02
{
    partial class FrmOption
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group ultraListBarGroup1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item ultraListBarItem1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item ultraListBarItem2 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item ultraListBarItem3 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item ultraListBarItem4 = new Infragistics.Win.UltraWinListBar.Item();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOption));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnClearHisWin = new Infragistics.Win.Misc.UltraButton();
            this.uceAppRightMenuFlag = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uneAppRightMenuNum = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label3 = new System.Windows.Forms.Label();
            this.uceExpandLevel = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chkIsTreeFunMenu = new System.Windows.Forms.CheckBox();
            this.chkIsMultiSystem = new System.Windows.Forms.CheckBox();
            this.uceShowTreeMenu = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceCheckDate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uceIFOnline = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.mtbIP4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.mtbIP3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.mtbIP2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.mtbIP1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.mtbPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cmbLayOut = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uceShowTitle = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ulSelectLoginPage = new Infragistics.Win.Misc.UltraLabel();
            this.uceSelectLoginPage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.uneScheHisDay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.uceShowSchedule = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceShowOrgTree = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnEditPasswd = new Infragistics.Win.Misc.UltraButton();
            this.uteNewPasswd1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uteNewPasswd = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uteCurrPasswd = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btnClearHisLogin = new Infragistics.Win.Misc.UltraButton();
            this.uceIFSavePasswd = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceShowUserInfo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceUserOrder = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.uteUserName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uceUserGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.utcMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ulbrMain = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceAppRightMenuFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAppRightMenuNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceExpandLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowTreeMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceCheckDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceIFOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceSelectLoginPage)).BeginInit();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uneScheHisDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowOrgTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteNewPasswd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteNewPasswd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteCurrPasswd)).BeginInit();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceIFSavePasswd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowUserInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUserOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcMain)).BeginInit();
            this.utcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControl1.Controls.Add(this.btnClearHisWin);
            this.ultraTabPageControl1.Controls.Add(this.uceAppRightMenuFlag);
            this.ultraTabPageControl1.Controls.Add(this.uneAppRightMenuNum);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(438, 415);
            // 
            // btnClearHisWin
            // 
            appearance1.TextVAlignAsString = "Top";
            this.btnClearHisWin.Appearance = appearance1;
            this.btnClearHisWin.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.btnClearHisWin.Location = new System.Drawing.Point(17, 164);
            this.btnClearHisWin.Name = "btnClearHisWin";
            this.btnClearHisWin.Size = new System.Drawing.Size(106, 23);
            this.btnClearHisWin.TabIndex = 22;
            this.btnClearHisWin.Text = "清空历史记录";
            this.btnClearHisWin.Click += new System.EventHandler(this.btnClearHisWin_Click);
            // 
            // uceAppRightMenuFlag
            // 
            this.uceAppRightMenuFlag.Location = new System.Drawing.Point(17, 91);
            this.uceAppRightMenuFlag.Name = "uceAppRightMenuFlag";
            this.uceAppRightMenuFlag.Size = new System.Drawing.Size(120, 20);
            this.uceAppRightMenuFlag.TabIndex = 1;
            this.uceAppRightMenuFlag.Text = "记录历史界面";
            this.uceAppRightMenuFlag.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // uneAppRightMenuNum
            // 
            this.uneAppRightMenuNum.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uneAppRightMenuNum.Location = new System.Drawing.Point(87, 127);
            this.uneAppRightMenuNum.Name = "uneAppRightMenuNum";
            this.uneAppRightMenuNum.Size = new System.Drawing.Size(120, 19);
            this.uneAppRightMenuNum.TabIndex = 3;
            this.uneAppRightMenuNum.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 20);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(430, 31);
            this.ultraGroupBox1.TabIndex = 4;
            this.ultraGroupBox1.Text = "菜单设置";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.WindowsVista;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(17, 130);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(54, 16);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "记录数量";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControl2.Controls.Add(this.label3);
            this.ultraTabPageControl2.Controls.Add(this.uceExpandLevel);
            this.ultraTabPageControl2.Controls.Add(this.chkIsTreeFunMenu);
            this.ultraTabPageControl2.Controls.Add(this.chkIsMultiSystem);
            this.ultraTabPageControl2.Controls.Add(this.uceShowTreeMenu);
            this.ultraTabPageControl2.Controls.Add(this.uceCheckDate);
            this.ultraTabPageControl2.Controls.Add(this.txtServerName);
            this.ultraTabPageControl2.Controls.Add(this.label1);
            this.ultraTabPageControl2.Controls.Add(this.uceIFOnline);
            this.ultraTabPageControl2.Controls.Add(this.mtbIP4);
            this.ultraTabPageControl2.Controls.Add(this.mtbIP3);
            this.ultraTabPageControl2.Controls.Add(this.mtbIP2);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel6);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel5);
            this.ultraTabPageControl2.Controls.Add(this.mtbIP1);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl2.Controls.Add(this.mtbPort);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(438, 415);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(143, 241);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "展开级别：";
            // 
            // uceExpandLevel
            // 
            this.uceExpandLevel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uceExpandLevel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.uceExpandLevel.Location = new System.Drawing.Point(214, 237);
            this.uceExpandLevel.Name = "uceExpandLevel";
            this.uceExpandLevel.Size = new System.Drawing.Size(87, 21);
            this.uceExpandLevel.TabIndex = 18;
            // 
            // chkIsTreeFunMenu
            // 
            this.chkIsTreeFunMenu.AutoSize = true;
            this.chkIsTreeFunMenu.Location = new System.Drawing.Point(17, 319);
            this.chkIsTreeFunMenu.Name = "chkIsTreeFunMenu";
            this.chkIsTreeFunMenu.Size = new System.Drawing.Size(144, 16);
            this.chkIsTreeFunMenu.TabIndex = 17;
            this.chkIsTreeFunMenu.Text = "是否按功能显示树菜单";
            this.chkIsTreeFunMenu.UseVisualStyleBackColor = true;
            // 
            // chkIsMultiSystem
            // 
            this.chkIsMultiSystem.AutoSize = true;
            this.chkIsMultiSystem.Location = new System.Drawing.Point(17, 281);
            this.chkIsMultiSystem.Name = "chkIsMultiSystem";
            this.chkIsMultiSystem.Size = new System.Drawing.Size(144, 16);
            this.chkIsMultiSystem.TabIndex = 16;
            this.chkIsMultiSystem.Text = "是否显示为多系统菜单";
            this.chkIsMultiSystem.UseVisualStyleBackColor = true;
            // 
            // uceShowTreeMenu
            // 
            this.uceShowTreeMenu.Location = new System.Drawing.Point(17, 239);
            this.uceShowTreeMenu.Name = "uceShowTreeMenu";
            this.uceShowTreeMenu.Size = new System.Drawing.Size(120, 20);
            this.uceShowTreeMenu.TabIndex = 15;
            this.uceShowTreeMenu.Text = "显示树菜单";
            this.uceShowTreeMenu.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // uceCheckDate
            // 
            this.uceCheckDate.Location = new System.Drawing.Point(17, 200);
            this.uceCheckDate.Name = "uceCheckDate";
            this.uceCheckDate.Size = new System.Drawing.Size(120, 20);
            this.uceCheckDate.TabIndex = 14;
            this.uceCheckDate.Text = "系统对时";
            this.uceCheckDate.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(96, 124);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(100, 21);
            this.txtServerName.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "服务名";
            // 
            // uceIFOnline
            // 
            this.uceIFOnline.Location = new System.Drawing.Point(17, 165);
            this.uceIFOnline.Name = "uceIFOnline";
            this.uceIFOnline.Size = new System.Drawing.Size(120, 20);
            this.uceIFOnline.TabIndex = 11;
            this.uceIFOnline.Text = "联机工作";
            this.uceIFOnline.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mtbIP4
            // 
            this.mtbIP4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP4.Location = new System.Drawing.Point(195, 88);
            this.mtbIP4.MaskInput = "nnn";
            this.mtbIP4.MaxValue = 255;
            this.mtbIP4.MinValue = 0;
            this.mtbIP4.Name = "mtbIP4";
            this.mtbIP4.PromptChar = ' ';
            this.mtbIP4.Size = new System.Drawing.Size(27, 19);
            this.mtbIP4.TabIndex = 3;
            this.mtbIP4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.mtbIP4.ValueChanged += new System.EventHandler(this.mtbIP4_ValueChanged);
            // 
            // mtbIP3
            // 
            this.mtbIP3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP3.Location = new System.Drawing.Point(162, 88);
            this.mtbIP3.MaskInput = "nnn";
            this.mtbIP3.MaxValue = 255;
            this.mtbIP3.MinValue = 0;
            this.mtbIP3.Name = "mtbIP3";
            this.mtbIP3.PromptChar = ' ';
            this.mtbIP3.Size = new System.Drawing.Size(27, 19);
            this.mtbIP3.TabIndex = 2;
            this.mtbIP3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.mtbIP3.ValueChanged += new System.EventHandler(this.mtbIP3_ValueChanged);
            // 
            // mtbIP2
            // 
            this.mtbIP2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP2.Location = new System.Drawing.Point(129, 88);
            this.mtbIP2.MaskInput = "nnn";
            this.mtbIP2.MaxValue = 255;
            this.mtbIP2.MinValue = 0;
            this.mtbIP2.Name = "mtbIP2";
            this.mtbIP2.PromptChar = ' ';
            this.mtbIP2.Size = new System.Drawing.Size(27, 19);
            this.mtbIP2.TabIndex = 1;
            this.mtbIP2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.mtbIP2.ValueChanged += new System.EventHandler(this.mtbIP2_ValueChanged);
            // 
            // ultraLabel6
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.Appearance = appearance7;
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Location = new System.Drawing.Point(189, 93);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel6.TabIndex = 10;
            this.ultraLabel6.Text = ".";
            // 
            // ultraLabel5
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = appearance8;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(155, 92);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel5.TabIndex = 9;
            this.ultraLabel5.Text = ".";
            // 
            // mtbIP1
            // 
            this.mtbIP1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP1.Location = new System.Drawing.Point(96, 88);
            this.mtbIP1.MaskInput = "nnn";
            this.mtbIP1.MaxValue = 255;
            this.mtbIP1.MinValue = 0;
            this.mtbIP1.Name = "mtbIP1";
            this.mtbIP1.PromptChar = ' ';
            this.mtbIP1.Size = new System.Drawing.Size(27, 19);
            this.mtbIP1.TabIndex = 0;
            this.mtbIP1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.mtbIP1.ValueChanged += new System.EventHandler(this.mtbIP1_ValueChanged);
            // 
            // ultraLabel4
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = appearance9;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(122, 93);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel4.TabIndex = 8;
            this.ultraLabel4.Text = ".";
            // 
            // mtbPort
            // 
            this.mtbPort.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbPort.Location = new System.Drawing.Point(260, 88);
            this.mtbPort.MaskInput = "nnnnn";
            this.mtbPort.MaxValue = 65535;
            this.mtbPort.MinValue = 0;
            this.mtbPort.Name = "mtbPort";
            this.mtbPort.PromptChar = ' ';
            this.mtbPort.Size = new System.Drawing.Size(41, 19);
            this.mtbPort.TabIndex = 4;
            this.mtbPort.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(229, 91);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel3.TabIndex = 8;
            this.ultraLabel3.Text = "端口";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(17, 91);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(79, 16);
            this.ultraLabel2.TabIndex = 7;
            this.ultraLabel2.Text = "服务器IP地址";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Location = new System.Drawing.Point(3, 20);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(430, 31);
            this.ultraGroupBox2.TabIndex = 5;
            this.ultraGroupBox2.Text = "系统设置";
            this.ultraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.WindowsVista;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.cmbLayOut);
            this.ultraTabPageControl3.Controls.Add(this.label2);
            this.ultraTabPageControl3.Controls.Add(this.uceShowTitle);
            this.ultraTabPageControl3.Controls.Add(this.ulSelectLoginPage);
            this.ultraTabPageControl3.Controls.Add(this.uceSelectLoginPage);
            this.ultraTabPageControl3.Controls.Add(this.ultraLabel11);
            this.ultraTabPageControl3.Controls.Add(this.ultraPanel2);
            this.ultraTabPageControl3.Controls.Add(this.uneScheHisDay);
            this.ultraTabPageControl3.Controls.Add(this.ultraLabel10);
            this.ultraTabPageControl3.Controls.Add(this.uceShowSchedule);
            this.ultraTabPageControl3.Controls.Add(this.uceShowOrgTree);
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox3);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(438, 415);
            // 
            // cmbLayOut
            // 
            this.cmbLayOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayOut.FormattingEnabled = true;
            this.cmbLayOut.Location = new System.Drawing.Point(121, 321);
            this.cmbLayOut.Name = "cmbLayOut";
            this.cmbLayOut.Size = new System.Drawing.Size(121, 20);
            this.cmbLayOut.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 327);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "主界面图片布局：";
            // 
            // uceShowTitle
            // 
            this.uceShowTitle.Checked = true;
            this.uceShowTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uceShowTitle.Location = new System.Drawing.Point(10, 240);
            this.uceShowTitle.Name = "uceShowTitle";
            this.uceShowTitle.Size = new System.Drawing.Size(120, 20);
            this.uceShowTitle.TabIndex = 27;
            this.uceShowTitle.Text = "显示项目标题";
            this.uceShowTitle.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ulSelectLoginPage
            // 
            this.ulSelectLoginPage.AutoSize = true;
            this.ulSelectLoginPage.Location = new System.Drawing.Point(21, 151);
            this.ulSelectLoginPage.Name = "ulSelectLoginPage";
            this.ulSelectLoginPage.Size = new System.Drawing.Size(79, 16);
            this.ulSelectLoginPage.TabIndex = 26;
            this.ulSelectLoginPage.Text = "标准登录界面";
            // 
            // uceSelectLoginPage
            // 
            this.uceSelectLoginPage.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uceSelectLoginPage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "0";
            valueListItem1.DisplayText = "界面一";
            valueListItem2.DataValue = "1";
            valueListItem2.DisplayText = "界面二";
            valueListItem3.DataValue = "2";
            valueListItem3.DisplayText = "界面三";
            this.uceSelectLoginPage.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.uceSelectLoginPage.Location = new System.Drawing.Point(112, 96);
            this.uceSelectLoginPage.Name = "uceSelectLoginPage";
            this.uceSelectLoginPage.Size = new System.Drawing.Size(118, 21);
            this.uceSelectLoginPage.TabIndex = 25;
            this.uceSelectLoginPage.ValueChanged += new System.EventHandler(this.uceSelectLoginPage_ValueChanged);
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.AutoSize = true;
            this.ultraLabel11.Location = new System.Drawing.Point(21, 100);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(85, 16);
            this.ultraLabel11.TabIndex = 24;
            this.ultraLabel11.Text = "登录界面选择:";
            // 
            // ultraPanel2
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ultraPanel2.Appearance = appearance2;
            this.ultraPanel2.Location = new System.Drawing.Point(10, 206);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(418, 3);
            this.ultraPanel2.TabIndex = 23;
            // 
            // uneScheHisDay
            // 
            this.uneScheHisDay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uneScheHisDay.Location = new System.Drawing.Point(253, 286);
            this.uneScheHisDay.Name = "uneScheHisDay";
            this.uneScheHisDay.Size = new System.Drawing.Size(75, 19);
            this.uneScheHisDay.TabIndex = 16;
            this.uneScheHisDay.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.AutoSize = true;
            this.ultraLabel10.Location = new System.Drawing.Point(117, 287);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(140, 16);
            this.ultraLabel10.TabIndex = 15;
            this.ultraLabel10.Text = "日历历史数据保留天数：";
            // 
            // uceShowSchedule
            // 
            this.uceShowSchedule.Checked = true;
            this.uceShowSchedule.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uceShowSchedule.Location = new System.Drawing.Point(148, 240);
            this.uceShowSchedule.Name = "uceShowSchedule";
            this.uceShowSchedule.Size = new System.Drawing.Size(120, 20);
            this.uceShowSchedule.TabIndex = 14;
            this.uceShowSchedule.Text = "显示功能树";
            this.uceShowSchedule.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uceShowSchedule.Visible = false;
            // 
            // uceShowOrgTree
            // 
            this.uceShowOrgTree.Checked = true;
            this.uceShowOrgTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uceShowOrgTree.Location = new System.Drawing.Point(10, 283);
            this.uceShowOrgTree.Name = "uceShowOrgTree";
            this.uceShowOrgTree.Size = new System.Drawing.Size(90, 20);
            this.uceShowOrgTree.TabIndex = 13;
            this.uceShowOrgTree.Text = "显示日历";
            this.uceShowOrgTree.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Location = new System.Drawing.Point(3, 20);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(430, 31);
            this.ultraGroupBox3.TabIndex = 6;
            this.ultraGroupBox3.Text = "界面设置";
            this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.WindowsVista;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.btnEditPasswd);
            this.ultraTabPageControl4.Controls.Add(this.uteNewPasswd1);
            this.ultraTabPageControl4.Controls.Add(this.uteNewPasswd);
            this.ultraTabPageControl4.Controls.Add(this.uteCurrPasswd);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel14);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel13);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel12);
            this.ultraTabPageControl4.Controls.Add(this.ultraPanel1);
            this.ultraTabPageControl4.Controls.Add(this.btnClearHisLogin);
            this.ultraTabPageControl4.Controls.Add(this.uceIFSavePasswd);
            this.ultraTabPageControl4.Controls.Add(this.uceShowUserInfo);
            this.ultraTabPageControl4.Controls.Add(this.uceUserOrder);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel8);
            this.ultraTabPageControl4.Controls.Add(this.uteUserName);
            this.ultraTabPageControl4.Controls.Add(this.uceUserGroup);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel9);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel7);
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox4);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(438, 415);
            // 
            // btnEditPasswd
            // 
            appearance3.TextVAlignAsString = "Top";
            this.btnEditPasswd.Appearance = appearance3;
            this.btnEditPasswd.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.btnEditPasswd.Location = new System.Drawing.Point(283, 232);
            this.btnEditPasswd.Name = "btnEditPasswd";
            this.btnEditPasswd.Size = new System.Drawing.Size(106, 23);
            this.btnEditPasswd.TabIndex = 29;
            this.btnEditPasswd.Text = "修改用户密码";
            this.btnEditPasswd.Click += new System.EventHandler(this.btnEditPasswd_Click);
            // 
            // uteNewPasswd1
            // 
            this.uteNewPasswd1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uteNewPasswd1.Location = new System.Drawing.Point(271, 185);
            this.uteNewPasswd1.Name = "uteNewPasswd1";
            this.uteNewPasswd1.PasswordChar = '*';
            this.uteNewPasswd1.Size = new System.Drawing.Size(118, 21);
            this.uteNewPasswd1.TabIndex = 25;
            // 
            // uteNewPasswd
            // 
            this.uteNewPasswd.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uteNewPasswd.Location = new System.Drawing.Point(271, 133);
            this.uteNewPasswd.Name = "uteNewPasswd";
            this.uteNewPasswd.PasswordChar = '*';
            this.uteNewPasswd.Size = new System.Drawing.Size(118, 21);
            this.uteNewPasswd.TabIndex = 24;
            // 
            // uteCurrPasswd
            // 
            this.uteCurrPasswd.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uteCurrPasswd.Location = new System.Drawing.Point(271, 83);
            this.uteCurrPasswd.Name = "uteCurrPasswd";
            this.uteCurrPasswd.PasswordChar = '*';
            this.uteCurrPasswd.Size = new System.Drawing.Size(118, 21);
            this.uteCurrPasswd.TabIndex = 23;
            // 
            // ultraLabel14
            // 
            this.ultraLabel14.AutoSize = true;
            this.ultraLabel14.Location = new System.Drawing.Point(206, 190);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel14.TabIndex = 28;
            this.ultraLabel14.Text = "确认密码：";
            // 
            // ultraLabel13
            // 
            this.ultraLabel13.AutoSize = true;
            this.ultraLabel13.Location = new System.Drawing.Point(206, 137);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel13.TabIndex = 27;
            this.ultraLabel13.Text = "修改密码：";
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.AutoSize = true;
            this.ultraLabel12.Location = new System.Drawing.Point(206, 87);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel12.TabIndex = 26;
            this.ultraLabel12.Text = "当前密码：";
            // 
            // ultraPanel1
            // 
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ultraPanel1.Appearance = appearance4;
            this.ultraPanel1.Location = new System.Drawing.Point(7, 275);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(418, 3);
            this.ultraPanel1.TabIndex = 22;
            // 
            // btnClearHisLogin
            // 
            appearance5.TextVAlignAsString = "Top";
            this.btnClearHisLogin.Appearance = appearance5;
            this.btnClearHisLogin.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.btnClearHisLogin.Location = new System.Drawing.Point(147, 328);
            this.btnClearHisLogin.Name = "btnClearHisLogin";
            this.btnClearHisLogin.Size = new System.Drawing.Size(106, 23);
            this.btnClearHisLogin.TabIndex = 21;
            this.btnClearHisLogin.Text = "清空用户密码";
            this.btnClearHisLogin.Click += new System.EventHandler(this.btnClearHisLogin_Click);
            // 
            // uceIFSavePasswd
            // 
            this.uceIFSavePasswd.Enabled = false;
            this.uceIFSavePasswd.Location = new System.Drawing.Point(31, 331);
            this.uceIFSavePasswd.Name = "uceIFSavePasswd";
            this.uceIFSavePasswd.Size = new System.Drawing.Size(120, 20);
            this.uceIFSavePasswd.TabIndex = 20;
            this.uceIFSavePasswd.Text = "保存用户密码";
            this.uceIFSavePasswd.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // uceShowUserInfo
            // 
            this.uceShowUserInfo.Checked = true;
            this.uceShowUserInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uceShowUserInfo.Location = new System.Drawing.Point(31, 293);
            this.uceShowUserInfo.Name = "uceShowUserInfo";
            this.uceShowUserInfo.Size = new System.Drawing.Size(120, 20);
            this.uceShowUserInfo.TabIndex = 19;
            this.uceShowUserInfo.Text = "显示用户信息";
            this.uceShowUserInfo.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // uceUserOrder
            // 
            this.uceUserOrder.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uceUserOrder.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.uceUserOrder.Location = new System.Drawing.Point(79, 186);
            this.uceUserOrder.Name = "uceUserOrder";
            this.uceUserOrder.Size = new System.Drawing.Size(118, 21);
            this.uceUserOrder.TabIndex = 18;
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Location = new System.Drawing.Point(31, 190);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(35, 16);
            this.ultraLabel8.TabIndex = 17;
            this.ultraLabel8.Text = "班次:";
            // 
            // uteUserName
            // 
            this.uteUserName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uteUserName.Enabled = false;
            this.uteUserName.Location = new System.Drawing.Point(79, 83);
            this.uteUserName.Name = "uteUserName";
            this.uteUserName.Size = new System.Drawing.Size(118, 21);
            this.uteUserName.TabIndex = 16;
            // 
            // uceUserGroup
            // 
            this.uceUserGroup.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uceUserGroup.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.uceUserGroup.Location = new System.Drawing.Point(79, 133);
            this.uceUserGroup.Name = "uceUserGroup";
            this.uceUserGroup.Size = new System.Drawing.Size(118, 21);
            this.uceUserGroup.TabIndex = 15;
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.AutoSize = true;
            this.ultraLabel9.Location = new System.Drawing.Point(31, 88);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(42, 16);
            this.ultraLabel9.TabIndex = 14;
            this.ultraLabel9.Text = "用户：";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Location = new System.Drawing.Point(31, 137);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(35, 16);
            this.ultraLabel7.TabIndex = 10;
            this.ultraLabel7.Text = "班组:";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Location = new System.Drawing.Point(3, 20);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(430, 31);
            this.ultraGroupBox4.TabIndex = 7;
            this.ultraGroupBox4.Text = "界面设置";
            this.ultraGroupBox4.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.WindowsVista;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(420, 442);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 31);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(519, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 31);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // utcMain
            // 
            appearance6.BackColor = System.Drawing.Color.White;
            this.utcMain.Appearance = appearance6;
            this.utcMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utcMain.Controls.Add(this.ultraTabPageControl1);
            this.utcMain.Controls.Add(this.ultraTabPageControl2);
            this.utcMain.Controls.Add(this.ultraTabPageControl3);
            this.utcMain.Controls.Add(this.ultraTabPageControl4);
            this.utcMain.Location = new System.Drawing.Point(174, 12);
            this.utcMain.Name = "utcMain";
            this.utcMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utcMain.Size = new System.Drawing.Size(438, 415);
            this.utcMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007;
            this.utcMain.TabIndex = 5;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "tab3";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "tab4";
            this.utcMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(438, 415);
            // 
            // ulbrMain
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            this.ulbrMain.Appearance = appearance16;
            this.ulbrMain.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulbrMain.GroupHeadersVisible = false;
            ultraListBarItem1.LargeImageIndex = 0;
            ultraListBarItem1.Text = "菜单设置";
            ultraListBarItem2.LargeImageIndex = 1;
            ultraListBarItem2.Text = "系统设置";
            ultraListBarItem3.LargeImageIndex = 2;
            ultraListBarItem3.Text = "界面设置";
            ultraListBarItem4.LargeImageIndex = 3;
            ultraListBarItem4.Text = "用户设置";
            ultraListBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            ultraListBarItem1,
            ultraListBarItem2,
            ultraListBarItem3,
            ultraListBarItem4});
            ultraListBarGroup1.Text = "设置";
            this.ulbrMain.Groups.AddRange(new Infragistics.Win.UltraWinListBar.Group[] {
            ultraListBarGroup1});
            this.ulbrMain.LargeImageList = this.imageList1;
            this.ulbrMain.Location = new System.Drawing.Point(12, 12);
            this.ulbrMain.Name = "ulbrMain";
            this.ulbrMain.Size = new System.Drawing.Size(156, 415);
            this.ulbrMain.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.ulbrMain.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ulbrMain_ItemSelected);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "044.png");
            this.imageList1.Images.SetKeyName(1, "060.png");
            this.imageList1.Images.SetKeyName(2, "068.png");
            this.imageList1.Images.SetKeyName(3, "079.png");
            // 
            // FrmOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 479);
            this.Controls.Add(this.ulbrMain);
            this.Controls.Add(this.utcMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项";
            this.Load += new System.EventHandler(this.FrmOption_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceAppRightMenuFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneAppRightMenuNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceExpandLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowTreeMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceCheckDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceIFOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceSelectLoginPage)).EndInit();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uneScheHisDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowOrgTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uteNewPasswd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteNewPasswd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteCurrPasswd)).EndInit();
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceIFSavePasswd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceShowUserInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUserOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uteUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceUserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utcMain)).EndInit();
            this.utcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl utcMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinListBar.UltraListBar ulbrMain;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceAppRightMenuFlag;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneAppRightMenuNum;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbPort;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceIFOnline;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceShowSchedule;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceShowOrgTree;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneScheHisDay;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceUserGroup;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteUserName;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceUserOrder;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceShowUserInfo;
        private Infragistics.Win.Misc.UltraButton btnClearHisLogin;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceIFSavePasswd;
        private Infragistics.Win.Misc.UltraButton btnClearHisWin;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceSelectLoginPage;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ulSelectLoginPage;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteNewPasswd1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteNewPasswd;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor uteCurrPasswd;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraButton btnEditPasswd;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceCheckDate;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceShowTitle;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceShowTreeMenu;
        private System.Windows.Forms.CheckBox chkIsMultiSystem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbLayOut;
        private System.Windows.Forms.CheckBox chkIsTreeFunMenu;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceExpandLevel;

        public bool isclear = false;
        public Infragistics.Win.Misc.UltraExpandableGroupBox uegMenuTree = null;
    }
}
