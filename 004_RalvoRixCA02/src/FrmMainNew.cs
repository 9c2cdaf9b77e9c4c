/*
 * Runs the main MDI shell of the client. The constructor shows the login dialog, turns the user's
 * permission rows into the DataTable dt, and builds the ribbon menu, the tree menu and the
 * favorites tree from rows linked by ID and PARENT_ID, with levels "1" to "4". Ribbon clicks, tree
 * double-clicks and favorites all end in OpenChildForm, which either activates an open child with
 * the same ID or creates one from a CoreMenuTag, then wires its toolbar delegates back into this
 * form. dt, dtSys and dtFun are shared by the menu, the tree and the permission checks, and ribbon
 * tools are looked up by key, so the saved right-side shortcuts can only be rebuilt after the menu
 * tools exist. After Load, timer1 drives the update check against a downloaded file list and
 * timer2 refreshes the connection panel; closing asks for confirmation, logs off, saves the
 * shortcuts and ends the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Data;
using System.Net;
using System.Windows.Forms;
using RalvoRix.CA06;
using Infragistics.Win;
using Infragistics.Shared;
using System.Threading;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;
using Core.Mes.IBaseInterface;
using RalvoRix.SA06;
using System.Text.RegularExpressions;
using System.IO;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.AppStyling;
using RalvoRix.CD04;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualBasic;
namespace RalvoRix.CA02
{
    public partial class FrmMainNew : FrmBase
    {
        private IContainer components = null;
        /// <summary>
        /// Saved right-side ribbon shortcuts. LoadAppRightMenu creates and loads it, and
        /// SaveAppRightMenu writes it back from uMainMenu while the form closes; it stays null
        /// until the first load.
        /// </summary>
        CoreAppRightMenu carm = null;

        /// <summary>
        /// Log writer instance kept as a field; logging in this class goes through the inherited
        /// WriteLog calls.
        /// </summary>
        CoreWriteLogFile cwl = new CoreWriteLogFile();
        /// <summary>
        /// Child form most recently created by OpenChildForm. GenerateUltraToolBar places the new
        /// toolbar dock areas on this form, so it must be set before that call.
        /// </summary>
        private FrmBase thisform = null;
        /// <summary>
        /// Loop flag for GetDataThread; while it is true the thread keeps refreshing the login time
        /// every 15 seconds.
        /// </summary>
        private bool _bIfGetData = true;


        /// <summary>
        /// dtSys rows drive the system-level grouping; LoadAllSys fills them only when the common
        /// settings report more than one system.
        /// </summary>
        DataTable dtSys = new DataTable();//系统列表
        /// <summary>
        /// dtFun holds every function row, not only the permitted ones; LoadAllFunc fills it when
        /// the tree menu shows all functions.
        /// </summary>
        DataTable dtFun = new DataTable();//功能列表
        /// <summary>
        /// dt is replaced by LoginByUser at each login; permission checks, the ribbon and the
        /// favorites all read it.
        /// </summary>
        DataTable dt = new DataTable();//当前用户系统的功能列表

        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager uMainTab;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar uMainStatus;
        private Panel pnlCaption;
        private PictureBox pcbCaption;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private TreeView MainTree;

        /// <summary>
        /// Navigation child form. DoAppLeftNavigate creates it, and MainTree_AfterSelect reuses it
        /// to show a selected node's children while it is open.
        /// </summary>
        FrmNavigationNew fn = null;

        private Splitter splitter1;
        /// <summary>
        /// Background thread that hands the first update check to the UI thread during Load.
        /// </summary>
        private Thread ThCheckUpd = null;
        /// <summary>
        /// Becomes true once the user postpones an update. From then on each timer1 tick launches
        /// the updater instead of checking again, and StartCheckUpadte chooses the EnfTime
        /// interval.
        /// </summary>
        private bool isUpdate = false;
        /// <summary>
        /// Decides whether FormClosing asks for confirmation. It is cleared just before an
        /// updater-driven close so that close is not blocked by the question.
        /// </summary>
        private bool isOpenMessagebox = true;
        /// <summary>
        /// History of every message sent through WriteInfo, each with its time; the status bar
        /// detail dialog shows this list.
        /// </summary>
        List<OpeDetailInfo> DetailInfoHis = new List<OpeDetailInfo>();
        private TabControl tbInfo;
        private TabPage tabPage1;
        private System.Windows.Forms.Timer timer1;
        private Label lblMessagePrompt;
        private TabPage tabPage2;
        private FrmIMMain frmIMMain1;
        private TabPage tabPage3;
        private TreeView tvFavorites;
        private Panel pnlCaption_Fill_Panel;
        private UltraToolbarsDockArea ultraToolbarsDockArea15;
        private UltraToolbarsManager FormMenu;
        private UltraToolbarsDockArea ultraToolbarsDockArea16;
        private UltraToolbarsDockArea ultraToolbarsDockArea13;
        private UltraToolbarsDockArea ultraToolbarsDockArea14;
        private UltraToolbarsDockArea ultraToolbarsDockArea11;
        private UltraToolbarsDockArea ultraToolbarsDockArea12;
        private UltraToolbarsDockArea ultraToolbarsDockArea3;
        private UltraToolbarsDockArea ultraToolbarsDockArea4;
        private UltraToolbarsDockArea ultraToolbarsDockArea1;
        private UltraToolbarsDockArea ultraToolbarsDockArea2;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsManager uMainMenu;
        private System.Windows.Forms.Timer timer2;
        private UltraToolbarsDockArea ultraToolbarsDockArea5;
        private UltraToolbarsDockArea ultraToolbarsDockArea6;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        /// <summary>
        /// Thread that shows the splash form while the constructor builds the menus; Load closes
        /// the splash and aborts this thread.
        /// </summary>
        private Thread loadingThread;
        /// <summary>
        /// Thread started by StartUpThread that runs the periodic login-time refresh.
        /// </summary>
        private Thread _managerLogionThread;
        /// <summary>
        /// Splash form. It is created on loadingThread, and frmLoadingClose closes it and sets the
        /// field back to null.
        /// </summary>
        private FrmLoading frm;
        /// <summary>
        /// Toolbar manager built by the latest GenerateUltraToolBar call; each call replaces it
        /// with a new manager, and the form it belongs to keeps its own reference in toolMenu.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;

        /// <summary>
        /// After FillAllFuncTree this points at the same table as dtFun.
        /// </summary>
        DataTable dtAllFun = null;
        /// <summary>
        /// Shared tree used by the navigation form. DoAppLeftNavigate sets it to MainTree on first
        /// use, and FillAllFuncTree replaces it with a tree of all functions.
        /// </summary>
        static TreeView AllFuncTree = null;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FrmMainNew()
        {
            // Client options are loaded before login because the login dialog and InitUserInfo
            // both read CoreClientOption.StaticCoreClientOption.
            InitOption();

            //login
            if (!LoginByUser(""))
            {
                // When login is not confirmed, the form is disposed and construction stops before
                // any control is created.
                this.Dispose();
                return;
            }
            // 登录后启动推送回调服务（阻塞于waitForShutdown，故在后台线程）
            new Thread(new ThreadStart(new CoreIceCommunicationService().StartIceServer)) { IsBackground = true }.Start();
            // The splash runs on its own thread so it stays responsive while this thread loads
            // menus and server data; Load closes it later.
            loadingThread = new System.Threading.Thread(new System.Threading.ThreadStart(Loading));
            loadingThread.Name = "系统正在初始化";
            loadingThread.Start();
            // Controls are created only after a successful login, so every step below can use the
            // logged-in user, dt and dtSys.
            InitializeComponent();
            this.SuspendLayout();
            // The left group box holding the menu, favorites and messaging tabs is shown only when
            // the tree menu option is on.
            this.ultraExpandableGroupBox1.Visible = CoreClientOption.StaticCoreClientOption.IsTreeMenu;

            // Measures the whole menu and settings load; the elapsed milliseconds are logged at
            // the end of the constructor.
            System.Diagnostics.Stopwatch watch = new Stopwatch();
            watch.Start();

            // LoadMenuInfo must run first: LoadAppRightMenu adds a shortcut only for keys that
            // already exist among the ribbon tools.
            LoadMenuInfo();
            LoadAppRightMenu();
            // Replaces the built-in texts of the toolbar, tabbed MDI and grid components before
            // any of them are shown to the user.
            InfragisticsCN();
            // Corrects the local clock from the server time when the Systemdate option is on.
            AjustTime();

            // Fills the status bar with the user name, group and shift of the login that just
            // succeeded.
            SetStatusUserInfo();

            //增加即时通讯模块
            if (CoreClientOption.StaticCoreClientOption.IS_HideIM)
            {
                // With instant messaging hidden, its tab is removed and the field is cleared, so
                // later code never reaches the messaging control.
                frmIMMain1 = null;
                tbInfo.TabPages.Remove(tabPage2);
            }
            else
            {
                // The messaging control shares this form's server connection, the login info and
                // the status bar label it uses for prompts.
                frmIMMain1.opebase = ob;
                frmIMMain1.logininfo = UserInfo;
                frmIMMain1.LblPrompt = lblMessagePrompt;
            }
            // With favorites off, their tab is removed and the "Add" entry of the tree context
            // menu is hidden, so nothing can be added to them.
            if (!CoreClientOption.StaticCoreClientOption.IsLoadFavorites)
            {
                tbInfo.TabPages.Remove(tabPage3);
                this.FormMenu.Tools["Add"].SharedProps.Visible = false;
            }
            // Writes the total constructor time in milliseconds taken from the stopwatch above.
            WriteLog("总计耗时:" + watch.ElapsedMilliseconds, "tt", "ss", LogInfoLevel.LOW);
            watch.Reset();
        }
        #endregion
        /// <summary>
        /// Runs on loadingThread. ShowDialog keeps that thread inside the splash form's message
        /// loop until frmLoadingClose closes it or the thread is aborted.
        /// </summary>
        public void Loading()
        {
            this.frm = new FrmLoading();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
        }
        /// <summary>
        /// 展示登录窗口， 通过进入系统，获取菜单功能
        /// </summary>
        /// <returns></returns>
        public bool LoginByUser(string relogin)
        {
            // The relogin argument is passed to the dialog unchanged: the constructor passes an
            // empty string and DoAppLeftReLogin passes "relogin".
            DlgLogin dlgLogin = new DlgLogin(relogin);
            dlgLogin.ShowDialog();

            // Only a Yes result counts as a login; any other result returns false and leaves ob,
            // dt and dtSys as they were.
            if (dlgLogin.result == DialogResult.Yes)
            {
                // The dialog's server connection becomes this form's connection and is handed to
                // child forms and dialogs later.
                this.ob = dlgLogin.ob;
                InitUserInfo();
                // System rows are loaded before the menus are built, since LoadMainMenu and
                // LoadTreeMenu group functions by SYSID when several systems exist.
                if (CoreCommon.coreCommon.IsMultiSystem)
                    LoadAllSys();
                // dt is replaced by the user's permission list converted to a table; the ribbon,
                // the tree greying and the favorites checks all read this new table.
                dt.Clear();
                dt = ConvertToDataTable(UserInfo.GetPurviewList());
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Applies the default group and shift stored for this user ID in the client options.
        /// LoginPage "0" sets both, "1" sets only the group, any other value sets nothing; when
        /// several entries match the same user, the last one wins.
        /// </summary>
        public void InitUserInfo()
        {
            string user = this.UserInfo.GetUserID();
            //读取登录用户默认班组班次的配置文件
            if (CoreClientOption.StaticCoreClientOption.LoginPage == "0" || CoreClientOption.StaticCoreClientOption.LoginPage == "1")
            {
                foreach (OptionUserGroupInfo ug in CoreClientOption.StaticCoreClientOption.UserGroup)
                {
                    if (ug.UserID == user)
                    {
                        this.UserInfo.SetUserGroup(ug.UserGroup);
                    }
                }
            }
            if (CoreClientOption.StaticCoreClientOption.LoginPage == "0")
            {
                foreach (OptionUserOrderInfo uo in CoreClientOption.StaticCoreClientOption.UserOrder)
                {
                    if (uo.UserID == user)
                    {
                        this.UserInfo.SetUserOrder(uo.UserOrder);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the client options only when no shared instance exists yet, so a second call, for
        /// example after relogin, does nothing.
        /// </summary>
        private void InitOption()
        {
            if (CoreClientOption.StaticCoreClientOption == null)
            {
                CoreClientOption cco = new CoreClientOption();
                cco.Load();
                // A failure to read the server configuration is shown in a message box but does
                // not stop start-up.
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
        /// 初始化 菜单及样式
        /// </summary>
        private void Init()
        {
            // Applies the logo, the fixed application menu and the style file in that order; the
            // first exception shows a message, is logged, and skips the steps after it. Load and
            // DoAppLeftReLogin both call it.
            try
            {
                InitLogo();
                InitRibbonAppMenu();
                InitStyle();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.WriteLog(ex.Message, UserInfo.GetUserID(), "", LogInfoLevel.LOW);
            }

        }
        #region FrmMain_Load
        /// <summary>
        /// FrmMain_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_Load(object sender, EventArgs e)
        {

            // Sets the window title from the project name option.
            this.Text = CoreClientOption.StaticCoreClientOption.ProjectName;

            // Flag inherited from FrmBase, cleared before the style is applied in Init.
            isLoadStlye = false;

            // Init runs here, not in the constructor, because the logo and style need the form's
            // controls and ribbon fully created.
            Init();
            // timer2 ticks once per second and keeps the connection panel of the status bar
            // current.
            timer2.Start();

            if (CoreClientOption.StaticCoreClientOption.DetUpdate)
            {
                // When DetUpdate is on, one check is handed from a background thread to the UI
                // thread at once. StartCheckUpadte then starts the periodic timer.
                ThreadStart starter = new ThreadStart(delegate { this.Invoke(new MethodInvoker(doCheckUpd)); });
                ThCheckUpd = new System.Threading.Thread(starter);
                ThCheckUpd.Name = "LoginThread";
                ThCheckUpd.Start();
            }
            // BeginInvoke queues StartCheckUpadte behind the current message, so the periodic
            // timer starts after Load returns.
            if (CoreClientOption.StaticCoreClientOption.DetUpdate)
            {
                MethodInvoker mi = new MethodInvoker(StartCheckUpadte);
                this.BeginInvoke(mi);
            }

            // Opens the navigation child form on start when the option asks for it.
            if (CoreClientOption.StaticCoreClientOption.IsOpentNavigation)
            {
                DoAppLeftNavigate();
            }
            this.ResumeLayout(true);

            // Closes the splash on the UI thread, waits, aborts its thread and shows this form
            // fully; any exception here is ignored so start-up still completes.
            try
            {
                this.Invoke(new MethodInvoker(frmLoadingClose));
                Thread.Sleep(500);
                loadingThread.Abort();
                this.Opacity = 1;
                loadingThread = null;
                Thread.Sleep(500);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Chooses the timer1 interval: EnfTime once the user has postponed an update, DetTime
        /// while the program is still only checking. Both values are used directly as the timer
        /// interval in milliseconds.
        /// </summary>
        private void StartCheckUpadte()
        {
            if (isUpdate)
            {
                this.timer1.Interval = CoreClientOption.StaticCoreClientOption.EnfTime;
            }
            else
            {
                this.timer1.Interval = CoreClientOption.StaticCoreClientOption.DetTime;
            }
            this.timer1.Start();
        }
        /// <summary>
        /// The null check makes a repeated call harmless once the splash has been closed.
        /// </summary>
        private void frmLoadingClose()
        {
            if (this.frm != null)
            {
                this.frm.Close();
                this.frm = null;
            }
        }
        /// <summary>
        /// With an update postponed, the tick launches the updater and closes; otherwise it runs
        /// one more check. If the updater cannot be started, confirmation on close is turned back
        /// on and the timer restarts, so the tick comes again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (isUpdate)
            {
                try
                {
                    // Cleared first so the Close below does not ask the user to confirm the exit.
                    isOpenMessagebox = false;
                    System.Diagnostics.Process.Start(Path.Combine(CoreClientOption.Application_Path, "RalvoRix.AutoUpdate.exe"));
                    this.Close();
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    isOpenMessagebox = true;
                    timer1.Start();
                    MessageBox.Show("检测更新时，执行下载更新程序出错,未找到下载执行文件CoreFS.AutoUpdate.exe");
                    this.WriteLog("检测更新时，执行下载更新程序出错：" + ex.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
                }
            }
            else
            {
                doCheckUpd();
            }
        }

        /// <summary>
        /// Runs one update check and asks the user when it finds newer files. The timer is stopped
        /// while the question is open so ticks do not pile up behind the dialog.
        /// </summary>
        private void doCheckUpd()
        {
            if (downFileAndCheck())
            {
                this.timer1.Stop();
                // Answering No postpones the update: isUpdate is set and the timer is rearmed with
                // EnfTime, so the next tick starts the updater without asking again.
                if (MessageBox.Show("有新的文件需要更新，是否退出系统立即更新？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    MessageBox.Show("系统将在" + CoreClientOption.StaticCoreClientOption.Enf2Time.ToString() + "分钟后强制退出并更新，请保存相关数据！", "提示");
                    isUpdate = true;
                    this.timer1.Interval = CoreClientOption.StaticCoreClientOption.EnfTime;
                    this.timer1.Start();
                    return;
                }

                try
                {
                    // The updater executable is looked up in the application folder; the form then
                    // closes without the confirmation prompt and the application exits.
                    isOpenMessagebox = false;
                    System.Diagnostics.Process.Start(Path.Combine(CoreClientOption.Application_Path, "RalvoRix.AutoUpdate.exe"));
                    this.Close();
                    Application.Exit();
                    this.WriteLog("检测更新时，系统执行下载更新程序成功。", this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
                }
                catch (Exception ex)
                {
                    isOpenMessagebox = true;
                    timer1.Start();
                    MessageBox.Show("检测更新时，执行下载更新程序出错,未找到下载执行文件CoreFS.AutoUpdate.exe");
                    this.WriteLog("检测更新时，执行下载更新程序出错：" + ex.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
                }
                // Reached after the updater could not be started, so checking resumes on the
                // current interval.
                this.timer1.Start();
            }
        }
        /// <summary>
        /// Downloads the remote file list into the application folder and compares each file's
        /// "var" column with the local list, read as integers. For example, a remote var of 5
        /// against a local 3 means an update; equal values do not. A failed download returns false;
        /// a parse error is logged and returns whatever was decided until then, false unless set.
        /// </summary>
        private bool downFileAndCheck()
        {
            bool isNeedUpd = false;

            string localfile = "", remotefile = "";
            // Both file names come back through the ref arguments; when the config file cannot be
            // read they stay empty, the URL is empty too, and the download below fails and returns
            // false.
            string updFileUrl = getLoadUpdateConfigInfo(ref localfile, ref remotefile);

            try
            {
                WebClient remote = new WebClient();
                remote.DownloadFile(updFileUrl, CoreClientOption.Application_Path + "\\" + remotefile);
            }
            catch (Exception err)
            {
                this.WriteLog("检测更新时，下载更新文件列表错误：" + err.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
                return false;
            }

            try
            {
                DataSet dsremote = new DataSet();
                dsremote.ReadXml(CoreClientOption.Application_Path + "\\" + remotefile);

                DataSet local = new DataSet();
                // With no local list at all, every file is treated as new and an update is
                // reported.
                if (System.IO.File.Exists(CoreClientOption.Application_Path + "\\" + localfile))
                {
                    local.ReadXml(CoreClientOption.Application_Path + "\\" + localfile);
                    DataTable dtremote = dsremote.Tables["file"];
                    DataTable dtlocal = local.Tables["file"];
                    // In review mode only the assemblies of the open child forms are compared, and
                    // the method returns as soon as one of them is new or newer.
                    if (CoreClientOption.StaticCoreClientOption.IsReview)
                    {
                        //是否复审程序集，修改时获取当前开启的窗体的文件判断
                        Form[] childforms = this.MdiChildren;
                        foreach (Form mdiChild in childforms)
                        {
                            // An assembly full name has the simple name before the first comma,
                            // followed by version, culture and key; for example "Some.Module,
                            // Version=..." becomes "Some.Module", and ".dll" is then added to look
                            // up its row in both lists.
                            string childFile = mdiChild.GetType().Assembly.FullName;
                            string[] arr = childFile.Split(new char[] { ',' });

                            DataRow[] drs1 = dtremote.Select("filename='" + arr[0] + ".dll'");
                            DataRow[] drs2 = dtlocal.Select("filename='" + arr[0] + ".dll'");
                            if (drs1.Length > 0)
                            {
                                // A file that is in the remote list but missing from the local one
                                // counts as an update.
                                if (drs2.Length == 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    if (Convert.ToInt32(drs1[0]["var"]) > Convert.ToInt32(drs2[0]["var"]))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        // No open child assembly was new or newer, so review mode reports no
                        // update whatever changed in other files.
                        return false;
                    }
                    else
                    {
                        // In normal mode every remote file is checked; the first one that is
                        // missing locally or has a higher version ends the loop with an update.
                        foreach (DataRow dr in dtremote.Rows)
                        {
                            DataRow[] drs = dtlocal.Select("filename='" + dr["filename"].ToString() + "'");
                            if (drs.Length > 0)
                            {

                                if (Convert.ToInt32(dr["var"]) > Convert.ToInt32(drs[0]["var"]))
                                {
                                    isNeedUpd = true;
                                    break;
                                }
                            }
                            else
                            {
                                isNeedUpd = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isNeedUpd = true;
                }

            }
            catch (Exception ex)
            {
                this.WriteLog("检测更新时，判断是否需要更新时出错：" + ex.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
            }

            return isNeedUpd;
        }
        /// <summary>
        /// Reads the updater's config file as a DataSet and takes, from its second table, the base
        /// URL in row 0, the remote list name in row 1 and the local list name in row 2, each from
        /// column 1. It returns the download URL and hands back the two file names through the ref
        /// arguments.
        /// </summary>
        private string getLoadUpdateConfigInfo(ref string localfile, ref string remotefile)
        {
            string downloadPath = "";
            //更新配置文件文件路径        
            string autoupdConfig = CoreClientOption.Application_Path + "\\RalvoRix.AutoUpdate.exe.config";

            try
            {
                FileInfo fi = new FileInfo(autoupdConfig);
                // Without the config file the method logs and returns an empty URL, leaving both
                // names empty.
                if (!fi.Exists)
                {
                    this.WriteLog("检测更新时，未找到下载更新配置文件-RalvoRix.AutoUpdate.exe.config", this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
                    return "";
                }
            }
            catch (Exception ex)
            {
                this.WriteLog("检测更新时，读取下载更新配置文件进行文件是否存在判断时出错：" + ex.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
            }

            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(autoupdConfig);
                string remoteurl = ds.Tables[1].Rows[0][1].ToString();
                string remotexml = ds.Tables[1].Rows[1][1].ToString();
                // Joins base and name with exactly one slash: a base of "a/b" or "a/b/" with the
                // name "c.xml" both give "a/b/c.xml".
                if (remoteurl.EndsWith("/"))
                {
                    downloadPath = remoteurl + remotexml;
                }
                else
                {
                    downloadPath = remoteurl + "/" + remotexml;
                }

                remotefile = ds.Tables[1].Rows[1][1].ToString();
                localfile = ds.Tables[1].Rows[2][1].ToString();

            }
            catch (Exception ex)
            {
                this.WriteLog("检测更新时,在解析更新下载配置文件时出错：" + ex.Message, this.UserInfo.GetUserID(), "", LogInfoLevel.LOW);
            }
            return downloadPath;
        }

        #endregion

        #region InitLogo
        /// <summary>
        /// 程序初始化加载LOGO 与 底图
        /// </summary>
        private void InitLogo()
        {
            #region 菜单ribbon
            // The images come from a table keyed by name; each one is applied only when its key
            // exists, so a missing image leaves the designer's default.
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("RibAppMenuBtn"))
            {
                uMainMenu.Ribbon.ApplicationMenuButtonImage = CoreImageList.HA_BACKGROUND_IMAGE["RibAppMenuBtn"] as Image;
            }
            #endregion

            #region Window Pic
            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("WelcomePic"))
            {
                this.BackgroundImage = CoreImageList.HA_BACKGROUND_IMAGE["WelcomePic"] as Image;
                // The layout of the welcome picture comes from the options.
                this.BackgroundImageLayout = CoreClientOption.StaticCoreClientOption.MainPicLayout;
            }
            // The caption panel at the top is shown or hidden by the IF_Title option;
            // DoAppFooterOption applies the same option again after the options dialog.
            pnlCaption.Visible = CoreClientOption.StaticCoreClientOption.IF_Title;

            // Each direct child control is cast to MdiClient; the cast fails for every other
            // control type and the exception is caught, so only the MDI client area takes the
            // form's background color.
            foreach (Control con in this.Controls)
            {
                try
                {
                    MdiClient client = (MdiClient)con;
                    client.BackColor = this.BackColor;                    
                }
                catch (InvalidCastException ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }


            if (CoreImageList.HA_BACKGROUND_IMAGE.Contains("CaptionPic"))
            {
                // Sets the caption picture inside the top panel when one is provided.
                this.pcbCaption.BackgroundImage = CoreImageList.HA_BACKGROUND_IMAGE["CaptionPic"] as Image;
            }
            this.Text = CoreClientOption.StaticCoreClientOption.ProjectName;
            
            #endregion

        }
        #endregion       

        #region Init Skin and Style
        /// <summary>
        /// 初始化程序样式
        /// </summary>
        private void InitStyle()
        {
            // Reads the style configuration and keeps the inner text of the last "Config" child of
            // the root element. "Reset" or an empty value keeps the default look; any other value
            // names a file under the styles folder that is loaded for the whole application. A
            // missing or invalid file throws into the catch in Init.
            string stypeFile = CoreClientOption.Application_Path + CoreResConfig.STYLE_FILE_NAME;
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(stypeFile);
            string styleFile = "";
            foreach (XmlNode item2 in doc.ChildNodes[0].ChildNodes)
            {
                if (item2.Name == "Config")
                {
                    styleFile = item2.InnerText;
                }
            }
            if (styleFile != "Reset" && styleFile != null && styleFile != "")
            {
                stypeFile = CoreClientOption.Application_Path + "/styles/" + styleFile;
                StyleManager.Load(stypeFile);
            }

        }
        #endregion
        #region  Load MenuNavigate MainMenu
        /// <summary>
        /// 注意加载菜单或导航顺序
        /// </summary>
        #region 加载系统功能菜单和主菜单
        public void LoadMenuInfo()
        {
            // Favorites are loaded before the tree is built, because AddPurViewToTree clones every
            // permitted window whose ID is in the favorites list into tvFavorites while it builds
            // the tree.
            if (CoreClientOption.StaticCoreClientOption.IsLoadFavorites)
            {
                LoadFavorites();
            }
            // Times the ribbon build and the tree build separately, each entry written to the log
            // in milliseconds.
            System.Diagnostics.Stopwatch watch = new Stopwatch();
            watch.Start();
            LoadMainMenu();
            WriteLog("耗时：" + watch.ElapsedMilliseconds, "tt", "主菜单加载", LogInfoLevel.LOW);
            watch.Reset();

            watch.Start();
            LoadTreeMenu();
            WriteLog("耗时：" + watch.ElapsedMilliseconds, "tt", "主菜单加载", LogInfoLevel.LOW);
            watch.Reset();
        }
        /// <summary>
        /// Reloads the favorite IDs from their XML file and empties the favorites tree;
        /// LoadTreeMenu refills the tree from those IDs.
        /// </summary>
        private void LoadFavorites()
        {
            CoreAppFavorites.favoritesList.Clear();
            CoreAppFavorites.LoadFromXml();
            tvFavorites.Nodes.Clear();
        }
        /// <summary>
        /// Rebuilds the ribbon from dt. Tools in the "TabItem" category survive the clear, and
        /// every other tool is created again from the rows.
        /// </summary>
        private void LoadMainMenu()
        {
            System.Diagnostics.Stopwatch watch = new Stopwatch();
            watch.Start();
            RibbonMenuClearAll();
            WriteLog("清除主菜单耗时：" + watch.ElapsedMilliseconds, "tt", "主菜单加载", LogInfoLevel.LOW);
            watch.Reset();
            try
            {
                DataRow[] drs;
                // With several systems, the first system in dtSys order that has level-1 rows in
                // dt provides the ribbon; rows without a SYSID are added after it. If dtSys has no
                // rows, drs stays null and all level-1 rows are used.
                if (CoreCommon.coreCommon.IsMultiSystem)
                {
                    drs = null;
                    foreach (DataRow d in dtSys.Rows)
                    {
                        drs = dt.Select(String.Format(@"LVL='{0}'  And SYSID='{1}'", '1', d["ID"].ToString()));
                        if (drs.Length > 0)
                            break;
                    }
                    if (drs == null)
                        drs = dt.Select(String.Format(@"LVL='{0}'", '1'));
                    AddPurViewToMenu(drs, null, "");
                    drs = dt.Select(String.Format(@"LVL='{0}' And IsNull([SYSID],'')=''", '1'));
                    if (drs.Length > 0)
                    {
                        AddPurViewToMenu(drs, null, "");
                    }
                }
                else
                {
                    drs = dt.Select(String.Format(@"LVL='{0}'", '1'));
                    AddPurViewToMenu(drs, null, "");
                }
                watch.Reset();
                watch.Start();
                // Rows whose PARENT_ID is "temp" are grouped under a synthetic level-1 row with ID
                // "temp". That row is made by NewRow but never added to dt, so it exists only for
                // building this menu entry, and AddPurViewToMenu finds its children through their
                // PARENT_ID.
                DataRow[] drsTemp = dt.Select(String.Format(@"PARENT_ID='{0}'", "temp"));
                if (drsTemp.Length > 0)
                {
                    DataRow drTemp = dt.NewRow();
                    drTemp["ID"] = "temp";
                    drTemp["KEY"] = "temp";
                    drTemp["CAPTION"] = "回收菜单";
                    drTemp["LVL"] = "1";
                    DataRow[] drsT = { drTemp };
                    AddPurViewToMenu(drsT, null, "");
                }

                WriteLog("临时菜单耗时：" + watch.ElapsedMilliseconds, "tt", "主菜单加载", LogInfoLevel.LOW);
                watch.Reset();
            }
            catch (Exception ebase)
            {
                MessageBox.Show("主菜单加载错误 ：" + ebase.Message);
            }
        }
        /// <summary>
        /// Rebuilds MainTree. With IsTreeFunMenu on, the tree shows every function from dtFun and
        /// greys the ones missing from dt; otherwise it shows only the rows of dt. With several
        /// systems, each system becomes a root node tagged NODE_SYSTEM holding its own level-1
        /// functions, and functions without a SYSID are added at root level.
        /// </summary>
        private void LoadTreeMenu()
        {
            MainTree.Nodes.Clear();
            try
            {
                if (CoreClientOption.StaticCoreClientOption.IsTreeFunMenu)
                {
                    // dtFun is cleared and reloaded on every rebuild, so a relogin sees the
                    // current function list from the server.
                    dtFun.Clear();
                    LoadAllFunc();
                    // Both trees use the same image list, so a cloned favorite shows the same icon
                    // as its node in the menu tree.
                    MainTree.ImageList = CoreBpm.Resource.Runtime.MainFormImageList.ILMainTree;
                    tvFavorites.ImageList = CoreBpm.Resource.Runtime.MainFormImageList.ILMainTree;
                    string winPath;
                    if (dtSys.Rows.Count > 0 && CoreCommon.coreCommon.IsMultiSystem)
                    {
                        foreach (DataRow d in dtSys.Rows)
                        {
                            TreeNode tnc = new TreeNode();

                            tnc.Name = d["ID"].ToString();
                            // An HTML-escaped ampersand in the server name is turned back into a
                            // plain "&" for display and for the window path.
                            tnc.Text = d["SERVERNAME"].ToString().Replace("&amp;", "&");
                            tnc.ImageIndex = 0;
                            tnc.SelectedImageIndex = 0;
                            CoreMenuTag cmt = new CoreMenuTag();
                            cmt.Id = d["ID"].ToString();
                            cmt.WinCaption = d["SERVERNAME"].ToString().Replace("&amp;", "&");

                            cmt.NodeType = MenuTagNodeType.NODE_SYSTEM;
                            tnc.Tag = cmt;
                            // The system name starts the window path, so windows under it get
                            // paths such as "System\Folder\Window".
                            winPath = tnc.Text;
                            DataRow[] drs = dtFun.Select(String.Format(@"LVL='{0}' And SYSID='{1}'", "1", tnc.Name));

                            if (drs.Length > 0)
                            {
                                try
                                {
                                    AddPurViewToTree(drs, tnc.Nodes, winPath);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("LoadFuncLevelSystem" + ex.Message);
                                }
                            }
                            // The system node is added even when it has no permitted functions,
                            // and then appears as an empty root.
                            MainTree.Nodes.Add(tnc);
                        }
                        winPath = "";
                        DataRow[] drs2 = dtFun.Select(String.Format(@"LVL='{0}' And IsNull([SYSID],'')=''", '1'));                        
                        AddPurViewToTree(drs2, null, winPath);
                    }
                    else
                    {
                        winPath = "";
                        DataRow[] drs2 = dtFun.Select(String.Format(@"LVL='{0}'", '1'));
                        AddPurViewToTree(drs2, null, winPath);
                    }
                    
                }
                else
                {
                    MainTree.ImageList = CoreBpm.Resource.Runtime.MainFormImageList.ILMainTree;
                    tvFavorites.ImageList = CoreBpm.Resource.Runtime.MainFormImageList.ILMainTree;
                    string winPath;
                    if (dtSys.Rows.Count > 0 && CoreCommon.coreCommon.IsMultiSystem)
                    {
                        foreach (DataRow d in dtSys.Rows)
                        {
                            TreeNode tnc = new TreeNode();

                            tnc.Name = d["ID"].ToString();
                            tnc.Text = d["SERVERNAME"].ToString().Replace("&amp;", "&");
                            tnc.ImageIndex = 0;
                            tnc.SelectedImageIndex = 0;
                            CoreMenuTag cmt = new CoreMenuTag();
                            cmt.Id = d["ID"].ToString();
                            cmt.WinCaption = d["SERVERNAME"].ToString().Replace("&amp;", "&");

                            cmt.NodeType = MenuTagNodeType.NODE_SYSTEM;
                            tnc.Tag = cmt;
                            winPath = tnc.Text;
                            DataRow[] drs = dt.Select(String.Format(@"LVL='{0}' And SYSID='{1}'", "1", tnc.Name));

                            if (drs.Length > 0)
                            {
                                try
                                {
                                    AddPurViewToTree(drs, tnc.Nodes, winPath);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("LoadFuncLevelSystem" + ex.Message);
                                }
                            }
                            MainTree.Nodes.Add(tnc);
                        }
                        winPath = "";
                        DataRow[] drs2 = dt.Select(String.Format(@"LVL='{0}' And IsNull([SYSID],'')=''", '1'));
                        AddPurViewToTree(drs2, null, winPath);
                    }
                    else
                    {
                        winPath = "";
                        DataRow[] drs2 = dt.Select(String.Format(@"LVL='{0}'", '1'));
                        AddPurViewToTree(drs2, null, winPath);
                    }
                    // The synthetic "temp" group is added only when the tree is built from dt, not
                    // when it shows all functions.
                    DataRow[] drst = dt.Select(String.Format(@"PARENT_ID='{0}'", "temp"));
                    if (drst.Length > 0)
                    {
                        winPath = "";
                        DataRow drTemp = dt.NewRow();
                        drTemp["ID"] = "temp";
                        drTemp["KEY"] = "temp";
                        drTemp["CAPTION"] = "回收菜单";
                        drTemp["LVL"] = "1";
                        DataRow[] drsT = { drTemp };
                        AddPurViewToTree(drsT, null, winPath);
                    }
                }
                // Expands the new tree to the depth set in the options.
                ExpandMainTree();
            }
            catch (Exception ebase)
            {
                MessageBox.Show("主菜单加载错误 ：" + ebase.Message);
            }
        }
        /// <summary>
        /// ShowTreeLevel chooses how deep the tree opens: "0" collapses everything, "1" to "3"
        /// expand that many levels from the roots, "4" expands all nodes, and any other value
        /// leaves the tree as it is.
        /// </summary>
        private void ExpandMainTree()
        {
            switch (CoreClientOption.StaticCoreClientOption.ShowTreeLevel)
            {
                case "0":
                    MainTree.CollapseAll();
                    break;
                case "1":
                    foreach (TreeNode tn in MainTree.Nodes)
                    {
                        tn.Expand();
                    }
                    break;
                case "2":
                    foreach (TreeNode tn in MainTree.Nodes)
                    {
                        tn.Expand();
                        if (tn.Nodes.Count > 0)
                        {
                            foreach (TreeNode n in tn.Nodes)
                            {
                                n.Expand();
                            }
                        }
                    }
                    break;
                case "3":
                    foreach (TreeNode tn in MainTree.Nodes)
                    {
                        tn.Expand();
                        if (tn.Nodes.Count > 0)
                        {
                            foreach (TreeNode n in tn.Nodes)
                            {
                                n.Expand();
                                if (n.Nodes.Count > 0)
                                {
                                    foreach (TreeNode t in n.Nodes)
                                    {
                                        t.Expand();
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "4":
                    MainTree.ExpandAll();
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 添加系统 功能 列表
        /// <summary>
        /// Reads the list of systems, ordered by IDX and then ID, through the authentication
        /// service's generic query into dtSys. This order decides which system LoadMainMenu shows
        /// first in the ribbon.
        /// </summary>
        private void LoadAllSys()
        {
            dtSys.Clear();
            string sql = String.Format(@"SELECT ID,CONNAME,SERVERNAME FROM CORE_APP_SERVER ORDER BY IDX,ID ASC");
            CoreClientParam cp = new CoreClientParam();
            cp.ServerName = "CoreBpm.Authentication";
            cp.MethodName = "CommonQuery";
            cp.SourceDataTable = dtSys;
            cp.ServerParams = new object[] { sql };
            base.ExecuteQueryToDataTable(cp, CoreInvokeType.Internal);

        }
        /// <summary>
        /// Loads every function row with the columns the menu and tag code reads into dtFun. On
        /// failure a message asks the user to contact the administrator, and dtFun keeps whatever
        /// it held.
        /// </summary>
        private void LoadAllFunc()
        {
            try
            {
                
                string sql = String.Format(@"SELECT ID,KEY,CAPTION,IMAGE,ASSEMBLYNAME,LVL,PARENT_ID,SHOWRIBBON,CUSTOMINFO,TYPE,SYSID,CONNAME,LOADINITDATA FROM CORE_APP_FUNCTION ORDER BY IDX,ID ASC");
                CoreClientParam cp = new CoreClientParam();
                cp.ServerName = "CoreBpm.Authentication";
                cp.MethodName = "CommonQuery";
                cp.SourceDataTable = dtFun;
                cp.ServerParams = new object[] { sql };
                base.ExecuteQueryToDataTable(cp, CoreInvokeType.Internal);
            }
            catch (Exception ex)
            {
                MessageBox.Show("权限文件读取错误或未分配角色功能，请与管理员联系！\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adds the rows to the ribbon recursively. A level "4" row becomes a button in the
        /// "Window" category carrying its CoreMenuTag, so MainMenu_ToolClick can open it; any other
        /// level becomes a popup menu filled with its non-button children. Tools are keyed by row
        /// ID, so a key that already exists is not created twice.
        /// </summary>
        private void AddPurViewToMenu(DataRow[] drs, PopupMenuTool ppmt, string winPath)
        {
            string fid = "";
            string fCaption = "";

            foreach (DataRow dr in drs)
            {
                string path = "";
                fid = dr["ID"].ToString();
                fCaption = dr["CAPTION"].ToString().Replace("&amp;", "&");

                // The path grows by one segment per level: an empty parent path and caption
                // "Orders" give "\Orders", and a child "List" below it gives "\Orders\List".
                // OpenChildForm shows this path in the status bar.
                path += winPath + "\\" + fCaption;
                if (dr["LVL"].ToString() == "4")
                {
                    ButtonTool newButton = new ButtonTool(fid);
                    newButton.SharedProps.Caption = fCaption;
                    newButton.SharedProps.Category = "Window";
                    CoreMenuTag tag = new CoreMenuTag();
                    // Button rows below this window are read from dt, so the window's toolbar
                    // lists only buttons the user has permission for.
                    SetCoreMenuTagWindow(dr, ref tag, dt);
                    newButton.Tag = tag;
                    tag.WinPath = path;
                    if (!this.uMainMenu.Tools.Exists(fid))
                        this.uMainMenu.Tools.Add(newButton);
                }
                else
                {
                    PopupMenuTool pmt = new PopupMenuTool(fid);
                    pmt.SharedProps.Caption = fCaption;
                    pmt.DropDownArrowStyle = DropDownArrowStyle.None;
                    bool isadd = true;
                    // Children are added only when the popup is new; if a tool with this ID
                    // already exists, its contents are left as they were.
                    if (!this.uMainMenu.Tools.Exists(fid))
                    {
                        this.uMainMenu.Tools.Add(pmt);
                        isadd = true;
                    }
                    else
                    {
                        isadd = false;
                    }
                    DataRow[] drsub = dt.Select(String.Format(@"PARENT_ID='{0}' AND TYPE<>'Button'", dr["ID"].ToString()));
                    if (drsub.Length > 0 && isadd)
                    {
                        AddPurViewToMenu(drsub, pmt, path);
                    }
                }
                //新增应用快捷菜单上。
                if (ppmt == null)
                {
                    // Top-level entries go onto the ribbon's tab item toolbar, nested ones into
                    // their parent popup; both refer to the shared tool by key and skip keys
                    // already present.
                    if (!this.uMainMenu.Ribbon.TabItemToolbar.Tools.Exists(fid))
                    {
                        this.uMainMenu.Ribbon.TabItemToolbar.Tools.AddTool(fid);
                    }
                }
                else
                {
                    if (!ppmt.Tools.Exists(fid))
                    {
                        ppmt.Tools.AddTool(fid);
                    }
                }
            }
        }
        /// <summary>
        /// Builds tree nodes for the rows and their non-button children recursively. The permission
        /// count, the level image, the node tag and the favorites clone are all decided per row,
        /// and tnc null means the node goes to the root of MainTree.
        /// </summary>
        private void AddPurViewToTree(DataRow[] drs, TreeNodeCollection tnc, string winpath)
        {
            string fid = "";
            string fCaption = "";

            foreach (DataRow dr in drs)
            {
                string path = "";
                fid = dr["ID"].ToString();
                fCaption = dr["CAPTION"].ToString();
                // Removes an accelerator suffix such as "(&S)" from the caption, so "Save(&S)" is
                // shown as "Save". The lazy match stops at the first closing parenthesis.
                Regex reg1 = new Regex(@"(\(\&[\w\W]+?\))", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (reg1.IsMatch(fCaption))
                {
                    fCaption = reg1.Replace(fCaption, "");
                }
                path += winpath + "\\" + fCaption;
                // i counts this function's rows in the user's permission table dt. When it is 0,
                // the node gets a grey background and EnableWin is set false.
                int i = dt.Select("ID='" + fid + "'").Length;

                TreeNode tnc1 = new TreeNode();
                tnc1.Name = fid;
                tnc1.Text = fCaption;

                if (i == 0)
                {
                    tnc1.BackColor = System.Drawing.SystemColors.Control;
                }


                DataRow[] drsub = null;

                // Children come from the same table the tree is built from: dtFun when all
                // functions are shown, otherwise dt.
                if (CoreClientOption.StaticCoreClientOption.IsTreeFunMenu)
                {
                    drsub = dtFun.Select(String.Format(@"PARENT_ID='{0}' AND TYPE<>'Button'", dr["ID"].ToString()));
                }
                else
                {
                    drsub = dt.Select(String.Format(@"PARENT_ID='{0}' AND TYPE<>'Button'", dr["ID"].ToString()));
                }
                if (drsub.Length > 0)
                {
                    AddPurViewToTree(drsub, tnc1.Nodes, path);
                }
                CoreMenuTag tag = new CoreMenuTag();

                if (CoreClientOption.StaticCoreClientOption.IsTreeFunMenu)
                {
                    SetCoreMenuTagWindow(dr, ref tag, dtFun);
                }
                else
                {
                    SetCoreMenuTagWindow(dr, ref tag, dt);
                }
                // The level picks the icon and the tag type: a level-1 row at the root gets image
                // 0 and a nested one image 1, levels 2 and 3 get image 2, and level 4 gets image
                // 3. Level "4" nodes are the only ones later opened as windows.
                switch (dr["LVL"].ToString())
                {
                    case "1":
                        if (tnc == null)
                        {
                            tnc1.ImageIndex = 0;
                            tnc1.SelectedImageIndex = 0;
                        }
                        else
                        {
                            tnc1.ImageIndex = 1;
                            tnc1.SelectedImageIndex = 1;
                        }
                        tag.NodeType = MenuTagNodeType.NODE_BUTTONFUNC;
                        break;
                    case "2":
                        tnc1.ImageIndex = 2;
                        tnc1.SelectedImageIndex = 2;
                        tag.NodeType = MenuTagNodeType.NODE_FOLDER1;
                        break;
                    case "3":
                        tnc1.ImageIndex = 2;
                        tnc1.SelectedImageIndex = 2;
                        tag.NodeType = MenuTagNodeType.NODE_FOLDER2;

                        break;
                    case "4":
                        tnc1.ImageIndex = 3;
                        tnc1.SelectedImageIndex = 3;
                        tag.NodeType = MenuTagNodeType.NODE_WINFUNC;
                        // Only window nodes keep a path in their tag; OpenChildForm shows it in
                        // the status bar and hands it to the child form.
                        tag.WinPath = path;
                        tnc1.Tag = tag;
                        // EnableWin follows the permission count: a window present in the full
                        // function list but missing from dt stays in the tree but cannot be
                        // opened.
                        if (i != 0)
                        {
                            tag.EnableWin = true;
                        }
                        else
                        {
                            tag.EnableWin = false;
                        }
                        if (CoreClientOption.StaticCoreClientOption.IsLoadFavorites)
                        {
                            // The tag is set before the node is cloned; the favorites handlers
                            // later read the tag of the cloned node.
                            if (CoreAppFavorites.favoritesList.Contains(tnc1.Name))
                            {
                                TreeNode tnclone = (TreeNode)tnc1.Clone();
                                tvFavorites.Nodes.Add(tnclone);
                            }
                        }

                        break;
                    default:
                        break;

                }
                // Every node gets its tag here, so click handlers can tell systems, folders and
                // windows apart by NodeType.
                tnc1.Tag = tag;
                if (tnc == null)
                    this.MainTree.Nodes.Add(tnc1);
                else
                    tnc.Add(tnc1);
            }
        }

        /// <summary>
        /// Copies one function row into the tag. SHOWRIBBON and LOADINITDATA are read only when not
        /// DBNull and are parsed from text, so they must read "True" or "False". The tag's buttons
        /// come from dtParm, which decides whether all buttons or only permitted ones are listed.
        /// NodeType is set to window here, and the tree code overwrites it afterwards for other
        /// levels.
        /// </summary>
        private void SetCoreMenuTagWindow(DataRow dr, ref CoreMenuTag cmt, DataTable dtParm)
        {

            cmt.Id = dr["ID"].ToString();
            cmt.Key = dr["KEY"].ToString();
            cmt.WinCaption = dr["CAPTION"].ToString().Replace("&amp;", "&");
            cmt.WinAssembly = dr["ASSEMBLYNAME"].ToString();
            cmt.MenuImageKey = dr["IMAGE"].ToString();
            cmt.NodeType = MenuTagNodeType.NODE_WINFUNC;
            cmt.ConName = dr["CONNAME"].ToString();
            if (dr["SHOWRIBBON"] != System.DBNull.Value)
                cmt.ShowRibbon = Convert.ToBoolean(dr["SHOWRIBBON"].ToString());
            if (dr["CUSTOMINFO"].ToString() != null)
                cmt.CustomInfo = dr["CUSTOMINFO"].ToString();
            if (dr["SYSID"].ToString() != null)
                cmt.SysId = dr["SYSID"].ToString();

            if (dr["LOADINITDATA"] != System.DBNull.Value)
                cmt.LoadInitData = Convert.ToBoolean(dr["LOADINITDATA"].ToString());
            cmt.BtnInfo = SetCoreMenuTagButton(dr["ID"].ToString(), dtParm);
            cmt.NodeType = MenuTagNodeType.NODE_WINFUNC;
        }
        /// <summary>
        /// 设置页面变量中按钮
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="dtParm"></param>
        /// <returns></returns>
        private List<structButton> SetCoreMenuTagButton(string pid, DataTable dtParm)
        {
            // Collects the direct children of type "Button" as toolbar entries, each enabled at
            // first; the caption gets the same ampersand unescaping as the menus.
            List<structButton> lstButton = new List<structButton>();
            DataRow[] drsub = dtParm.Select(String.Format(@"PARENT_ID='{0}'", pid));
            foreach (DataRow drs in drsub)
            {
                if (drs["TYPE"].ToString() == "Button")
                {
                    structButton btn = new structButton();
                    btn.Enable = true;
                    btn.Key = drs["KEY"].ToString();
                    btn.Caption = drs["CAPTION"].ToString().Replace("&amp;", "&");
                    btn.ImageKey = drs["IMAGE"].ToString();
                    btn.Fid = drs["ID"].ToString();
                    lstButton.Add(btn);
                }
            }
            return lstButton;
        }
        /// <summary>
        /// Walks the tools from the end so each RemoveAt leaves the indices of the tools not yet
        /// visited unchanged; only tools in the "TabItem" category are kept.
        /// </summary>
        private void RibbonMenuClearAll()
        {
            for (int n = this.uMainMenu.Tools.Count; n > 0; n--)
            {
                if (this.uMainMenu.Tools[n - 1].SharedProps.Category != "TabItem")
                {
                    this.uMainMenu.Tools.RemoveAt(n - 1);
                }
            }
        }
        #endregion

        #region 加载右上角快捷菜单

        /// <summary>
        /// Reloads the saved shortcut list and adds a right-area button for each saved key that is
        /// among the current ribbon tools. A saved key the user no longer has in the menu is
        /// skipped. Each button's key is "AppRight_" plus the function ID, which AppRightMenuClick
        /// relies on.
        /// </summary>
        public void LoadAppRightMenu()
        {
            carm = new CoreAppRightMenu();
            carm.LoadFromXml();
            List<CoreAppRightMenuItem> lstMenu = carm.CoreAppRightMenuList;
            foreach (CoreAppRightMenuItem c in lstMenu)
            {
                if (uMainMenu.Tools.Exists(c.RightMenuItem))
                {
                    CoreMenuTag cmt = uMainMenu.Tools[c.RightMenuItem].Tag as CoreMenuTag;
                    AddFixedRibbonAppMenu("AppRight_" + cmt.Id, cmt.WinCaption, "AppRightMenu", cmt.MenuImageKey, RibbonAppLocation.ToolAreaRight, false, true);
                }
            }

        }
        /// <summary>
        /// 保存图形快捷菜单
        /// </summary>
        private void SaveAppRightMenu()
        {
            // Errors while saving are ignored so they cannot stop the program from closing.
            try
            {
                if (carm != null)
                {
                    carm.LoadFromMenu(uMainMenu);
                    carm.SaveToXml();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #endregion
        #region InitAppMenu
        /// <summary>
        /// 静态加载 应用程序 快捷菜单
        /// </summary>
        private void InitRibbonAppMenu()
        {
            //ToolAreaLeft
            AddFixedRibbonAppMenu("AppReLogin", "重新登录", "AppMenu", "ReLogin", RibbonAppLocation.ToolAreaLeft, false, true);
            // These keys are the ones AppMenuClick switches on, and the "AppMenu" category routes
            // their clicks there; because the category contains "App", RibbonMenuClearAllButApp
            // also keeps these tools when the menu is rebuilt.
            AddFixedRibbonAppMenu("AppLeftNavigate", "导航", "AppMenu", "Navigate", RibbonAppLocation.ToolAreaLeft, true, true);
            AddFixedRibbonAppMenu("AppLeftStyle", "配色方案", "AppMenu", "Style", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftUrl", "访问我们", "AppMenu", "Url", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftAbout", "关于", "AppMenu", "About", RibbonAppLocation.ToolAreaLeft, false, true);
            AddFixedRibbonAppMenu("AppLeftClose", "关闭", "AppMenu", "Close", RibbonAppLocation.ToolAreaLeft, true, true);

            //FooterToolbar
            AddFixedRibbonAppMenu("AppFooterOption", "选项", "AppMenu", "Option", RibbonAppLocation.FooterToolbar, false, true);
            AddFixedRibbonAppMenu("AppFooterExit", "退出", "AppMenu", "Exit", RibbonAppLocation.FooterToolbar, false, true);
        }

        /// <summary>
        /// Registers one fixed application-menu button. For a new key it adds the shared tool to
        /// the ribbon's tools and places an instance in the chosen area, with a large image on the
        /// left and a small image in the footer when the image key exists. For an existing key only
        /// right-area entries are moved to the front, so the newest shortcut is shown first, and
        /// left and footer entries are left alone.
        /// </summary>
        private void AddFixedRibbonAppMenu(string key, string caption, string category, string image,
                                           RibbonAppLocation ral, bool isFirstInGroup, bool IsVisible)
        {
            if (this.uMainMenu.Tools.Exists(key))
            {
                if (ral == RibbonAppLocation.ToolAreaRight)
                {
                    // Removing and inserting again at index 0 moves an existing shortcut to the
                    // top instead of adding it a second time.
                    this.uMainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Remove(this.uMainMenu.Tools[key]);
                    this.uMainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.InsertTool(0, key);
                }
            }
            else
            {
                try
                {
                    //Tools
                    ButtonTool appMenu = new ButtonTool(key);
                    appMenu.SharedProps.Caption = caption;
                    appMenu.SharedProps.Category = category;
                    appMenu.SharedProps.Visible = IsVisible;
                    this.uMainMenu.Tools.AddRange(new ToolBase[] { appMenu });

                    //Left right
                    ButtonTool ap = new ButtonTool(key);
                    ap.InstanceProps.IsFirstInGroup = isFirstInGroup;

                    switch (ral)
                    {
                        case RibbonAppLocation.ToolAreaLeft:
                            if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(image))
                            {
                                appMenu.SharedProps.AppearancesLarge.Appearance.Image =
                                    CoreImageList.IL_MAINTOOL_IMAGE_LARGE[image];
                            }
                            this.uMainMenu.Ribbon.ApplicationMenu.ToolAreaLeft.Tools.AddRange(new ToolBase[] { ap });
                            break;
                        case RibbonAppLocation.ToolAreaRight:
                            // Right-area shortcuts are inserted at the front; no image is set for
                            // them here.
                            this.uMainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.InsertTool(0, key);
                            break;
                        case RibbonAppLocation.FooterToolbar:
                            if (CoreImageList.IL_MAINTOOL_IMAGE_SMALL.ContainsKey(image))
                            {
                                appMenu.SharedProps.AppearancesSmall.Appearance.Image =
                                    CoreImageList.IL_MAINTOOL_IMAGE_SMALL[image];
                            }
                            appMenu.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                            this.uMainMenu.Ribbon.ApplicationMenu.FooterToolbar.Tools.AddRange(new ToolBase[] { ap });

                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Add Tool   " + ex.Message);
                }
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// Routes ribbon clicks by the tool's category: "Window" opens the tagged function,
        /// "Toolbar" goes to the active child form, "AppMenu" runs a fixed command and
        /// "AppRightMenu" opens a shortcut. Other categories are ignored.
        /// </summary>
        private void MainMenu_ToolClick(object Sender, ToolClickEventArgs e)
        {
            switch (e.Tool.SharedProps.Category)
            {
                case "Window":
                    this.OpenChildForm(((CoreMenuTag)this.uMainMenu.Tools[e.Tool.Key].Tag));
                    break;
                case "Toolbar":
                    this.ToolbarClick(e);
                    break;
                case "AppMenu":
                    this.AppMenuClick(e);
                    break;
                case "AppRightMenu":
                    this.AppRightMenuClick(e);
                    break;
            }
        }

        /// <summary>
        /// Only window nodes react to a double-click; a window without permission shows a message
        /// instead of opening.
        /// </summary>
        private void MainTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            CoreMenuTag tag = e.Node.Tag as CoreMenuTag;
            if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                return;
            if (!tag.EnableWin)
            {
                MessageBox.Show("无权限操作功能界面[ " + e.Node.Text + " ]，请与管理员联系！", "提示",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                this.OpenChildForm(tag);
        }

        /// <summary>
        /// Selecting a system node rebuilds the ribbon for that system between BeginUpdate and
        /// EndUpdate. If the system has no level-1 rows, the ribbon is left unchanged. Tools whose
        /// category contains "App" survive the clear, and the shortcuts are added again once the
        /// menu tools exist. Exceptions in this handler are ignored.
        /// </summary>
        private void MainTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null) return;
            try
            {
                CoreMenuTag tag = e.Node.Tag as CoreMenuTag;
                if (tag.NodeType == MenuTagNodeType.NODE_SYSTEM)
                {
                    uMainMenu.BeginUpdate();
                    DataRow[] drsb = dt.Select(String.Format(@"LVL='{0}'  And SYSID='{1}'", '1', tag.Id));
                    if (drsb.Length == 0)
                    {
                        uMainMenu.EndUpdate();
                        return;
                    }
                    RibbonMenuClearAllButApp();
                    AddPurViewToMenu(drsb, null, "");


                    drsb = dt.Select(String.Format(@"LVL='{0}'  And IsNull([SYSID],'')=''", '1',tag.Id));
                    if (drsb.Length > 0)
                    {
                        AddPurViewToMenu(drsb, null, "");
                    }
                    DataRow[] drsTemp = dt.Select(String.Format(@"PARENT_ID='{0}'", "temp"));
                    if (drsTemp.Length > 0)
                    {
                        DataRow drTemp = dt.NewRow();
                        drTemp["ID"] = "temp";
                        drTemp["KEY"] = "temp";
                        drTemp["CAPTION"] = "回收菜单";
                        drTemp["LVL"] = "1";
                        DataRow[] drsT = { drTemp };
                        AddPurViewToMenu(drsT, null, "");
                    }
                    LoadAppRightMenu();
                    uMainMenu.EndUpdate();
                }
                if (tag.NodeType == MenuTagNodeType.NODE_WINFUNC)
                    return;

                // While the navigation form is open, any selected non-window node shows its child
                // nodes in it; the key compared is the navigation form's full type name, which
                // DoAppLeftNavigate assigns.
                bool isExist = false;
                foreach (Form mdiChild in this.MdiChildren)
                {
                    if (mdiChild is FrmBase && ((FrmBase)mdiChild).Key == "RalvoRix.CA02.FrmNavigationNew")
                    {
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                {
                    fn.InitControl(e.Node.Name, e.Node.Nodes);
                }
            }

            catch
            {
            }
        }
        /// <summary>
        /// Favorites are clones of menu-tree nodes with the same tags, so the menu tree's handler
        /// also works for them.
        /// </summary>
        private void tvFavorites_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MainTree_NodeMouseDoubleClick(sender, e);
        }
        /// <summary>
        /// Depth-first search by node name that returns a clone of the first match, or null when no
        /// node in the subtree has that name.
        /// </summary>
        private TreeNode FindNode(string key, TreeNodeCollection Nodes)
        {
            TreeNode clone = null;
            foreach (TreeNode node in Nodes)
            {
                if (node.Name == key)
                {
                    clone = (TreeNode)node.Clone();
                    break;
                }
                if (node.Nodes.Count > 0)
                {
                    clone = FindNode(key, node.Nodes);
                }
                if (clone != null)
                {
                    break;
                }
            }
            return clone;
        }
        /// <summary>
        /// Removes every tool whose category does not contain "App", keeping the fixed menu and the
        /// shortcuts; it walks backwards for the same index reason as RibbonMenuClearAll.
        /// </summary>
        private void RibbonMenuClearAllButApp()
        {
            for (int n = this.uMainMenu.Tools.Count; n > 0; n--)
            {
                if (!this.uMainMenu.Tools[n - 1].SharedProps.Category.Contains("App"))
                {
                    this.uMainMenu.Tools.RemoveAt(n - 1);
                }
            }
        }

        #endregion

        #region  Call Window
        /// <summary>
        /// 提供给导航界面打开 子菜单时调用
        /// </summary>
        /// <param name="tag"></param>
        public void OpenFormByNav(CoreMenuTag tag)
        {

            // Entry point for the navigation form, which opens windows through the same path as
            // the menus.
            OpenChildForm(tag);
        }
        /// <summary>
        /// Opens or activates the window described by the tag. If an open child has the same
        /// function ID, it is only activated. Otherwise WinAssembly chooses how to create it:
        /// "Config" opens a configurable form for the view key, "WEB" opens a web form, and any
        /// other value loads a type by reflection. After the window opens, the ribbon may be
        /// minimized, a shortcut is added, and the opening can be recorded.
        /// </summary>
        private void OpenChildForm(CoreMenuTag tag)
        {
            uMainStatus.Panels["CompanyInfo"].Text = tag.WinPath;
            string realName = "";
            try
            {
                string conname = tag.ConName;
                foreach (Form frmChild in this.MdiChildren)
                {
                    // Forms derived from FrmBase carry the function ID in Key; forms of the other
                    // framework carry it in the CoreMenuTag stored by LoadCoreMes, and are only
                    // inspected when this tag's connection name starts with "coremes2.0".
                    if(frmChild.GetType().IsSubclassOf(typeof(FrmBase)))
                        realName = (frmChild as FrmBase).Key;
                    else if (conname.ToLower().StartsWith("coremes2.0"))
                    {
                        try
                        {
                            realName = LoadCoreMesFormKey(frmChild);
                        }
                        catch { }
                    }
                    if (realName == tag.Id)
                    {
                        frmChild.Activate();
                        return;
                    }
                }
                string assemblyName = tag.WinAssembly;
                string type = tag.Key;
                if (assemblyName.Equals("Config"))
                {
                    // A configurable form is built from the view key alone and gets the toolbar,
                    // the delegates and the shared connection from this form.
                    FrmBaseDev frmchild = new FrmBaseDev(ob, tag.Key);
                    frmchild.MdiParent = this;
                    frmchild.VIEWKEY = tag.Key;
                    frmchild.Text = tag.WinCaption;
                    frmchild.Key = tag.Id;
                    frmchild.__SysID = tag.SysId;
                    frmchild.winPath = tag.WinPath;
                    frmchild.CustomInfo = tag.CustomInfo;
                    frmchild.Toolbar = tag.BtnInfo;
                    frmchild.ToolBarItemEnable = new ToolBarItemEnableDelegate(ToolBarItemEnable);
                    frmchild.ToolBarItemCaption = new ToolBarItemCaptionDelegate(ToolBarItemCaption);
                    frmchild.WriteStatus = new WriteStatusDelegate(WriteInfo);
                    WriteInfo("打开界面：" + frmchild.Text);
                    SetToolBarMenu(frmchild);
                    frmchild.ob = ob;
                    frmchild.Show();
                    thisform = frmchild;
                    if (CoreClientOption.StaticCoreClientOption.IsGenerateTb && tag.ShowRibbon && tag.BtnInfo.Count > 0)
                        GenerateUltraToolBar(frmchild, frmchild.Toolbar);
                }
                else if (assemblyName.Equals("WEB"))
                {
                    string sessionKey = tag.CustomInfo;
                    CoreOperatinWeb.WriteCondition(sessionKey, type);
                    FrmBaseWeb frmchild = new FrmBaseWeb();
                    frmchild.MdiParent = this;
                    frmchild.Text = tag.WinCaption;
                    // The session key and function key form the relative URL, for example
                    // "/sessionKey=Some.Key".
                    frmchild.urlSession = "/" + sessionKey + "=" + type;
                    frmchild.Show();
                }

                else
                {
                    // Anything after "^$^" or, failing that, after "@" is removed from the key
                    // before the type lookup, so "Ns.FrmOrder@extra" loads "Ns.FrmOrder".
                    if (type.Length > 0 && type.Contains("^$^"))
                    {
                        int n = type.IndexOf("^$^");
                        type = type.Substring(0, n);
                    }
                    else if (type.Length > 0 && type.Contains("@"))
                    {
                        int n = type.IndexOf("@");
                        type = type.Substring(0, n);
                    }
                    Assembly assembly = System.Reflection.Assembly.Load(assemblyName);
                    Type clsType = assembly.GetType(type);
                    if (clsType.IsSubclassOf(typeof(FrmBase)))
                    {

                        System.Diagnostics.Debug.Assert(clsType.IsSubclassOf(typeof(FrmBase)));
                        // The true argument lets Activator use a non-public parameterless
                        // constructor.
                        FrmBase frmchild = Activator.CreateInstance(clsType, true) as FrmBase;
                        Regex reg1 = new Regex(@"(\(\&[\w\W]+?\))", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                        string caption = tag.WinCaption;
                        if (reg1.IsMatch(caption))
                        {
                            caption = reg1.Replace(caption, "");
                        }
                        frmchild.MdiParent = this;
                        frmchild.Text = caption;
                        frmchild.Key = tag.Id;
                        frmchild.CustomInfo = tag.CustomInfo;
                        frmchild.Toolbar = tag.BtnInfo;
                        frmchild.ToolBarItemEnable = new ToolBarItemEnableDelegate(ToolBarItemEnable);
                        // The child gets callbacks into this form, so it can hide, enable or
                        // rename its toolbar buttons and write to the status bar without knowing
                        // about the main form.
                        frmchild.ToolBarVisible = ToolBarItemVisible;
                        frmchild.UltraToolBarVisible = UltraToolBarItemVisible;
                        frmchild.SetUserInfoBcBz = new SetUserInfoBcBzDelegate(SetUserInfoBcBz);
                        frmchild.ToolBarItemCaption = new ToolBarItemCaptionDelegate(ToolBarItemCaption);
                        frmchild.winPath = tag.WinPath;
                        frmchild.WriteStatus = new WriteStatusDelegate(WriteInfo);
                        frmchild.isLoadInitData = tag.LoadInitData;
                        WriteInfo("打开界面：" + frmchild.Text);
                        SetToolBarMenu(frmchild);
                        // The connection name picks the server: a name found in UrlList gets its
                        // own connection built from that URL, an unknown name falls back to the
                        // shared connection, and an empty name uses the "default" entry when one
                        // exists.
                        if (conname != "")
                        {
                            if (CoreCommon.coreCommon.UrlList.ContainsKey(conname.ToLower()))
                            {
                                CommunicationConfig config = CoreCommon.coreCommon.UrlList[conname.ToLower()];

                                OpeBase ob1 = new OpeBase();
                                ob1.MainUrl = config.Url;

                                frmchild.ob = ob1;

                            }
                            else
                            {
                                frmchild.ob = ob;
                            }
                        }
                        else
                        {
                            if (CoreCommon.coreCommon.UrlList.ContainsKey("default"))
                            {
                                CommunicationConfig config = CoreCommon.coreCommon.UrlList["default"];

                                OpeBase ob1 = new OpeBase();
                                ob1.MainUrl = config.Url;
                                frmchild.ob = ob1;
                            }
                        }
                        frmchild.Show();
                        // Set before GenerateUltraToolBar, which adds the toolbar's dock areas to
                        // this field's form.
                        thisform = frmchild;

                        if (CoreClientOption.StaticCoreClientOption.IsGenerateTb && tag.ShowRibbon)
                        {
                            try
                            {
                                if (tag.BtnInfo.Count > 0)
                                {
                                    if (frmchild.Toolbar == null) return;
                                    GenerateUltraToolBar(frmchild, frmchild.Toolbar);
                                }
                            }
                            catch (Exception err)
                            {
                                this.WriteLog("添加ToolBar时异常：" + err.Message, UserInfo.GetUserID(), "错误", LogInfoLevel.HIGH);
                            }
                        }

                    }
                    else if (conname.ToLower().StartsWith("coremes2.0"))
                    {
                        LoadCoreMes(tag, clsType);
                    }
                }
                // Opening a window whose tag says not to show the ribbon minimizes the ribbon;
                // opening one that shows it does not expand it again.
                if (!tag.ShowRibbon && !uMainMenu.Ribbon.IsMinimized)
                {
                    uMainMenu.Ribbon.IsMinimized = true;
                }
                // Every opened window becomes, or moves to the top as, a right-area shortcut with
                // key "AppRight_" plus its ID.
                AddFixedRibbonAppMenu("AppRight_" + tag.Id, tag.WinCaption, "AppRightMenu", tag.MenuImageKey, RibbonAppLocation.ToolAreaRight, false, true);
                // With a record level above 1, each window opening is written to the operation
                // record table. The ID is the current time as a 12-digit "yyMMddHHmmss" string,
                // and failures are ignored.
                if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 1)
                {
                    try
                    {
                        string sql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,WID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";
                        CoreClientParam cp = new CoreClientParam();
                        ArrayList list = new ArrayList();
                        list.Add(DateTime.Now.ToString("yyMMddHHmmss"));
                        list.Add(tag.WinCaption);
                        list.Add(tag.Id);
                        list.Add(CoreUserInfo.UserInfo.GetLoginID());
                        list.Add(tag.Key);
                        list.Add(DateTime.Now);
                        cp.ServerName = "RalvoRix.Util.CoreDBUtil";
                        cp.MethodName = "comNonQueryList";
                        cp.ServerParams = new object[] { sql, list };
                        base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
                    }
                    catch
                    { }
                }
            }

            catch (Exception ex)
            {
                // Reflection wraps errors thrown by a form's constructor in an outer exception, so
                // the inner message is shown as well when there is one.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.Message + " InnerException:" + ex.InnerException.Message, "错误");
                }
                else
                {
                    MessageBox.Show(ex.Message, "错误");
                }
            }
        }
        /// <summary>
        /// Forwards a click on a child's ToolStrip to the FrmBase that contains the strip, and with
        /// a record level above 2 logs the button name and caption against the form's key.
        /// </summary>
        private void tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            FrmBase frm = (sender as ToolStrip).Parent as FrmBase;
            frm.ToolBar_Click(sender, e.ClickedItem.Name);
            if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 2)
            {
                try
                {
                    string sql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,PWID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";
                    CoreClientParam cp = new CoreClientParam();
                    ArrayList list = new ArrayList();
                    list.Add(DateTime.Now.ToString("yyMMddHHmmss"));
                    list.Add(e.ClickedItem.Text);
                    list.Add(frm.Key);
                    list.Add(CoreUserInfo.UserInfo.GetLoginID());
                    list.Add(e.ClickedItem.Name);
                    list.Add(DateTime.Now);
                    cp.ServerName = "RalvoRix.Util.CoreDBUtil";
                    cp.MethodName = "comNonQueryList";
                    cp.ServerParams = new object[] { sql, list };
                    base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
                }
                catch
                { }
            }
        }
        /// <summary>
        /// 加载Core2002 默认界面
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="type"></param>
        private void LoadCoreMes(CoreMenuTag tag, Type type)
        {
            // Opens a form of the other framework. Its thread flag starts on, since the new form
            // becomes the active tab; its Key gets the function key, and the whole tag is stored
            // in Tag so LoadCoreMesFormKey can read the function ID back when OpenChildForm looks
            // for an open copy.
            try
            {
                System.Diagnostics.Debug.Assert(type.IsSubclassOf(typeof(Core.Mes.ClientFrameWork.FrmBase)));
                Activator.CreateInstance(type);
                Core.Mes.ClientFrameWork.FrmBase frmchild = Activator.CreateInstance(type, true) as Core.Mes.ClientFrameWork.FrmBase;
                frmchild.MdiParent = this;
                frmchild.Text = tag.WinCaption;
                frmchild.On_Off_Thread = true;
                frmchild.Key = tag.Key;
                frmchild.Tag = tag;
                frmchild.Show();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Returns the function ID from the tag stored by LoadCoreMes.
        /// </summary>
        private string LoadCoreMesFormKey(Form mdiChild)
        {
            Core.Mes.ClientFrameWork.FrmBase frm = (mdiChild as Core.Mes.ClientFrameWork.FrmBase);
            CoreMenuTag ct = (frm.Tag as CoreMenuTag);
            return ct.Id;

        }
        /// <summary>
        /// Hides every tool in the given manager whose key is not in the form's permitted buttons;
        /// it never makes a tool visible again.
        /// </summary>
        private void UltraToolBarItemVisible(FrmBase fb, UltraToolbarsManager toolstrip)
        {
            List<structButton> lkey = fb.Toolbar;
            foreach (var item in toolstrip.Tools)
            {
                structButton sb = new structButton();
                bool isexist = isExistItem(lkey, item.Key, ref sb);
                if (!isexist)
                {
                    item.SharedProps.Visible = false;
                }
            }
        }
        /// <summary>
        /// 设置页面ToolStrip中控件是否Visible
        /// </summary>
        /// <param name="fb"></param>
        /// <param name="toolstrip"></param>
        private void ToolBarItemVisible(FrmBase fb, ToolStrip toolstrip)
        {
            // Does the same for a ToolStrip, matching on item Name.
            List<structButton> lkey = fb.Toolbar;
            foreach (ToolStripItem item in toolstrip.Items)
            {
                structButton sb = new structButton();
                bool isexist = isExistItem(lkey, item.Name, ref sb);
                if (!isexist)
                {
                    item.Visible = false;
                }
            }
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="sbs">待检测结构体队列</param>
        /// <param name="toolKey">待检测的界面对象关键字</param>
        /// <param name="sButton">参考结构体，isexist为true时之前将此赋值sbs中相关内容</param>
        /// <returns></returns>
        private bool isExistItem(List<structButton> sbs, string toolKey, ref structButton sButton)
        {
            // Compares keys trimmed and case-insensitive, so " Save" matches "save "; the first
            // match is copied into sButton and the search stops.
            bool isexist = false;
            foreach (structButton item in sbs)
            {
                if (item.Key.ToLower().Trim() == toolKey.ToLower().Trim())
                {
                    isexist = true;
                    sButton = item;
                    break;
                }
            }
            return isexist;
        }
        /// <summary>
        /// 设置页面ToolButton按钮 是否Enable
        /// </summary>
        /// <param name="fb"></param>
        /// <param name="key"></param>
        /// <param name="enable"></param>
        private void ToolBarItemEnable(FrmBase fb, string key, bool enable)
        {
            // Changes the enabled state of the first button with this key in the form's list,
            // storing the changed element back at the same index, and then applies it to the
            // generated toolbar when one exists. The key comparison here is exact and
            // case-sensitive.
            try
            {
                for (int i = 0; i < fb.Toolbar.Count; i++)
                {
                    structButton btn = fb.Toolbar[i];
                    if (btn.Key == key)
                    {
                        btn.Enable = enable;
                        fb.Toolbar[i] = btn;
                        break;
                    }
                }
                if (fb.toolMenu == null) return; 
                if (fb.toolMenu.Tools.Exists(key))
                {
                    fb.toolMenu.Tools[key].SharedProps.Enabled = enable;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Renames the first button with this key in the form's list and on the generated toolbar,
        /// in the same way as ToolBarItemEnable.
        /// </summary>
        private void ToolBarItemCaption(FrmBase fb, string key, string newCaption)
        {
            for (int i = 0; i < fb.Toolbar.Count; i++)
            {
                structButton btn = fb.Toolbar[i];
                if (btn.Key == key)
                {
                    btn.Caption = newCaption;
                    fb.Toolbar[i] = btn;
                    break;
                }
            }
            if (fb.toolMenu == null) return;
            if (fb.toolMenu.Tools.Exists(key))
            {
                fb.toolMenu.Tools[key].SharedProps.Caption = newCaption;
            }
        }

        /// <summary>
        /// Copies the user's current group and shift into the ribbon combo boxes "Tui_BB" and
        /// "Tui_BC"; a combo box that does not exist is skipped.
        /// </summary>
        private void SetUserInfoBcBz()
        {
            try
            {
                string bb = this.UserInfo.GetUserGroup();
                string bc = this.UserInfo.GetUserOrder();
                if (uMainMenu.Tools.Exists("Tui_BB"))
                {
                    (this.uMainMenu.Tools["Tui_BB"] as ComboBoxTool).Value = bb;
                }
                if (uMainMenu.Tools.Exists("Tui_BC"))
                {
                    (this.uMainMenu.Tools["Tui_BC"] as ComboBoxTool).Value = bc;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// 当打开子操作界面时，自动设置界面RibbonMenu
        /// </summary>
        /// <param name="fb"></param>
        private void SetToolBarMenu(FrmBase fb)
        {
            // Hooks fb_Click to the form and to every container or grid found at any depth below
            // it, so clicking inside a child switches the ribbon to the "tope" tab. Types are
            // matched by their simple type name.
            fb.Click += new EventHandler(fb_Click);
            foreach (Control c in fb.Controls)
            {
                if (c.GetType().Name.Equals(typeof(Panel).Name) ||
                    c.GetType().Name.Equals(typeof(GroupBox).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinGrid.UltraGrid).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTree.UltraTree).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTabControl.UltraTabControl).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraGroupBox).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraExpandableGroupBox).Name))
                {
                    c.Click += new EventHandler(fb_Click);
                }
                SetToolBarMenu(c);


            }
        }
        /// <summary>
        /// Recursive part of the walk, visiting every descendant control of pc.
        /// </summary>
        private void SetToolBarMenu(Control pc)
        {
            if (pc.Controls.Count > 0)
            {
                foreach (Control c in pc.Controls)
                {
                    if (c.GetType().Name.Equals(typeof(Panel).Name) ||
                    c.GetType().Name.Equals(typeof(GroupBox).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinGrid.UltraGrid).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTree.UltraTree).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.UltraWinTabControl.UltraTabControl).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraGroupBox).Name) ||
                    c.GetType().Name.Equals(typeof(Infragistics.Win.Misc.UltraExpandableGroupBox).Name))
                    {
                        c.Click += new EventHandler(fb_Click);
                    }
                    SetToolBarMenu(c);
                }
            }
        }
        /// <summary>
        /// Selects the ribbon tab "tope"; if that tab does not exist, the exception is ignored.
        /// </summary>
        void fb_Click(object sender, EventArgs e)
        {
            try
            {
                this.uMainMenu.Ribbon.SelectedTab = this.uMainMenu.Ribbon.Tabs["tope"];
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shortcut keys are "AppRight_" followed by the function ID. Dropping those 9 characters
        /// turns "AppRight_F100" into "F100", the key of the menu button that holds the tag. If
        /// that button no longer exists, the click does nothing.
        /// </summary>
        private void AppRightMenuClick(ToolClickEventArgs e)
        {
            string key = e.Tool.Key;
            key = key.Substring(9);
            if (!uMainMenu.Tools.Exists(key))
            {

            }
            else
            {
                try
                {
                    this.OpenChildForm((CoreMenuTag)(e.Tool.ToolbarsManager.Tools[key].Tag));
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Forwards a ribbon toolbar click to the form of the active tab, and with a record level
        /// above 2 logs the caption and key. With no active tab nothing happens, and other errors
        /// are ignored.
        /// </summary>
        private void ToolbarClick(ToolClickEventArgs e)
        {
            if (uMainTab.ActiveTab == null)
            {
                return;
            }
            Form form = this.uMainTab.ActiveTab.Form;
            FrmBase frm = form as FrmBase;
            try
            {
                frm.ToolBar_Click(e.Tool, e.Tool.Key);
                if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 2)
                {
                    try
                    {
                        string sql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,PWID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";
                        CoreClientParam cp = new CoreClientParam();
                        ArrayList list = new ArrayList();
                        list.Add(DateTime.Now.ToString("yyMMddHHmmss"));
                        list.Add(e.Tool.CaptionResolved);
                        list.Add(frm.Key);
                        list.Add(CoreUserInfo.UserInfo.GetLoginID());
                        list.Add(e.Tool.Key);
                        list.Add(DateTime.Now);
                        cp.ServerName = "RalvoRix.Util.CoreDBUtil";
                        cp.MethodName = "comNonQueryList";
                        cp.ServerParams = new object[] { sql, list };
                        base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
                    }
                    catch
                    { }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Runs the fixed command whose key was registered in InitRibbonAppMenu; unknown keys do
        /// nothing.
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

            }
        }
        /// <summary>
        /// Activates the navigation form if it is open and points it at MainTree again; otherwise
        /// creates it. Its Key is the full type name, "RalvoRix.CA02.FrmNavigationNew", which is
        /// the string the other lookups compare against.
        /// </summary>
        private void DoAppLeftNavigate()
        {
            foreach (Form mdiChild in this.MdiChildren)
            {
                if (mdiChild is FrmBase && ((FrmBase)mdiChild).Key == "RalvoRix.CA02.FrmNavigationNew")
                {
                    mdiChild.Activate();
                    ((FrmNavigationNew)mdiChild).treeView = MainTree;
                    
                    if (AllFuncTree != null)
                        fn.InitControl("", MainTree.Nodes);
                    return;
                }
            }

            CoreMenuTag tag = new CoreMenuTag();


            fn = new FrmNavigationNew();
            fn.treeView = MainTree;
            fn.Key = fn.GetType().ToString();
            fn.MdiParent = this;
            fn.Tag = tag;
            fn.ob = ob;
            fn.Show();
            // The first opening records MainTree as the shared tree; a reopened form reloads its
            // content only when this shared tree is set.
            if (AllFuncTree == null)
                AllFuncTree = MainTree;
            fn.InitControl("", MainTree.Nodes);
        }
        /// <summary>
        /// Opens the style browser as a modal dialog.
        /// </summary>
        private void DoAppLeftStyle()
        {
            FrmStyleLibBrowser f = new FrmStyleLibBrowser();
            f.ShowDialog();
        }
        /// <summary>
        /// Starts the browser process with the fixed site address as its argument.
        /// </summary>
        private void DoAppLeftUrl()
        {
            Process p = new Process();

            string url = "http://www.northwind.example";
            p.StartInfo.FileName = "iexplore.exe";
            p.StartInfo.Arguments = url;
            p.Start();
        }
        private void DoAppLeftAbout()
        {
            FrmAbout f = new FrmAbout();
            f.ShowDialog();
        }
        /// <summary>
        /// Closes the active tab's form, if any.
        /// </summary>
        private void DoAppLeftClose()
        {
            if (uMainTab.ActiveTab != null)
                uMainTab.ActiveTab.Close();
        }
        /// <summary>
        /// Goes through FormClosing, so the confirmation, logoff and shortcut saving still happen.
        /// </summary>
        private void DoAppFooterExit()
        {
            this.Close();
        }
        /// <summary>
        /// Shows the options dialog and then applies the options it may have changed. The user-info
        /// group on the "tope" tab follows IF_ShowUserInfo, and the tab is made visible when the
        /// option is on. The group and shift combo boxes are refreshed, the shortcuts are cleared
        /// when the dialog asks for it, and the caption panel is shown or hidden again.
        /// </summary>
        private void DoAppFooterOption()
        {
            if (CoreClientOption.StaticCoreClientOption == null)
            {
                MessageBox.Show("配置文件加载错误！");
                return;
            }
            FrmOption f = new FrmOption(ob);
            f.uegMenuTree = this.ultraExpandableGroupBox1;
            f.ShowDialog();
            if (uMainMenu.Ribbon.Tabs.Exists("tope") &&
            uMainMenu.Ribbon.Tabs["tope"].Groups.Exists("ginfo"))
            {
                if (CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo)
                {
                    uMainMenu.Ribbon.Tabs["tope"].Visible = true;
                }
                uMainMenu.Ribbon.Tabs["tope"].Groups["ginfo"].Visible = CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo;
                if (uMainMenu.Tools.Exists("Tui_BB") &&
                uMainMenu.Tools.Exists("Tui_BC"))
                {
                    (this.uMainMenu.Tools["Tui_BB"] as ComboBoxTool).Value = UserInfo.GetUserGroup();
                    (this.uMainMenu.Tools["Tui_BC"] as ComboBoxTool).Value = UserInfo.GetUserOrder();
                }
            }
            if (f.isclear)
            {
                this.uMainMenu.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Clear();
            }
            pnlCaption.Visible = CoreClientOption.StaticCoreClientOption.IF_Title;
        }
        /// <summary>
        /// Logs in again through the login dialog; cancelling keeps the current session untouched.
        /// On success every child except the one named "FrmNavigationNew" is closed, the menus,
        /// shortcuts, status bar, logo and style are rebuilt for the new user, and the options are
        /// reloaded before the tree is expanded.
        /// </summary>
        private void DoAppLeftReLogin()
        {
            if (!LoginByUser("relogin")) return;
            foreach (Form mdiForm in MdiChildren)
            {
                if (mdiForm.Name == "FrmNavigationNew")
                {

                }
                else
                    mdiForm.Close();
            }

            LoadMenuInfo();
            LoadAppRightMenu();
            SetStatusUserInfo();
            Init();
            // The tree is collapsed and the options reloaded before it is expanded again, so the
            // depth follows the freshly loaded ShowTreeLevel.
            this.MainTree.CollapseAll();
            CoreClientOption.StaticCoreClientOption.Load();
            ExpandMainTree();
            if (CoreClientOption.StaticCoreClientOption.IsOpentNavigation)
            {
                DoAppLeftNavigate();
            }
        }

        #endregion

        #region Ajust Version
        /// <summary>
        /// When the Systemdate option is on, sets the local date and time from the server's clock
        /// through the Visual Basic DateAndTime properties. An empty result leaves the clock
        /// unchanged, and any failure, such as missing rights to change the clock, is ignored.
        /// </summary>
        private void AjustTime()
        {
            if (CoreClientOption.StaticCoreClientOption.Systemdate)
            {
                DateTime requestTime = DateTime.Now;
                try
                {
                    DataTable dtTime = new DataTable();
                    CoreClientParam cp = new CoreClientParam();
                    cp.ServerName = "RalvoRix.Util.CoreDBUtil";
                    cp.MethodName = "CheckServerTime";
                    cp.SourceDataTable = dtTime;
                    base.ExecuteQueryToDataTable(cp, CoreInvokeType.Internal);
                    if (dtTime.Rows.Count == 0) return;

                    DateTime serverdate = Convert.ToDateTime(dtTime.Rows[0][0].ToString());
                    DateTime nowdate = DateTime.Now;
                    // requestTime was taken before the server call, so the time spent on the call is
                    // added to the server time. For example, a server time of 10:00:00.000 and a
                    // 300 ms round trip set the clock to 10:00:00.300.
                    serverdate = serverdate.Add(nowdate - requestTime);
                    Microsoft.VisualBasic.DateAndTime.Today = serverdate.Date;
                    Microsoft.VisualBasic.DateAndTime.TimeOfDay = serverdate;
                }
                catch
                {

                }
            }
        }
        #endregion

        #region Ultra Grid 汉化
        /// <summary>
        /// Replaces the built-in texts of the ribbon and toolbar, the tabbed MDI menus and the grid
        /// filter dialogs with Chinese text. The customizers are static, so the texts apply to
        /// every control of these kinds shown afterwards.
        /// </summary>
        private void InfragisticsCN()
        {

            ResourceCustomizer rc = Infragistics.Win.UltraWinToolbars.Resources.Customizer;
            rc.SetCustomizedString("QuickAccessToolbarAboveRibbonCustomize", "显示快速访问工具栏在上方");
            rc.SetCustomizedString("QuickAccessToolbarBelowRibbonCustomize", "显示快速访问工具栏在下方");
            rc.SetCustomizedString("MinimizeRibbon", "最小化菜单");
            rc.SetCustomizedString("QatQuickCustomizeHeader", "自定义快速访问工具栏");
            rc.SetCustomizedString("QatQuickCustomizeToolTip", "自定义快速访问工具栏");
            rc.SetCustomizedString("QuickAccessToolbarBelowRibbon", "显示快速访问工具栏在下方");
            rc.SetCustomizedString("QuickAccessToolbarAboveRibbon", "显示快速访问工具栏在上方");
            rc.SetCustomizedString("LockToolbars", "锁定工具栏");
            rc.SetCustomizedString("Customize", "自定义");
            rc.SetCustomizedString("AddToQuickAccessToolbar", "添加到快捷工具栏");
            rc.SetCustomizedString("RemoveFromQuickAccessToolbar", "移除");

            //右击菜单
            var rcTab = Infragistics.Win.UltraWinTabbedMdi.Resources.Customizer;
            rcTab.SetCustomizedString("TabManagerTabListButton", "打开窗体");
            rcTab.SetCustomizedString("TabManagerCloseButton", "关闭");
            rcTab.SetCustomizedString("AccessibleActionCloseUp", "关闭");
            rcTab.SetCustomizedString("TabManagerScrollFirst", "第一个");
            rcTab.SetCustomizedString("TabManagerScrollLast", "最后一个");
            rcTab.SetCustomizedString("TabManagerScrollPrevious", "前一个");
            rcTab.SetCustomizedString("TabManagerScrollNext", "后一个");
            rcTab.SetCustomizedString("TabManagerScrollPreviousPage", "前一页");
            rcTab.SetCustomizedString("TabManagerScrollNextPage", "后一页");
            rcTab.SetCustomizedString("MenuItemCancel", "取消(&C)");
            rcTab.SetCustomizedString("MenuItemClose", "关闭(&C)");
            rcTab.SetCustomizedString("MenuItemMoveToNextGroup", "移动到下一个选项卡组(&X)");
            rcTab.SetCustomizedString("MenuItemMoveToPreviousGroup", "移动到上一个选项卡组(&X)");
            rcTab.SetCustomizedString("MenuItemNewHorizontalGroup", "新建水平选项卡组(&Z)");
            rcTab.SetCustomizedString("MenuItemNewVerticalGroup", "新建垂直选项卡组(&V)");

            rc = Infragistics.Win.UltraWinGrid.Resources.Customizer;
            rc.SetCustomizedString("RowFilterDropDownAllItem", "所有");
            rc.SetCustomizedString("RowFilterDropDownBlanksItem", "空");
            rc.SetCustomizedString("RowFilterDropDownCustomItem", "自定义");
            rc.SetCustomizedString("RowFilterDropDownNonBlanksItem", "非空");
           
            rc.SetCustomizedString("RowFilterDialogTitlePrefix", "输入过滤准则为");

            rc.SetCustomizedString("FilterDialogAndRadioText", "并且");
            rc.SetCustomizedString("FilterDialogOrRadioText", "或者");
            rc.SetCustomizedString("FilterDialogAddConditionButtonText", "增加一个条件(&N)");
            rc.SetCustomizedString("FilterDialogDeleteButtonText", "删除一个条件");
            rc.SetCustomizedString("FilterDialogOkButtonText", "确定(&O)");
            rc.SetCustomizedString("FilterDialogCancelButtonText", "取消(&C)");
            rc.SetCustomizedString("FilterDialogOkButtonNoFiltersText", "不过滤");
            rc.SetCustomizedString("RowFilterDialogOperatorHeaderCaption", "比较运算符");
            rc.SetCustomizedString("RowFilterDialogOperandHeaderCaption", "准则");

            rc.SetCustomizedString("RowFilterDropDownEquals", "等于");
            rc.SetCustomizedString("RowFilterDropDownNotEquals", "不等于");
            rc.SetCustomizedString("RowFilterDropDownLessThan", "小于");
            rc.SetCustomizedString("RowFilterDropDownLessThanOrEqualTo", "小于等于");
            rc.SetCustomizedString("RowFilterDropDownGreaterThan", "大于");
            rc.SetCustomizedString("RowFilterDropDownGreaterThanOrEqualTo", "大于等于");
            rc.SetCustomizedString("RowFilterDropDownMatch", "自定义规则表达式" );
            rc.SetCustomizedString("RowFilterDropDownLike", "模糊查找");
            //过滤窗体上
            rc.SetCustomizedString("RowFilterDialogBlanksItem", "空白");
            rc.SetCustomizedString("RowFilterDialogDBNullItem", "无值");
            rc.SetCustomizedString("RowFilterDialogEmptyTextItem", "空字符");
            //过滤窗体上

            rc.SetCustomizedString("RowFilterDropDown_Operator_Equals", "等于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_NotEquals", "不等于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_LessThan", "小于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_LessThanOrEqualTo", "小于等于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_GreaterThan", "大于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_GreaterThanOrEqualTo", "大于等于");
            rc.SetCustomizedString("RowFilterDropDown_Operator_Match", "自定义规则表达式" );
            rc.SetCustomizedString("RowFilterDropDown_Operator_Like", "模糊查找");
            rc.SetCustomizedString("RowFilterPatternCaption", "无效查找模式");
            rc.SetCustomizedString("RowFilterPatternError", "错误的解析模式{0}. 请输入一个有效的表达式");
            rc.SetCustomizedString("RowFilterPatternException", "无效查找模式{0}" );
            rc.SetCustomizedString("RowFilterRegexError", "无效的规则表达式{0}.请输入一个有效的表达式");
            rc.SetCustomizedString("RowFilterRegexErrorCaption", "无效规则表达式");
            rc.SetCustomizedString("RowFilterRegexException", "无效规则表达式{0}");

        }
        #endregion

        #region 底部状态栏处理
        /// <summary>
        /// The "Connection" panel opens a non-modal dialog with connection details for this form's
        /// server connection. The other button panel opens the modal history of status messages
        /// collected in DetailInfoHis.
        /// </summary>
        private void uMainStatus_ButtonClick(object sender, Infragistics.Win.UltraWinStatusBar.PanelEventArgs e)
        {
            if (e.Panel.Key == "Connection")
            {
                try
                {
                    DlgConnectionInfo con = new DlgConnectionInfo();
                    con.StartPosition = FormStartPosition.CenterScreen;
                    con.ob = this.ob;
                    con.Show();
                }
                catch
                { }
            }
            else
            {
                DlgInfoDetail frm1 = new DlgInfoDetail();
                frm1.DetailInfoHis = DetailInfoHis;
                frm1.ShowDialog();
            }
        }
        /// <summary>
        /// Appends a message to the status panel text and records it with its time, formatted as
        /// HH:mm:ss, for the history dialog.
        /// </summary>
        private void WriteInfo(string str)
        {
            this.uMainStatus.Panels["connectionInfo"].Text += " " + str;
            OpeDetailInfo detail = new OpeDetailInfo();
            detail.strInfo = str;
            detail.strTime = DateTime.Now.ToString("HH:mm:ss");
            this.DetailInfoHis.Add(detail);
        }
        #endregion
        #region 底部状态栏设置登录用户信息
        /// <summary>
        /// The user ID is kept in the panel's Tag next to the displayed name; the group and shift
        /// panels get their labels in front of the texts.
        /// </summary>
        private void SetStatusUserInfo()
        {
            uMainStatus.Panels["UserName"].Text = UserInfo.GetUserName();
            uMainStatus.Panels["UserName"].Tag = UserInfo.GetUserID();
            uMainStatus.Panels["BC"].Text = "班组：" + UserInfo.GetUserGroupText();
            uMainStatus.Panels["BZ"].Text = "班次：" + UserInfo.GetUserOrderText();

        }
        #endregion

        #region 关闭系统时操作
        /// <summary>
        /// Asks for confirmation unless an updater-driven close cleared isOpenMessagebox; answering
        /// No cancels the close. Afterwards the user is logged off, the shortcuts are saved, and
        /// the process is killed, which also ends the background threads and the splash thread.
        /// </summary>
        private void FrmMainNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isOpenMessagebox)
            {
                if (MessageBox.Show("是否确认退出系统！", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            this.Logoff();
            SaveAppRightMenu();
            isOpenMessagebox = true;

            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        #endregion
        #region 退出系统处理
        /// <summary>
        /// Tells the login service that this user has left; errors are ignored so closing goes on.
        /// </summary>
        private void Logoff()
        {
            try
            {
                CoreClientParam cp = new CoreClientParam();
                cp.ServerName = "RalvoRix.SD01.CoreSystemLogin";
                cp.MethodName = "Logoff";
                cp.ServerParams = new object[] { CoreUserInfo.UserInfo.GetUserID() };
                base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
            }
            catch { }

        }

        #endregion

        /// <summary>
        /// 开启线程，连接服务器，实时更新右侧连接信息
        /// </summary>

        #region ManagerLogin
        private void StartUpThread()
        {
            // Starts the thread that keeps the server's login time current.
            System.Threading.ThreadStart ts = new ThreadStart(GetDataThread);
            _managerLogionThread = new Thread(ts);
            _managerLogionThread.Name = "GetDataThread ";
            _managerLogionThread.Start();
        }

        /// <summary>
        /// 定时更新登陆时间访问线程
        /// </summary>

        private void GetDataThread()
        {
            // Every 15 seconds marshals UpdateLoginInfo onto the UI thread until _bIfGetData
            // becomes false; exceptions are ignored and the loop goes on.
            while (_bIfGetData)
            {
                try
                {
                    Invoke(new SetLogionThreadDelegate(UpdateLoginInfo));
                    Thread.Sleep(15000);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Delegate used to marshal UpdateLoginInfo onto the UI thread.
        /// </summary>
        private delegate void SetLogionThreadDelegate();

        /// <summary>
        /// 更新登陆访问系统时间
        /// </summary>
        private void UpdateLoginInfo()
        {
            // Refreshes the user's login time on the monitoring service. IfShowErrMsg is false, so
            // a failed refresh shows no message.
            CoreClientParam cp = new CoreClientParam();
            cp.ServerName = "RalvoRix.SC01.CorePerformanceMonitor";
            cp.MethodName = "RefreshLoginTime";
            cp.ServerParams = new object[] { UserInfo.GetUserID() };
            cp.IfShowErrMsg = false;
            base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
        }
        #endregion


        /// <summary>
        /// 切换标签时激活当前的按钮的可见性，防止同一个工作台下面的多个界面同时被打开，在toolbar上显示错乱的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uMainTab_TabActivated(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)
        {
            
            // Turns the thread flag off on every child and then on for the activated one, so only
            // the visible form keeps its flag on. Web forms are skipped in both steps, and a
            // FrmBase tab also puts its window path in the status bar.
            foreach (Form item in this.MdiChildren)
            {
                if (item.GetType().IsSubclassOf(typeof(FrmBase)))
                {
                    SetFormThreadNew(item, false);
                }
                else if (item.GetType().IsSubclassOf(typeof(FrmBaseWeb)))
                    continue;
                else
                    SetFormThread(item, false);
            }
            if (e.Tab.Form.GetType().IsSubclassOf(typeof(FrmBase)))
            {
                FrmBase frmchild = e.Tab.Form as FrmBase;
                uMainStatus.Panels["CompanyInfo"].Text = frmchild.winPath;
                SetFormThreadNew(frmchild, true);
            }
            else if (e.Tab.Form.GetType().IsSubclassOf(typeof(FrmBaseWeb)))
            {
                return;
            }
            else
                SetFormThread(e.Tab.Form, true);
        }
        /// <summary>
        /// 多线程问题处理
        /// </summary>
        /// <param name="fm"></param>
        private void SetFormThread(Form fm, bool ison)
        {
            // Casts to the other framework's base form; forms of any other type throw and are
            // ignored.
            try
            {
                Core.Mes.ClientFrameWork.FrmBase fb = (Core.Mes.ClientFrameWork.FrmBase)fm;
                fb.On_Off_Thread = ison;
            }
            catch
            { }
        }
        /// <summary>
        /// Same as SetFormThread for forms derived from FrmBase.
        /// </summary>
        private void SetFormThreadNew(Form fm, bool ison)
        {
            try
            {
                FrmBase fb = (FrmBase)fm;
                fb.On_Off_Thread = ison;
            }
            catch
            { }
        }
        /// <summary>
        /// Builds a grey copy of a bitmap pixel by pixel with weights 0.7, 0.2 and 0.1 on red,
        /// green and blue. Each product is truncated before adding, so (100, 200, 50) gives 70 + 40
        /// + 5 = 115, and pure white gives 178 + 51 + 25 = 254, which stays within the color range.
        /// </summary>
        private Bitmap dealImage(Image image)
        {
            int height = image.Height;
            int width = image.Width;
            Bitmap dealBitmap = new Bitmap(width, height);
            Bitmap oldBitmap = (Bitmap)image;

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = oldBitmap.GetPixel(x, y);

                    //灰度计算
                    int averageValue = 0;

                    int red = pixel.R;
                    int green = pixel.G;
                    int blue = pixel.B;

                    averageValue = (int)(0.7 * red) + (int)(0.2 * green) + (int)(0.1 * blue);

                    Color newColor = Color.FromArgb(averageValue, averageValue,
                        averageValue);
                    dealBitmap.SetPixel(x, y, newColor);
                }
            }

            return dealBitmap;

        }

        #region 树形菜单加入收藏夹
        /// <summary>
        /// Handles the tree context menus. "Add" stores the selected menu-tree window in the
        /// favorites file and tree if it is permitted and not yet listed. "Remove" deletes the
        /// selected favorite from both. "OpenWin" opens the selected node of whichever tab is
        /// showing, after the same window and permission checks as a double-click.
        /// </summary>
        private void FormMenu_ToolClick(object sender, ToolClickEventArgs e)
        {
            TreeNode node;
            TreeNode node1;
            TreeNode node2;
            CoreMenuTag tag;
            switch (e.Tool.Key)
            {
                case "Add":
                    node=MainTree.SelectedNode;
                    if (node == null)
                    {
                        MessageBox.Show("请选择要添加的收藏界面！", "提示");
                        return;
                    }
                    if (node.Tag == null)
                        return;

                    tag = node.Tag as CoreMenuTag;
                    if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                        return;

                    if (!tag.EnableWin)
                    {
                        MessageBox.Show("无权限操作的界面不能添加到我的收藏！", "提示");
                        return;
                    }
                    if (CoreAppFavorites.favoritesList.Contains(node.Name))
                    {
                        MessageBox.Show("该界面在我的收藏中已经存在！", "提示");
                        return;
                    }
                    // The ID list is saved to XML at once, so the favorite is kept even if the
                    // program ends abnormally.
                    CoreAppFavorites.favoritesList.Add(node.Name);
                    CoreAppFavorites.SaveToXml();
                    node1 = (TreeNode)node.Clone();
                    tvFavorites.Nodes.Add(node1); 
                    break;
                case "Remove":
                    node = tvFavorites.SelectedNode;
                    if (node == null)
                    {
                        MessageBox.Show("请选择要移除的收藏界面！", "提示");
                        return;
                    }
                    if (node.Tag == null)
                        return;
                    tag = node.Tag as CoreMenuTag;
                    if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                        return;
                    if (CoreAppFavorites.favoritesList.Contains(node.Name))
                    {
                        CoreAppFavorites.favoritesList.Remove(node.Name);
                        CoreAppFavorites.SaveToXml();
                    }
                    // The node leaves the favorites tree even when its ID was not in the saved
                    // list.
                    tvFavorites.Nodes.Remove(node);
                    break;
                case "OpenWin":
                    if (tbInfo.SelectedTab.Name == tabPage1.Name)
                    {
                        node = MainTree.SelectedNode;
                        if (node==null)
                        {
                            return;
                        }
                        tag = node.Tag as CoreMenuTag;
                        if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                            return;
                        if (!tag.EnableWin)
                        {
                            MessageBox.Show("无权限操作功能界面[ " + node.Text + " ]，请与管理员联系！", "提示",
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        this.OpenChildForm(tag);
                    }
                    else if (tbInfo.SelectedTab.Name == tabPage3.Name)
                    {
                        node2 = tvFavorites.SelectedNode;
                        if (node2 == null)
                            return;
                        tag = node2.Tag as CoreMenuTag;
                        if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                            return;
                        if (!tag.EnableWin)
                        {
                            MessageBox.Show("无权限操作功能界面[ " + node2.Text + " ]，请与管理员联系！", "提示",
                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        this.OpenChildForm(tag);
                    }
                    
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// Every click first removes the context menu, and only a right click on a window node sets
        /// "RightBar" again, so folders and systems get no menu. The right-clicked node is selected
        /// first so "Add" and "OpenWin" act on it.
        /// </summary>
        private void MainTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //点击鼠标右键出现菜单
            FormMenu.SetContextMenuUltra(MainTree, "none"); 
            if (e.Button == MouseButtons.Right)   
            {
                // 右击的时候要选中node  
                MainTree.SelectedNode = e.Node;  
                // 弹出菜单  
                if (e.Node.Tag == null)
                    return;
                CoreMenuTag tag = e.Node.Tag as CoreMenuTag;
                if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                    return;
                FormMenu.SetContextMenuUltra(MainTree, "RightBar"); 
                
            }
        }
        /// <summary>
        /// Same rule for the favorites tree with the "RightBarF" menu, whose items are open and
        /// remove.
        /// </summary>
        private void tvFavorites_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //点击鼠标右键出现菜单
            FormMenu.SetContextMenuUltra(tvFavorites, "none"); 
            if (e.Button == MouseButtons.Right)
            {
                tvFavorites.SelectedNode = e.Node;
                if (e.Node.Tag == null)
                    return;
                CoreMenuTag tag = e.Node.Tag as CoreMenuTag;
                if (tag.NodeType != MenuTagNodeType.NODE_WINFUNC)
                    return;
                FormMenu.SetContextMenuUltra(tvFavorites, "RightBarF"); 
            }
        }
        #endregion


        #region 状态栏显示数据库连接状态

        /// <summary>
        /// Copies the network checker's text into the connection panel and switches its icon
        /// between the connected and disconnected images.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            uMainStatus.Panels["ConnectionInfo"].Text = CoreCheckNetwork.checkNetWork.ConnectionInfo;
            if (CoreCheckNetwork.checkNetWork.isConnection)
            {
                uMainStatus.Panels["Connection"].Appearance.ImageBackground = RalvoRix.CA02.Properties.Resources.connect;
            }
            else
            {
                uMainStatus.Panels["Connection"].Appearance.ImageBackground = RalvoRix.CA02.Properties.Resources.disconnect;
            }
        }
        #endregion

        #region 动态加载工具UltraToolBar
        /// <summary>
        /// 动态加载工具UltraToolBar
        /// </summary>
        /// <param name="form"></param>
        /// <param name="list"></param>
        public void GenerateUltraToolBar(FrmBase form, List<structButton> list)
        {
            {
                // Builds a fresh toolbar manager with one locked toolbar holding a button per
                // entry of list, with each entry's caption, enabled state and, when its image key
                // exists, large image. The manager is stored in the form's toolMenu so
                // ToolBarItemEnable and ToolBarItemCaption can update it, and its clicks go to
                // ToolbarsManager_ToolClick.
                UltraToolbarsDockArea ultraToolbarsDockArea1 =
                    new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
                UltraToolbarsDockArea ultraToolbarsDockArea2 =
                    new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
                UltraToolbarsDockArea ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
                UltraToolbarsDockArea ultraToolbarsDockArea4 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
                ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager();
                Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar = new UltraToolbar("ultraToolbar1");

                System.Windows.Forms.Panel toolbarPanel = new System.Windows.Forms.Panel();
                ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
                foreach (structButton sb in list)
                {
                    ButtonTool btn = new ButtonTool(sb.Key);
                    btn.SharedProps.Caption = sb.Caption;
                    btn.SharedProps.Enabled = sb.Enable;
                    btn.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                    if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(sb.ImageKey))
                    {
                        btn.CustomizedImage = CoreImageList.IL_MAINTOOL_IMAGE_LARGE[sb.ImageKey];
                    }
                    // Every button starts its own group, so a separator is drawn between each
                    // pair.
                    btn.InstanceProps.IsFirstInGroup = true;
                    ultraToolbar.Tools.Add(btn);

                }
                ultraToolbar.DockedColumn = 0;
                ultraToolbar.DockedRow = 0;

                ultraToolbar.Text = "ultraToolbar";
                ultraToolbar.Settings.FillEntireRow = DefaultableBoolean.True;

                ultraToolbar.Settings.AllowCustomize = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowFloating = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowHiding = DefaultableBoolean.False;
                this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_ToolClick);
                this.ultraToolbarsManager.ShowQuickCustomizeButton = false;
                this.ultraToolbarsManager.Toolbars.Add(ultraToolbar);

                ultraToolbarsManager.DockWithinContainer = toolbarPanel;
                ultraToolbarsManager.Style = ToolbarStyle.VisualStudio2005;
                ultraToolbarsManager.LockToolbars = true;
                ultraToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
                form.toolMenu = ultraToolbarsManager;
                // 
                // ultraToolbarsDockArea1
                // 
                ultraToolbarsDockArea1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
                ultraToolbarsDockArea1.BackColor = System.Drawing.SystemColors.Control;
                ultraToolbarsDockArea1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
                ultraToolbarsDockArea1.ForeColor = System.Drawing.SystemColors.ControlText;
                ultraToolbarsDockArea1.Location = new System.Drawing.Point(0, 25);
                ultraToolbarsDockArea1.Name = "_FrmBase_Toolbars_Dock_Area_Left";
                ultraToolbarsDockArea1.Size = new System.Drawing.Size(0, 237);
                ultraToolbarsDockArea1.ToolbarsManager = this.ultraToolbarsManager;
                // 
                // ultraToolbarsDockArea2
                // 
                ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
                ultraToolbarsDockArea2.BackColor = System.Drawing.SystemColors.Control;
                ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
                ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
                ultraToolbarsDockArea2.Location = new System.Drawing.Point(446, 25);
                ultraToolbarsDockArea2.Name = "_FrmBase_Toolbars_Dock_Area_Right";
                ultraToolbarsDockArea2.Size = new System.Drawing.Size(0, 237);
                ultraToolbarsDockArea2.ToolbarsManager = this.ultraToolbarsManager;
                // 
                // ultraToolbarsDockArea3
                // 
                ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
                ultraToolbarsDockArea3.BackColor = System.Drawing.SystemColors.Control;
                ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
                ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
                ultraToolbarsDockArea3.Location = new System.Drawing.Point(0, 0);
                ultraToolbarsDockArea3.Name = "_FrmBase_Toolbars_Dock_Area_Top";
                ultraToolbarsDockArea3.Size = new System.Drawing.Size(446, 25);
                ultraToolbarsDockArea3.ToolbarsManager = this.ultraToolbarsManager;
                // 
                // ultraToolbarsDockArea4
                // 
                ultraToolbarsDockArea4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
                ultraToolbarsDockArea4.BackColor = System.Drawing.SystemColors.Control;
                ultraToolbarsDockArea4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
                ultraToolbarsDockArea4.ForeColor = System.Drawing.SystemColors.ControlText;
                ultraToolbarsDockArea4.Location = new System.Drawing.Point(0, 262);
                ultraToolbarsDockArea4.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
                ultraToolbarsDockArea4.Size = new System.Drawing.Size(446, 0);
                ultraToolbarsDockArea4.ToolbarsManager = this.ultraToolbarsManager;
                // 
                // toolbarPanel
                // 
                toolbarPanel.Controls.Add(ultraToolbarsDockArea1);
                toolbarPanel.Controls.Add(ultraToolbarsDockArea2);
                toolbarPanel.Controls.Add(ultraToolbarsDockArea3);
                toolbarPanel.Controls.Add(ultraToolbarsDockArea4);

                toolbarPanel.Cursor = System.Windows.Forms.Cursors.Default;
                toolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                toolbarPanel.Location = new System.Drawing.Point(0, 0);
                toolbarPanel.Name = "toolbarPanel";
                toolbarPanel.Size = new System.Drawing.Size(284, 262);
                toolbarPanel.TabIndex = 0;

                // The dock areas are placed on thisform, which OpenChildForm sets to the same form
                // just before calling.
                thisform.Controls.Add(ultraToolbarsDockArea4);
                thisform.Controls.Add(ultraToolbarsDockArea1);
                thisform.Controls.Add(ultraToolbarsDockArea2);
                thisform.Controls.Add(ultraToolbarsDockArea3);
                ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            }
        }
        /// <summary>
        /// Forwards a click on a generated toolbar to the active child form and, with a record
        /// level above 2, logs the caption and key against that form's key.
        /// </summary>
        private void ToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            FrmBase frm = this.ActiveMdiChild as FrmBase;
            frm.ToolBar_Click(sender, e.Tool.Key);
            if (CoreClientOption.StaticCoreClientOption.RecoreLevel > 2)
            {
                try
                {
                    string sql = "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,PWID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)";
                    CoreClientParam cp = new CoreClientParam();
                    ArrayList list = new ArrayList();
                    list.Add(DateTime.Now.ToString("yyMMddHHmmss"));
                    list.Add(e.Tool.SharedProps.Caption);
                    list.Add(frm.Key);
                    list.Add(CoreUserInfo.UserInfo.GetLoginID());
                    list.Add(e.Tool.Key);
                    list.Add(DateTime.Now);
                    cp.ServerName = "RalvoRix.Util.CoreDBUtil";
                    cp.MethodName = "comNonQueryList";
                    cp.ServerParams = new object[] { sql, list };
                    base.ExecuteNonQuery(cp, CoreInvokeType.Internal);
                }
                catch
                { }
            }
        }
            #endregion

        #region 全文查询

        /// <summary>
        /// Builds a new shared tree of all functions from dtFun, greying those missing from dt,
        /// grouped by system in the same way as LoadTreeMenu. dtAllFun ends up as the same table as
        /// dtFun, so reloading one reloads the other.
        /// </summary>
        private void FillAllFuncTree()
        {
            AllFuncTree = new TreeView();
            if (dtAllFun != null) dtAllFun.Clear();
            LoadAllFunc();
            dtAllFun = dtFun;

            string winPath = "";
            if (dtSys.Rows.Count > 0 && CoreCommon.coreCommon.IsMultiSystem)
            {
                foreach (DataRow d in dtSys.Rows)
                {
                    TreeNode tnc = new TreeNode();

                    tnc.Name = d["ID"].ToString();
                    tnc.Text = d["SERVERNAME"].ToString().Replace("&amp;", "&");
                    tnc.ImageIndex = 0;
                    tnc.SelectedImageIndex = 0;
                    CoreMenuTag cmt = new CoreMenuTag();
                    cmt.Id = d["ID"].ToString();
                    cmt.WinCaption = d["SERVERNAME"].ToString().Replace("&amp;", "&");

                    cmt.NodeType = MenuTagNodeType.NODE_SYSTEM;
                    tnc.Tag = cmt;
                    winPath = tnc.Text;
                    DataRow[] drs = dtAllFun.Select(String.Format(@"LVL='{0}' And SYSID='{1}'", "1", tnc.Name));

                    if (drs.Length > 0)
                    {
                        try
                        {
                            AddPurViewToAllFuncTree(drs, tnc.Nodes, winPath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    AllFuncTree.Nodes.Add(tnc);
                }
                winPath = "";
                DataRow[] drs2 = dtAllFun.Select(String.Format(@"LVL='{0}' And IsNull([SYSID],'')=''", '1'));
                AddPurViewToAllFuncTree(drs2, null, winPath);
            }
            else
            {
                winPath = "";
                DataRow[] drs2 = dtAllFun.Select(String.Format(@"LVL='{0}'", '1'));
                AddPurViewToAllFuncTree(drs2, null, winPath);
            }
            
        }
        /// <summary>
        /// Same recursion as AddPurViewToTree but into AllFuncTree: the permission test greys nodes
        /// and sets EnableWin, and children always come from dtAllFun. It adds nothing to the
        /// favorites.
        /// </summary>
        private void AddPurViewToAllFuncTree(DataRow[] drs, TreeNodeCollection tnc, string winpath)
        {
            string fid = "";
            string fCaption = "";

            foreach (DataRow dr in drs)
            {
                string path = "";
                fid = dr["ID"].ToString();
                fCaption = dr["CAPTION"].ToString();
                Regex reg1 = new Regex(@"(\(\&[\w\W]+?\))", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (reg1.IsMatch(fCaption))
                {
                    fCaption = reg1.Replace(fCaption, "");
                }
                path += winpath + "\\" + fCaption;
                // Same permission test as in AddPurViewToTree. A zero count greys the node and
                // sets EnableWin false.
                int i = dt.Select("ID='" + fid + "'").Length;

                TreeNode tnc1 = new TreeNode();
                tnc1.Name = fid;
                tnc1.Text = fCaption;

                if (i == 0)
                {
                    tnc1.BackColor = System.Drawing.SystemColors.Control;
                }


                DataRow[] drsub = null;

                drsub = dtAllFun.Select(String.Format(@"PARENT_ID='{0}' AND TYPE<>'Button'", dr["ID"].ToString()));
                if (drsub.Length > 0)
                {
                    AddPurViewToAllFuncTree(drsub, tnc1.Nodes, path);
                }
                CoreMenuTag tag = new CoreMenuTag();

                if (CoreClientOption.StaticCoreClientOption.IsTreeFunMenu)
                {
                    SetCoreMenuTagWindow(dr, ref tag, dtAllFun);
                }
                else
                {
                    SetCoreMenuTagWindow(dr, ref tag, dt);
                }
                switch (dr["LVL"].ToString())
                {
                    case "1":
                        if (tnc == null)
                        {
                            tnc1.ImageIndex = 0;
                            tnc1.SelectedImageIndex = 0;
                        }
                        else
                        {
                            tnc1.ImageIndex = 1;
                            tnc1.SelectedImageIndex = 1;
                        }
                        tag.NodeType = MenuTagNodeType.NODE_BUTTONFUNC;
                        break;
                    case "2":
                        tnc1.ImageIndex = 2;
                        tnc1.SelectedImageIndex = 2;
                        tag.NodeType = MenuTagNodeType.NODE_FOLDER1;
                        break;
                    case "3":
                        tnc1.ImageIndex = 2;
                        tnc1.SelectedImageIndex = 2;
                        tag.NodeType = MenuTagNodeType.NODE_FOLDER2;

                        break;
                    case "4":
                        tnc1.ImageIndex = 3;
                        tnc1.SelectedImageIndex = 3;
                        tag.NodeType = MenuTagNodeType.NODE_WINFUNC;
                        tag.WinPath = path;
                        tnc1.Tag = tag;
                        if (i != 0)
                        {
                            tag.EnableWin = true;
                        }
                        else
                        {
                            tag.EnableWin = false;
                        }
                        break;
                    default:
                        break;

                }
                tnc1.Tag = tag;
                if (tnc == null)
                    AllFuncTree.Nodes.Add(tnc1);
                else
                    tnc.Add(tnc1);
            }
        }

        #endregion

        /// <summary>
        /// Target area of a fixed ribbon button in AddFixedRibbonAppMenu: the left list, the right
        /// shortcut list, or the footer.
        /// </summary>
        private enum RibbonAppLocation
        {
            ToolAreaLeft = 1,
            ToolAreaRight = 2,
            FooterToolbar = 3,
        }
    }

}
