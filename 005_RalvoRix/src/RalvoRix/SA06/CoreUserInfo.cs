/*
 * Holds the logged-in user's ID, name, role, group and shift codes, login ID and purview list. One
 * process-wide instance lives in the static UserInfo, which stays null until assigned. Group and
 * shift codes are turned into names through the CA02 table singletons, and GetMachineIP reports
 * this machine's address.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using RalvoRix.CA06;

namespace RalvoRix.SA06
{
    /// <summary>
    /// 当前登录用户信息：登录后由服务端返回，客户端保存在UserInfo中。
    /// </summary>
    [Serializable]
    public class CoreUserInfo
    {
        /// <summary>
        /// Static members are not serialized with an instance, so each process keeps its own
        /// current user here.
        /// </summary>
        public static CoreUserInfo UserInfo { get; set; }

        private string userID = "";
        private string userName = "";
        private string role = "";
        private string userGroup = "";
        private string userOrder = "";
        private string loginID = "";
        private ArrayList purviewList = new ArrayList();

        public string GetUserID() { return userID; }
        public void SetUserID(string value) { userID = value; }
        public string GetUserName() { return userName; }
        public void SetUserName(string value) { userName = value; }
        public string GetRole() { return role; }
        public void SetRole(string value) { role = value; }
        public string GetUserGroup() { return userGroup; }
        public void SetUserGroup(string value) { userGroup = value; }
        public string GetUserOrder() { return userOrder; }
        public void SetUserOrder(string value) { userOrder = value; }
        public string GetLoginID() { return loginID; }
        public void SetLoginID(string value) { loginID = value; }
        /// <summary>
        /// The list itself is returned, so changes made by callers change this user's purview list.
        /// </summary>
        public ArrayList GetPurviewList() { return purviewList; }
        public void SetPurviewList(ArrayList value) { purviewList = value; }

        /// <summary>
        /// 班组名称（取自班组表）
        /// </summary>
        public string GetUserGroupText()
        {
            // The stored code is passed as it is; the name comes entirely from the
            // Table_CA02_UserGroup lookup.
            return Table_CA02_UserGroup.Static_T_CA02_UserGroup.GetUserGroupName(userGroup);
        }

        /// <summary>
        /// 班次名称（取自班次表）
        /// </summary>
        public string GetUserOrderText()
        {
            return Table_CA02_UserOrder.Static_T_CA02_UserOrder.GetUserOrderName(userOrder);
        }

        /// <summary>
        /// 本机IPv4地址
        /// </summary>
        public object GetMachineIP()
        {
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
