/*
 * Holds the client's display, timing and connection settings, reads them from two XML files under
 * Application_Path and writes them back. Load builds a fresh shared instance in
 * StaticCoreClientOption and fills it from the option file, then the communication file, so the
 * loaded values live in the shared instance and not in the object Load ran on. Save writes that
 * shared instance back, changing only elements the files already contain. LoadServerConfig hands
 * every XML file under the Server folder to LoadXmlFile, which adds method entries to the static
 * CoreServerConfigBean.serverConllection. All file paths are built from Application_Path, read at
 * call time.
 */
using RalvoRix.CA06;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;

namespace RalvoRix.CA02
{
    /// <summary>
    /// Each instance carries one full set of settings, with the defaults given by its field
    /// initializers; the set that Load fills and Save writes is the one kept in
    /// StaticCoreClientOption.
    /// </summary>
    public class CoreClientOption
    {
        #region 方法属性
        /// <summary>
        /// Null until Load runs; Load assigns a new instance here, and both save methods return
        /// without writing while it is still null.
        /// </summary>
        public static CoreClientOption StaticCoreClientOption = null;
        /// <summary>
        /// Joined to the option and communication file names by plain concatenation, with no
        /// separator added, and used as the base of the Server folder path.
        /// </summary>
        public static string Application_Path = "";//系统运行目录
        private Dictionary<string, CommunicationConfig> urlList = null;

        public Dictionary<string, CommunicationConfig> UrlList
        {
            get { return urlList; }
            set { urlList = value; }
        }
        private bool appRightMenuFlag = true;

        public bool AppRightMenuFlag
        {
            get { return appRightMenuFlag; }
            set { appRightMenuFlag = value; }
        }
        /// <summary>
        /// Starts at 0, but an empty AppRightMenuNum element in the option file sets it to 10, so
        /// an absent element and an empty one give different counts.
        /// </summary>
        private int appRightMenuNum = 0;

        public int AppRightMenuNum
        {
            get { return appRightMenuNum; }
            set { appRightMenuNum = value; }
        }
        private string commIP = "";//客户端通讯IP

        public string CommIP
        {
            get { return commIP; }
            set { commIP = value; }
        }
        private string commPort = "";//客户端通讯端口

        public string CommPort
        {
            get { return commPort; }
            set { commPort = value; }
        }
        private string commServer = "";//客户端通讯交换连接

        public string CommServer
        {
            get { return commServer; }
            set { commServer = value; }
        }

        /// <summary>
        /// Initialized from OpeBase.STATIC_IF_ONLINE when the instance is built, so a new instance
        /// starts with the current global online state rather than a fixed value.
        /// </summary>
        private bool if_Online = OpeBase.STATIC_IF_ONLINE;//是否在线

        public bool IF_Online
        {
            get { return if_Online; }
            // Setting the flag also writes the global OpeBase.STATIC_IF_ONLINE, so the value read
            // from the file and any later change both reach the global.
            set
            {
                if_Online = value;
                OpeBase.STATIC_IF_ONLINE = value;
            }
        }

        private bool is_HideIm = false;

        public bool IS_HideIM
        {
            get { return is_HideIm; }
            set { is_HideIm = value; }
        }

        /// <summary>
        /// Loading always sets this to false whatever the file holds, while saving writes the
        /// current value into the IF_SavePasswd element.
        /// </summary>
        private bool if_SavePasswd = false;//是否保存密码

        public bool IF_SavePasswd
        {
            get { return if_SavePasswd; }
            set { if_SavePasswd = value; }
        }
        private bool if_OrgTree = true;//机构菜单

        public bool IF_OrgTree
        {
            get { return if_OrgTree; }
            set { if_OrgTree = value; }
        }
        private bool if_Schedule = true;//快捷栏

        public bool IF_Schedule
        {
            get { return if_Schedule; }
            set { if_Schedule = value; }
        }
        private bool if_Title = true;//窗体随标题

        public bool IF_Title
        {
            get { return if_Title; }
            set { if_Title = value; }
        }
        /// <summary>
        /// A count of days, used as is; it is 7 both by default and when the ScheHisDay element is
        /// empty.
        /// </summary>
        private int scheHisDay = 7;//默认显示前7天日志

