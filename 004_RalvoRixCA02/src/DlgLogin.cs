/*
 * Login dialog built in code. The constructor lays out the controls and fills the user-name box
 * from a file of earlier names. Login checks the input and calls the server login method through a
 * new OpeBase on the "default" URL. On success it publishes the user, URL list and connection,
 * records the login and remembers the name. OK closes the dialog only when Login returns true;
 * Cancel closes it with result left as No.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using RalvoRix.CA06;
using RalvoRix.SA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 登录对话框：通过RalvoRix.SD01.CoreSystemLogin验证用户，成功后设置ob、当前用户与连接列表，result为Yes。
    /// </summary>
    public class DlgLogin : Form
    {
        public OpeBase ob;
        /// <summary>
        /// This is separate from the form's DialogResult; only a successful Login sets it to Yes.
        /// </summary>
        public DialogResult result = DialogResult.No;

        private ComboBox cboUserID = new ComboBox { Left = 90, Top = 20, Width = 180 };
        private TextBox txtPasswd = new TextBox { Left = 90, Top = 55, Width = 180, PasswordChar = '*' };
        private Label lblMessage = new Label { Left = 20, Top = 88, Width = 260, Height = 36, ForeColor = Color.Red };

        public DlgLogin(string relogin)
        {
            // Only the exact string "relogin" switches the title; any other value, including null,
            // gives the normal login title.
            Text = relogin == "relogin" ? "重新登录" : "用户登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(290, 165);
            Button btnOK = new Button { Text = "登录", Left = 110, Top = 128 };
            Button btnCancel = new Button { Text = "取消", Left = 195, Top = 128, DialogResult = DialogResult.Cancel };
            btnOK.Click += delegate
            {
                // The user name is trimmed but the password is passed as typed, so spaces in it
                // count.
                if (Login(cboUserID.Text.Trim(), txtPasswd.Text))
                    Close();
            };
            Controls.AddRange(new Control[] {
                new Label { Text = "用户名：", Left = 20, Top = 23, Width = 70 }, cboUserID,
                new Label { Text = "密  码：", Left = 20, Top = 58, Width = 70 }, txtPasswd,
                lblMessage, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Each stored line is trimmed, blank lines are skipped, and duplicates are added only
            // once.
            if (File.Exists(UserNamesFile))
                foreach (string name in File.ReadAllLines(UserNamesFile))
                    if (name.Trim() != "" && !cboUserID.Items.Contains(name.Trim()))
                        cboUserID.Items.Add(name.Trim());
        }

        private static string UserNamesFile
        {
            get { return CoreClientOption.Application_Path + CoreResConfig.USERNAMEAUTOCOMP; }
        }

        /// <summary>
        /// 登录；失败时在对话框上显示服务端信息
        /// </summary>
        public bool Login(string userID, string passwd)
        {
            if (userID == "")
            {
                lblMessage.Text = "请输入用户名！";
                return false;
            }
            try
            {
                var urls = new OpeCommunicationConfig().Read();
                OpeBase opeBase = new OpeBase { MainUrl = urls["default"].Url };
                string hostName = Dns.GetHostName();
                string ip = new CoreUserInfo().GetMachineIP().ToString();
                CoreClientParam ccp = new CoreClientParam();
                ccp.ServerName = "RalvoRix.SD01.CoreSystemLogin";
                ccp.MethodName = "login";
                ccp.IfShowErrMsg = false;
                ccp.ServerParams = new object[] { userID, passwd, hostName, ip };
                ccp = opeBase.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
                // A zero code with anything other than a CoreUserInfo still counts as failure,
                // which guards the cast below.
                if (ccp.ReturnCode != 0 || !(ccp.ReturnObject is CoreUserInfo))
                {
                    lblMessage.Text = ccp.ReturnInfo != "" ? ccp.ReturnInfo : "登录失败！";
                    return false;
                }
                CoreUserInfo.UserInfo = (CoreUserInfo)ccp.ReturnObject;
                // The login ID is twelve digits, two each for year, month, day, hour, minute and
                // second, so two logins in the same second get the same ID.
                CoreUserInfo.UserInfo.SetLoginID(DateTime.Now.ToString("yyMMddHHmmss"));
                CoreCommon.coreCommon.UrlList = urls;
                ob = opeBase;
                // This must come after the assignments above, because the record uses ob and the
                // current user's IDs.
                WriteLoginRecord(ip);
                SaveUserName(userID);
                result = DialogResult.Yes;
                return true;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                return false;
            }
        }

        private void WriteLoginRecord(string ip)
        {
            // No record is written when client options are absent or RecoreLevel is zero or below.
            if (CoreClientOption.StaticCoreClientOption == null || CoreClientOption.StaticCoreClientOption.RecoreLevel <= 0)
                return;
            CoreClientParam ccp = new CoreClientParam();
            ccp.ServerName = "RalvoRix.Util.CoreDBUtil";
            ccp.MethodName = "comNonQueryList";
            ccp.IfShowErrMsg = false;
            // The ? placeholders take the ArrayList values in column order: login ID, user ID, IP,
            // current time.
            ccp.ServerParams = new object[] { "INSERT INTO CORE_APP_LOGINRECORD(ID,USERID,IP,LDATETIME)VALUES(?,?,?,?)",
                new ArrayList { CoreUserInfo.UserInfo.GetLoginID(), CoreUserInfo.UserInfo.GetUserID(), ip, DateTime.Now } };
            // The returned result is not examined here.
            ob.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
        }

        private void SaveUserName(string userID)
        {
            // Only new names are appended, so the file gains one line per distinct name; the
            // comparison is case-sensitive.
            if (!cboUserID.Items.Contains(userID))
            {
                cboUserID.Items.Add(userID);
                File.AppendAllText(UserNamesFile, userID + Environment.NewLine);
            }
        }
    }
}
