/*
 * Probes the client's path to a server in stages and stores the outcome in shared state. checkInfo
 * splits a service URL into a host and a web root, then runs CheckLocalConnection, CheckNetwork
 * and CheckTomcat in that order, stopping at the first failure. It writes isConnection and a
 * Chinese status message into ConnectionInfo, which callers read afterwards.
 * CheckServerApplication is a separate probe that asks the server for its time through an OpeBase
 * and succeeds only if rows come back.
 */
using System;
using System.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using RalvoRix.CA04;

namespace RalvoRix.CA06
{
    public class CoreCheckNetwork
    {
        /// <summary>
        /// Shared instance; checkInfo itself calls CheckTomcat through it, which gives the same
        /// result as calling it on this object because CheckTomcat reads no instance state.
        /// </summary>
        public static CoreCheckNetwork checkNetWork = new CoreCheckNetwork();
        public static bool isLogin = true;

        /// <summary>
        /// WinINet's InternetCheckConnection; the flag value 1 passed by CheckTomcat is
        /// FLAG_ICC_FORCE_CONNECTION, which makes the call try to connect to the server named in
        /// the URL.
        /// </summary>
        [DllImport("wininet")]
        private extern static bool InternetCheckConnection(string lpszUrl, Int32 dwFlags, Int32 dwReserved);

        public bool isConnection = true;
        public string ConnectionInfo = "连接正常";

        public bool CheckLocalConnection()
        {
            NetworkInterface nti = null;
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            // Only interfaces whose names start with either prefix count, and the loop stops at
            // the first of them that is up. If none is up, nti holds the last match and the check
            // below fails; if none matches, nti stays null and the result is false even when other
            // interfaces are up. For example, a matching interface that is down followed by a
            // matching one that is up returns true.
            foreach (NetworkInterface ni in nis)
            {
                if (ni.Name.StartsWith("本地连接") || ni.Name.StartsWith("无线网络连接"))
                {
                    nti = ni;
                    if (nti.OperationalStatus.ToString() == "Up") break;
                }
            }
            if (nti != null && nti.OperationalStatus.ToString() == "Up") return true;
            return false;
        }

        public bool CheckNetwork(string ipaddr)
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

            // Use the default Ttl value which is 128, 
            // but change the fragmentation behavior.
            options.DontFragment = true;

            string data = "aaaa";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            // The timeout is 120 ms and the payload is four ASCII bytes; any status other than
            // Success, including TimedOut, gives false, while an exception thrown by Send passes
            // on to the caller.
            int timeout = 120;
            PingReply reply = pingSender.Send(ipaddr, timeout, buffer, options);
            pingSender.Dispose();
            if (reply.Status == IPStatus.Success)
                return true;
            return false;
        }

        public bool CheckTomcat(string tomcaturl)
        {
            return InternetCheckConnection(tomcaturl, 1, 0);
        }

        public bool CheckServerApplication(OpeBase ob)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            RalvoRix.CA06.CoreClientParam ccp = new RalvoRix.CA06.CoreClientParam();
            try
            {
                ccp.ServerName = "RalvoRix.Util.CoreDBUtil";
                ccp.MethodName = "CheckServerTime";
                ccp.SourceDataTable = dt;
                ccp.IfShowErrMsg = false;
                ob.ExecuteQueryToDataTable(ccp, RalvoRix.CA06.CoreInvokeType.Internal);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("访问服务器失败！"+ex.Message);
            }
            // The answer is read from dt rather than from the returned CoreClientParam, so true
            // requires the call to have filled the table passed as SourceDataTable; after an
            // exception, which is only shown in a message box, the result depends on whatever rows
            // dt holds.
            if (dt.Rows.Count > 0)
                return true;
            return false;
        }

        public void checkInfo(string url,OpeBase ob)
        {
            // Reset first, so a success after an earlier failure clears the old message.
            ConnectionInfo = "连接正常";
            string tomcaturl = "http://" + url.Substring(7, (url.Substring(7).IndexOf("/")));
            string ipaddr = url.Substring(7).Substring(0, url.Substring(7).IndexOf(":"));
            if (CheckLocalConnection())
            {
                isConnection = true;
                if (CheckNetwork(ipaddr))
                {
                    isConnection = true;
                    if (checkNetWork.CheckTomcat(tomcaturl))
                    {
                        isConnection = true;
                    }
                    else
                    {
                        isConnection = false;
                        ConnectionInfo = "Web容器停止服务！";
                    }
                }
                else
                {
                    ConnectionInfo = "网络连接断开！";
                    isConnection = false;
                }
            }
            else
            {
                isConnection = false;
                ConnectionInfo = "本地网络断开！";
            }
        }

    }
}
