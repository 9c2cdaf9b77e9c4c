// Stand-in for the outside library Core.Mes (the companion coremes2.0 client framework), written from the callers' needs.
// Its .NET-remoting server cannot be had, so _RemotingHelp.ExecuteMethod never reaches one: it reports why through errMsg and returns null.
using System.Data;
using System.Windows.Forms;

namespace Core.Mes.ClientFrameWork
{
    /// <summary>Base form of the Core.Mes windows opened from the menu.</summary>
    public class FrmBase : Form
    {
        public FrmBase() { }

        /// <summary>Whether the window's background work runs (the host turns it off for inactive tabs).</summary>
        public bool On_Off_Thread { get; set; }

        public string Key { get; set; }
    }
}

namespace Core.Mes.ClientFrameWork.ClientCommon
{
    public static class _RemotingHelp
    {
        /// <summary>Server list: table "ServerUrlList" with columns ServerName, ServerUrl.</summary>
        public static DataSet ServerUrlList { get; set; }

        /// <summary>Adds or replaces the url of a server name in ServerUrlList.</summary>
        public static void InitServerUrlList(string name, string url)
        {
            if (ServerUrlList == null) ServerUrlList = new DataSet("ServerUrlList");
            if (ServerUrlList.Tables.Count == 0)
            {
                DataTable t = ServerUrlList.Tables.Add("ServerUrlList");
                t.Columns.Add("ServerName", typeof(string));
                t.Columns.Add("ServerUrl", typeof(string));
            }
            DataRow row = Find(name);
            if (row != null) row[1] = url;
            else ServerUrlList.Tables[0].Rows.Add(name, url);
        }

        /// <summary>Would call className.method on the server; this build has no remoting server.</summary>
        public static object ExecuteMethod(string serverKey, string className, string method, object[] args, ref string errMsg)
        {
            DataRow row = Find(serverKey);
            if (row == null || row[1] == null || string.IsNullOrEmpty(row[1].ToString()))
                errMsg = "服务器未配置：" + serverKey;
            else
                errMsg = "远程服务不可用：本版本不包含 Core.Mes 远程服务（" + serverKey + " " + row[1] + "，" + className + "." + method + "）";
            return null;
        }

        private static DataRow Find(string name)
        {
            if (ServerUrlList == null || ServerUrlList.Tables.Count == 0 || ServerUrlList.Tables[0].Columns.Count < 2) return null;
            foreach (DataRow r in ServerUrlList.Tables[0].Rows)
                if (r.RowState != DataRowState.Deleted && string.Equals(r[0] as string, name)) return r;
            return null;
        }
    }
}

namespace Core.Mes.IBaseInterface
{
    // Imported by FrmMainNew.cs; nothing in it is used. A namespace needs a type to be visible to other assemblies.
    internal static class NamespacePlaceholder { }
}