        public int ScheHisDay
        {
            get { return scheHisDay; }
            set { scheHisDay = value; }
        }
        private bool if_ShowUserInfo = true;//是否显是当前用户信息

        public bool IF_ShowUserInfo
        {
            get { return if_ShowUserInfo; }
            set { if_ShowUserInfo = value; }
        }
        private List<OptionUserGroupInfo> userGroup = new List<OptionUserGroupInfo>();

        public List<OptionUserGroupInfo> UserGroup
        {
            get { return userGroup; }
            set { userGroup = value; }
        }
        private List<OptionUserOrderInfo> userOrder = new List<OptionUserOrderInfo>();

        public List<OptionUserOrderInfo> UserOrder
        {
            get { return userOrder; }
            set { userOrder = value; }
        }

        private string loginPage = "0";

        public string LoginPage
        {
            get { return loginPage; }
            set { loginPage = value; }
        }
        private string projectName = "";

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }
        /// <summary>
        /// Read from the RecordLevel element and exposed as RecoreLevel; the file value falls back
        /// to 3 when it is empty or not an integer.
        /// </summary>
        private int recordLevel = 3;

        public int RecoreLevel
        {
            get { return recordLevel; }
            set { recordLevel = value; }
        }
        private string systemId = "";

        public string SystemId
        {
            get { return systemId; }
            set { systemId = value; }
        }
        private bool systemdate = true;

        public bool Systemdate
        {
            get { return systemdate; }
            set { systemdate = value; }
        }
        /// <summary>
        /// Loaded from the CompanyInfo element, not a CompanyName one; an empty element sets a
        /// fixed built-in company name instead of this empty default.
        /// </summary>
        private string companyName = "";

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }
        private string aboutInfo = "";

        public string AboutInfo
        {
            get { return aboutInfo; }
            set { aboutInfo = value; }
        }
        private string aboutInfoCon = "";
        public string AboutInfoCon
        {
            get { return aboutInfoCon; }
            set { aboutInfoCon = value; }
        }
        private bool isTreeMenu = true;
        public bool IsTreeMenu
        {
            get { return isTreeMenu; }
            set { isTreeMenu = value; }
        }
        /// <summary>
        /// False when the element is absent, but an empty IsTreeFunMenu element sets it to true;
        /// text that is not a boolean leaves it unchanged.
        /// </summary>
        private bool isTreeFunMenu = false;
        public bool IsTreeFunMenu
        {
            get { return isTreeFunMenu; }
            set { isTreeFunMenu = value; }
        }
        private bool detUpdate = false;

        public bool DetUpdate
        {
            get { return detUpdate; }
            set { detUpdate = value; }
        }
        private bool isreview = true;

        public bool IsReview
        {
            get { return isreview; }
            set { isreview = value; }
        }
        /// <summary>
        /// Held in milliseconds: 10 * 60 * 1000 = 600000 ms, which is ten minutes. The file stores
        /// minutes, and LoadSystemOption multiplies them out.
        /// </summary>
        private int detTime = 10 * 60 * 1000;

        public int DetTime
        {
            get { return detTime; }
            set { detTime = value; }
        }
        /// <summary>
        /// Milliseconds, like detTime: the file's EnfTime gives minutes, so "2" becomes 2 * 60 *
        /// 1000 = 120000, and the default is one minute.
        /// </summary>
        private int enfTime = 1 * 60 * 1000;

        public int EnfTime
        {
            get { return enfTime; }
            set { enfTime = value; }
        }
        /// <summary>
        /// The EnfTime text exactly as read, kept beside the millisecond value; an empty EnfTime
        /// element leaves it at "1".
        /// </summary>
        private string enf2Time = "1";

        public string Enf2Time
        {
            get { return enf2Time; }
            set { enf2Time = value; }
        }
        /// <summary>
        /// Save writes this back to the IsMultiSystem element; loading also pushes it into
        /// CoreCommon.
        /// </summary>
        private bool isMultiSystem = false;

        public bool IsMultiSystem
        {
            get { return isMultiSystem; }
            set { isMultiSystem = value; }
        }
        /// <summary>
        /// Save writes the enum name with ToString, which Enum.Parse in LoadSystemOption reads
        /// back, so the value round-trips.
        /// </summary>
        private ImageLayout mainPicLayout = ImageLayout.Center;

        public ImageLayout MainPicLayout
        {
            get { return mainPicLayout; }
            set { mainPicLayout = value; }
        }
        private bool isOpenNavigation = true;

        public bool IsOpentNavigation
        {
            get { return isOpenNavigation; }
            set { isOpenNavigation = value; }
        }

        private bool isLoadFavorites = true;

        /// <summary>
        /// 是否加载收藏夹按钮
        /// </summary>
        public bool IsLoadFavorites
        {
            get { return isLoadFavorites; }
            set { isLoadFavorites = value; }
        }

        private bool isGenerateTb = true;

        /// <summary>
        /// 是否生成桌面
        /// </summary>
        public bool IsGenerateTb
        {
            get { return isGenerateTb; }
            set { isGenerateTb = value; }
        }

        /// <summary>
        /// Kept as text; neither loading nor saving checks that it is a number.
        /// </summary>
        private string showTreeLevel = "0";

        /// <summary>
        /// 菜单子功能树的展开层次
        /// </summary>
        public string ShowTreeLevel
        {
            get { return showTreeLevel; }
            set { showTreeLevel = value; }
        }
        #endregion
        /// <summary>
        /// 加载客户端配置信息
        /// </summary>
        public void Load()
        {
            // Replaces the shared instance before reading, so every setting not present in the
            // file keeps its field default. Any exception in LoadSystemOption or
            // LoadCommunicationConfig is swallowed, which leaves a partly filled instance;
            // LoadCommunicationConfig runs even if LoadSystemOption fails.
            StaticCoreClientOption = new CoreClientOption();
            try
            {
                LoadSystemOption();
            }
            catch
            {
            }
            try
            {
                LoadCommunicationConfig();
            }
            catch
            {
            }
        }
        /// <summary>
        /// IE相关信息配置
        /// </summary>
        private void LoadSystemOption()
        {
            // A missing or malformed option file throws here, before any setting is read, so the
            // whole shared instance keeps its field defaults.
            string systemOptionUrl = CoreClientOption.Application_Path + CoreResConfig.SYSTEM_OPTION;
            XmlDocument xmlNote = new XmlDocument();
            xmlNote.Load(systemOptionUrl);
            // An XML declaration is a node named "xml"; removing it means that, with nothing else
            // before the root, FirstChild below is the root element.
            if (xmlNote != null && xmlNote.FirstChild != null && xmlNote.FirstChild.Name == "xml")
            {
                xmlNote.RemoveChild(xmlNote.FirstChild);
            }
            // Each direct child of the root names one setting; names not listed in the switch are
            // ignored, and a setting with no element keeps its field default.
            foreach (XmlNode node in xmlNote.FirstChild.ChildNodes)
            {
                switch (node.Name)
                {
                    case "AppRightMenuFlag":
                        // This shape repeats below: an element with content takes its first
                        // child's text, and an empty element takes a fixed value.
                        // Convert.ToBoolean accepts "True" or "false" in any letter case; other
                        // text throws, which leaves this loop with the rest of the file unread.
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.AppRightMenuFlag = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.AppRightMenuFlag = true;
                        }
                        break;
                    case "AppRightMenuNum":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.AppRightMenuNum = Convert.ToInt32(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.AppRightMenuNum = 10;
                        }
                        break;
                    case "IF_Online":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Online = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Online = true;
                        }
                        break;
                    case "IF_SavePasswd":
                        CoreClientOption.StaticCoreClientOption.IF_SavePasswd = false;
                        break;
                    case "IF_OrgTree":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IF_OrgTree = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IF_OrgTree = true;
                        }
                        break;
                    case "IF_Schedule":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Schedule = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Schedule = true;
                        }
                        break;
                    case "IF_Title":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Title = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IF_Title = true;
                        }
                        break;
                    case "ScheHisDay":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.ScheHisDay = Convert.ToInt32(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.ScheHisDay = 7;
                        }
                        break;
                    case "IF_ShowUserInfo":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo = true;
                        }
                        break;
                    case "UserGroup":
                        // The list is replaced, not merged, so only the entries in the file
                        // remain; every child must carry both a UserID and a UserGroup attribute.
                        CoreClientOption.StaticCoreClientOption.UserGroup = new List<OptionUserGroupInfo>();
                        foreach (XmlNode n in node.ChildNodes)
                        {
                            // A child missing either attribute makes the indexer return null and
                            // .Value throw, which stops loading at this point; the same holds for
                            // UserOrder children.
                            OptionUserGroupInfo t = new OptionUserGroupInfo(n.Attributes["UserID"].Value, n.Attributes["UserGroup"].Value);
                            CoreClientOption.StaticCoreClientOption.UserGroup.Add(t);
                        }
                        break;
                    case "UserOrder":
                        CoreClientOption.StaticCoreClientOption.UserOrder = new List<OptionUserOrderInfo>();
                        foreach (XmlNode n in node.ChildNodes)//UserOrder
                        {
                            OptionUserOrderInfo t = new OptionUserOrderInfo(
                               n.Attributes["UserID"].Value, n.Attributes["UserOrder"].Value);
                            CoreClientOption.StaticCoreClientOption.UserOrder.Add(t);
                        }
                        break;
                    case "LoginPage":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.LoginPage = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.LoginPage = "0";
                        }
                        break;
                    case "ProjectName":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.ProjectName = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.ProjectName = "";
                        }
                        break;
                    case "RecordLevel":
                        if (node.ChildNodes.Count > 0)
                        {
                            // The only number read with its own fallback: "abc" gives 3 here,
                            // whereas bad text in AppRightMenuNum, ScheHisDay, DetTime or EnfTime
                            // ends the load.
                            try
                            {
                                CoreClientOption.StaticCoreClientOption.RecoreLevel = int.Parse(node.FirstChild.Value);
                            }
                            catch
                            {
                                CoreClientOption.StaticCoreClientOption.RecoreLevel = 3;
                            }
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.RecoreLevel = 3;
                        }
                        break;
                    case "SystemId":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.systemId = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.systemId = "";
                        }
                        break;
                    case "Systemdate":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.systemdate = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.systemdate = true;
                        }
                        break;
                    case "CompanyInfo":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.companyName = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.companyName = "示例公司";
                        }
                        break;
                    case "ISTreeMenu":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.isTreeMenu = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.isTreeMenu = true;
                        }
                        break;
                    case "AboutInfo":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.aboutInfo = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.aboutInfo = "";
                        }
                        break;
                    case "AboutInfoCon":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.aboutInfoCon = node.FirstChild.Value.ToString();
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.aboutInfoCon = "";
                        }
                        break;
                    case "DetUpdate":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.DetUpdate = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.DetUpdate = false;
                        }
                        break;
                    case "IsReview":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IsReview = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsReview = true;
                        }
                        break;
                    case "DetTime":
                        if (node.ChildNodes.Count > 0)
                        {
                            // For example "5" gives 5 * 60 * 1000 = 300000 ms, and "0" gives 0.
                            CoreClientOption.StaticCoreClientOption.DetTime = Convert.ToInt32(node.FirstChild.Value) * 60 * 1000;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.DetTime = 10 * 60 * 1000;
                        }
                        break;
                    case "EnfTime":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.EnfTime = Convert.ToInt32(node.FirstChild.Value) * 60 * 1000;
                            CoreClientOption.StaticCoreClientOption.Enf2Time = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.EnfTime = 1 * 60 * 1000;
                        }
                        break;
                    case "IsHideIM":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IS_HideIM = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IS_HideIM = false;
                        }
                        break;
                    case "IsMultiSystem":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IsMultiSystem = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsMultiSystem = false;
                        }
                        // Runs after either branch, so CoreCommon follows the loaded value; with
                        // no IsMultiSystem element this line never runs and CoreCommon keeps
                        // whatever it held.
                        RalvoRix.CA06.CoreCommon.coreCommon.IsMultiSystem = CoreClientOption.StaticCoreClientOption.IsMultiSystem;
                        break;
                    case "MainPicLayout":
                        if (node.ChildNodes.Count > 0)
                        {
                            // Enum.Parse takes a member name, matched case-sensitively, or a
                            // numeric string; on failure, or with an empty element, the layout
                            // stays ImageLayout.Center. The breaks inside try and catch only end
                            // this case early.
                            try
                            {
                                CoreClientOption.StaticCoreClientOption.MainPicLayout =
                                (ImageLayout)Enum.Parse(typeof(ImageLayout), node.FirstChild.Value);
                                break;
                            }
                            catch { break; }
                        }
                        break;
                    case "IsTreeFunMenu":
                        if (node.ChildNodes.Count > 0)
                        {
                            try
                            {
                                CoreClientOption.StaticCoreClientOption.IsTreeFunMenu = Convert.ToBoolean(node.FirstChild.Value);
                            }
                            catch { }
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsTreeFunMenu = true;
                        }
                        break;
                    case "ShowTreeLevel":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.ShowTreeLevel = node.FirstChild.Value;
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.ShowTreeLevel = "0";
                        }
                        break;
                    case "IsOpenNavigation":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IsOpentNavigation = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsOpentNavigation = true;
                        }
                        break;
                    case "IsLoadFavorites":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IsLoadFavorites = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsLoadFavorites = true;
                        }
                        break;
                    case "IsGenerateTb":
                        if (node.ChildNodes.Count > 0)
                        {
                            CoreClientOption.StaticCoreClientOption.IsGenerateTb = Convert.ToBoolean(node.FirstChild.Value);
                        }
                        else
                        {
                            CoreClientOption.StaticCoreClientOption.IsGenerateTb = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 通讯相关信息配置
        /// </summary>
        private void LoadCommunicationConfig()
        {
            string communicationConfig = CoreClientOption.Application_Path + CoreResConfig.SYSTEM_COMMCONFIG;
            XmlDocument commNote = new XmlDocument();
            commNote.Load(communicationConfig);
            // Only children of the root's first child are scanned, and of those only elements
            // named url are used; a later url element overwrites what an earlier one set.
            foreach (XmlNode node in commNote.DocumentElement.FirstChild.ChildNodes)
            {
                switch (node.Name)
                {
                    case "url":
                        string url = node.FirstChild.Value;
                        string url1 = url.Substring(7);
                        url = url1.Split('/')[0];
                        CoreClientOption.StaticCoreClientOption.commIP = url.Split(':')[0];
                        // Without a port in the url the http default applies.
                        CoreClientOption.StaticCoreClientOption.commPort = url.Contains(":") ? url.Split(':')[1] : "80";
                        // Only the first path segment after the host is kept; a url with no '/'
                        // after the host throws here, after commIP and commPort are already set.
                        CoreClientOption.StaticCoreClientOption.commServer = url1.Split('/')[1];
                        break;
                }
            }
        }

        /// <summary>
        /// 加载系统配置信息
        /// </summary>
        public void LoadServerConfig()
        {
            // Holds the file being loaded so an error can name it; it stays empty if the failure
            // comes before any file, such as a missing Server folder.
            string file = "";
            try
            {
                string path = CoreClientOption.Application_Path + "\\" + "Server" + "\\" + "\\";
                // Subfolders are searched too, and files load in the order GetFiles returns them;
                // that order decides which of two duplicate ids is kept.
                string[] Files = System.IO.Directory.GetFiles(path, "*.xml", SearchOption.AllDirectories);
                if (Files.Length > 0)
                {
                    foreach (string f in Files)
                    {
                        file = f;
                        LoadXmlFile(f);
                    }
                }
            }
            catch (Exception e)
            {
                // The new exception keeps only the message text, prefixed by the file path, not
                // the original exception type; one bad file stops the files after it, while
                // entries already added stay in the collection.
                throw new Exception(file + ":" + e.Message);
            }
        }
        /// <summary>
        /// 解析XML文件
        /// </summary>
        /// <param name="xmlName"></param>
        public void LoadXmlFile(string xmlName)
        {
            XmlDocument xmlNote = new XmlDocument();
            FileInfo xmlFile = new FileInfo(xmlName);
            if (xmlFile == null || !xmlFile.Exists)
            {
                //未找到目标文件。 
                throw new FileNotFoundException(string.Format("要解析的文件不存在{0}。", xmlFile.FullName));
            }
            //加载（要解析文件）。    
            xmlNote.Load(xmlFile.FullName);
            // Each Class element supplies the server name, and GetElementsByTagName finds every
            // Method element below it at any depth.
            foreach (XmlElement parent in xmlNote.GetElementsByTagName("Class"))
            {
                foreach (XmlElement element in parent.GetElementsByTagName("Method"))
                {
                    // A Method without a name or id attribute is skipped silently; the Class must
                    // also carry a name attribute, read just below.
                    if (element.Attributes["name"] != null && element.Attributes["id"] != null
                        && parent.Attributes[0] != null)
                    {
                        CoreServerConfigBean coreConfigBean = new CoreServerConfigBean();
                        coreConfigBean.ServerName = parent.Attributes["name"].Value;
                        coreConfigBean.MethodName = element.Attributes["name"].Value;
                        // The third attribute, by its position in the element, is read as the
                        // show-error flag whatever its name; text other than "true" or "false" in
                        // any case leaves the bean's own default.
                        if (element.Attributes.Count > 2 && element.Attributes[2] != null)
                        {
                            try
                            {
                                coreConfigBean.IsShowErrMsg = bool.Parse(element.Attributes[2].Value);
                            }
                            catch { }
                        }

                        // Ids share one static dictionary across all files, so an id repeated
                        // anywhere under Server is reported in a message box and the first entry
                        // is kept; a second LoadServerConfig call with nothing cleared in between
                        // reports every id.
                        if (CoreServerConfigBean.serverConllection.ContainsKey(element.Attributes["id"].Value) == true)
                        {
                            MessageBox.Show("服务方法配置【" + element.Attributes["id"].Value +
                                "'】有重复方法ID");
                            continue;
                        }
                        // Keyed by the Method's id, the bean records the Class name, the Method
                        // name and, when present, the show-error flag.
                        CoreServerConfigBean.serverConllection.Add(element.Attributes["id"].Value, coreConfigBean);
                    }

                }
            }
        }
        /// <summary>
        /// 保存程序运行相关信息
        /// </summary>
        public void Save()
        {
            try
            {
                // Both saves run in one try. If SaveSystemOption fails, SaveCommunicationConfig is
                // skipped and the error is shown in a message box.
                SaveSystemOption();
                SaveCommunicationConfig();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// 保存客户端系统配置信息
        /// </summary>
        private void SaveSystemOption()
        {
            if (StaticCoreClientOption == null) return;
            string systemOptionUrl = CoreClientOption.Application_Path + CoreResConfig.SYSTEM_OPTION;
            XmlDocument xmlNote = new XmlDocument();
            xmlNote.Load(systemOptionUrl);
            // The root element is taken with or without an XML declaration, as in
            // LoadSystemOption. A value is written as the element's text, so an empty element
            // (which LoadSystemOption accepts) gets one.
            foreach (XmlNode node in xmlNote.DocumentElement.ChildNodes)
            {
                // Only the elements listed below are rewritten, and only if the file already has
                // them; settings such as ProjectName, CompanyInfo, DetTime, EnfTime or IsReview
                // are loaded but never saved, and an absent element is not added.
                switch (node.Name)
                {
                    case "AppRightMenuFlag":
                        // bool.ToString gives "True" or "False", which Convert.ToBoolean in
                        // LoadSystemOption reads back.
                        node.InnerText = CoreClientOption.StaticCoreClientOption.AppRightMenuFlag.ToString();
                        break;
                    case "AppRightMenuNum":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.AppRightMenuNum.ToString();
                        break;
                    case "IF_Online":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_Online.ToString();
                        break;
                    case "IF_SavePasswd":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_SavePasswd.ToString();
                        break;
                    case "IF_OrgTree":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_OrgTree.ToString();
                        break;
                    case "IF_Schedule":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_Schedule.ToString();
                        break;
                    case "IF_Title":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_Title.ToString();
                        break;
                    case "ScheHisDay":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.ScheHisDay.ToString();
                        break;
                    case "IF_ShowUserInfo":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IF_ShowUserInfo.ToString();
                        break;
                    case "UserGroup":
                        // Merges by UserID: a matching child gets the new UserGroup value, an
                        // unmatched entry is appended, and children whose UserID is no longer in
                        // the list stay in the file.
                        foreach (OptionUserGroupInfo userGroupInfo in CoreClientOption.StaticCoreClientOption.UserGroup)
                        {
                            bool userGroupHave = false;
                            foreach (XmlNode n in node.ChildNodes)
                            {
                                // The first child with the same UserID is updated and the scan
                                // stops; a child with no UserID attribute makes this line throw.
                                if (n.Attributes["UserID"].Value == userGroupInfo.UserID)
                                {
                                    n.Attributes["UserGroup"].Value = userGroupInfo.UserGroup;
                                    userGroupHave = true;
                                    break;
                                }
                            }
                            if (!userGroupHave)
                            {
                                // Appending to InnerXml reparses the element's content with the
                                // new Group element added at the end.
                                node.InnerXml += string.Format("<Group UserID=\"{0}\" UserGroup=\"{1}\" />",
                                    userGroupInfo.UserID, userGroupInfo.UserGroup);
                            }
                        }
                        break;
                    case "UserOrder":
                        foreach (OptionUserOrderInfo userOrder in CoreClientOption.StaticCoreClientOption.UserOrder)
                        {
                            bool userOrderHave = false;
                            foreach (XmlNode n in node.ChildNodes)//UserOrder
                            {
                                if (n.Attributes["UserID"].Value == userOrder.UserID)
                                {
                                    n.Attributes["UserOrder"].Value = userOrder.UserOrder;
                                    userOrderHave = true;
                                    break;
                                }
                            }
                            if (!userOrderHave)
                            {
                                // New order entries are written as <Group> elements, the same tag
                                // used for UserGroup. LoadSystemOption accepts any child name.
                                node.InnerXml += string.Format("<Group UserID=\"{0}\" UserOrder=\"{1}\" />",
                                    userOrder.UserID, userOrder.UserOrder);
                            }
                        }
                        break;
                    case "LoginPage":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.LoginPage;
                        break;
                    case "SystemId":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.SystemId;
                        break;
                    case "Systemdate":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.Systemdate.ToString();
                        break;
                    case "ISTreeMenu":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.isTreeMenu.ToString();
                        break;
                    case "IsMultiSystem":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IsMultiSystem.ToString();
                        break;
                    case "MainPicLayout":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.MainPicLayout.ToString();
                        break;
                    case "IsTreeFunMenu":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.IsTreeFunMenu.ToString();
                        break;
                    case "ShowTreeLevel":
                        node.InnerText = CoreClientOption.StaticCoreClientOption.ShowTreeLevel.ToString();
                        break;
                }
            }
            xmlNote.Save(systemOptionUrl);
        }
        /// <summary>
        /// 保存客户端通讯配置信息
        /// </summary>
        private void SaveCommunicationConfig()
        {
            if (StaticCoreClientOption == null) return;
            string communicationConfig = CoreClientOption.Application_Path + CoreResConfig.SYSTEM_COMMCONFIG;
            XmlDocument commNote = new XmlDocument();
            commNote.Load(communicationConfig);
            foreach (XmlNode node in commNote.DocumentElement.FirstChild.ChildNodes)
            {
                switch (node.Name)
                {
                    case "url":
                        // Rebuilds the url by substituting into COMM_STRING's "IP" and
                        // "ServerName" placeholders, so the text saved is whatever
                        // LoadCommunicationConfig's parse would split back apart.
                        string url = CoreResConfig.COMM_STRING.Replace("IP",
                            CoreClientOption.StaticCoreClientOption.CommIP
                            + ":" + CoreClientOption.StaticCoreClientOption.CommPort);
                        url = url.Replace("ServerName", CoreClientOption.StaticCoreClientOption.commServer);
                        // The url element needs a text child; an empty element makes FirstChild
                        // null and this assignment throw, which Save reports in a message box.
                        node.FirstChild.Value = url;
                        break;
                }
            }
            commNote.Save(communicationConfig);
        }
    }
}
