// RalvoRix.AppServer: the application server stand-in. The service methods the client calls
// (service name + method → handler), shared by the Hessian, JSON and Ice transports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Npgsql;
using RalvoRix.SA06;

namespace RalvoRix.AppServer
{
    /// <summary>业务错误：消息原样返回给客户端</summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message) { }
    }

    /// <summary>一次调用：参数与调用方地址</summary>
    public class Call
    {
        public object[] Args = new object[0];
        public string ClientAddress;

        public object Arg(int i) { return Args != null && i < Args.Length ? Args[i] : null; }
        public string Str(int i) { object v = Arg(i); return v == null ? "" : v.ToString(); }

        /// <summary>SQL参数列表：ArrayList、object[]，或缺省为空</summary>
        public IList List(int i)
        {
            object v = Arg(i);
            if (v == null) return new ArrayList();
            if (v is IList) return (IList)v;
            if (v is string) return new ArrayList { v };
            if (v is IEnumerable) return new ArrayList(((IEnumerable)v).Cast<object>().ToArray());
            return new ArrayList { v };
        }
    }

    public static class Dispatcher
    {
        private static readonly Dictionary<string, Func<Call, object>> table =
            new Dictionary<string, Func<Call, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["RalvoRix.Util.CoreDBUtil.comSelectbySql"] = c => Db.Query(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.comSelectbySqlList"] = c => Db.Query(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.comNonQueryList"] = c => Db.Execute(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.comNonQueryForBlobBysql"] = c => Db.Execute(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.CheckServerTime"] = c => Db.Query("select localtimestamp as SERVERTIME", null),
            ["CoreBpm.Authentication.CommonQuery"] = c => Db.Query(c.Str(0), null),
            ["RalvoRix.SD01.CoreSystemLogin.login"] = c => Login.Check(
                "select USERID,USERNAME,PASSWD,DEPTID,ROLEID from core_app_user where USERID=? and PASSWD=?",
                c.Str(0), c.Str(1), c.Str(2), c.Str(3), ""),
            ["RalvoRix.SD01.CoreSystemLogin.loginbyDB"] = c => Login.Check(c.Str(0), c.Str(1), c.Str(2), c.Str(3), c.Str(4), c.Str(5)),
            ["RalvoRix.SD01.CoreSystemLogin.Logoff"] = c =>
                Db.Execute("update core_app_user set onlineflag='0' where userid=?", new ArrayList { c.Str(0) })
                + Db.Execute("update core_app_loginrecord set edatetime=localtimestamp where userid=? and edatetime is null", new ArrayList { c.Str(0) }),
            ["RalvoRix.SD01.CoreSystemLogin.ChangePasswd"] = c => Login.ChangePasswd(c.Str(0), c.Str(1), c.Str(2)),
            ["RalvoRix.SD01.Security.FindSecurity"] = c => Security.Find(),
            ["RalvoRix.SD01.Security.GetSecurites"] = c => Security.List(c.Str(0)),
            ["RalvoRix.SD01.Security.DeleteSecurity"] = c => Security.Delete(c.Arg(0)),
            ["RalvoRix.SD01.Security.StartSecurity"] = c => Security.Start(c.Arg(0)),
            ["RalvoRix.SD01.Security.SaveSecurity"] = c => Security.Save(c.Arg(0)),
            ["RalvoRix.SD01.CoreFeedBack.insFeedBack"] = c => Db.Execute(c.Str(0), Bean.Values(c.Arg(1),
                "FID", "FSUBJECT", "FTYPE", "FNAME", "FDATE", "FUPDATE", "FSDATE", "FURGENCY", "FCONTENT", "FSTATE", "FDEALNAME", "FDEALDATE")),
            ["RalvoRix.SD01.CoreFeedBack.updFeedBack"] = c => Db.Execute(c.Str(0), Bean.Values(c.Arg(1),
                "FSUBJECT", "FTYPE", "FNAME", "FDATE", "FUPDATE", "FSDATE", "FURGENCY", "FCONTENT", "FSTATE", "FDEALNAME", "FDEALDATE", "FDEALNOTES", "FSOLVETIME", "FID")),
            ["RalvoRix.SA06.CoreUserViewManager.setDefaultView"] = c => UserView.SetDefault(c.Str(0)),
            ["CoreBpm.PushBackRegister.Register"] = c => Push.Register(c.Str(0), c.ClientAddress ?? c.Str(2)),
            ["CoreBpm.PushBackRegister.Canceled"] = c => Push.Cancel(c.Str(0)),
            // 替身自有（客户端代码未给出名称）：带列顺序、XML、分页的查询结果，及控制台push命令的服务形式
            ["RalvoRix.Util.CoreDBUtil.comSelectSortbySql"] = c => Results.Sorted(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.comSelectXmlbySql"] = c => Results.Xml(c.Str(0), c.List(1)),
            ["RalvoRix.Util.CoreDBUtil.comSelectbyPage"] = c => Results.Page(c),
            ["CoreBpm.PushBackRegister.Push"] = c => { Push.Send(c.Str(0), c.Str(1)); return null; },
        };

        private static readonly HashSet<string> services = new HashSet<string>(
            table.Keys.Select(k => k.Substring(0, k.LastIndexOf('.'))), StringComparer.OrdinalIgnoreCase);

        /// <summary>按服务名+方法名调用；未知服务或方法抛出ServiceException</summary>
        public static object Invoke(string service, string method, Call call)
        {
            Func<Call, object> handler;
            if (!table.TryGetValue(service + "." + method, out handler))
            {
                if (!services.Contains(service ?? ""))
                    throw new ServiceException("服务[" + service + "]不存在！");
                throw new ServiceException("服务[" + service + "]中没有方法[" + method + "]！");
            }
            return handler(call);
        }

        /// <summary>runActivtity：按 v_serviceName + v_method 分派；错误写入SetErrInfo</summary>
        public static CoreReturnObject Run(CoreParamObject cpo, string clientAddress)
        {
            CoreReturnObject cro = new CoreReturnObject();
            if (cpo == null)
            {
                cro.SetErrInfo("请求对象为空！");
                return cro;
            }
            try
            {
                Call call = new Call { Args = cpo.v_reqParameters ?? new object[0], ClientAddress = clientAddress };
                cro.setResult(Invoke(cpo.v_serviceName, cpo.v_method, call));
                cro.setV_errCode(0);
                cro.setV_errMsg("");
            }
            catch (Exception ex)
            {
                cro.SetErrInfo(Message(ex));
                if (!(ex is ServiceException) && !(ex is PostgresException))
                    Program.Log("调用 " + cpo.v_serviceName + "." + cpo.v_method + " 出错：" + ex);
            }
            return cro;
        }

        /// <summary>MethodHandler：按 v_id 从 core_app_invoke 查出服务名与方法名，再同 runActivtity 分派</summary>
        public static CoreReturnObject Handle(CoreParamObject cpo, string clientAddress)
        {
            ArrayList rows = cpo == null ? new ArrayList()
                : Db.Query("select SERVICENAME, METHODNAME from core_app_invoke where ID=?", new ArrayList { cpo.v_id });
            if (rows.Count == 0)
            {
                CoreReturnObject cro = new CoreReturnObject();
                cro.SetErrInfo("调用ID[" + (cpo == null ? "" : cpo.v_id) + "]未定义！");
                return cro;
            }
            cpo.v_serviceName = (string)((Hashtable)rows[0])["SERVICENAME"];
            cpo.v_method = (string)((Hashtable)rows[0])["METHODNAME"];
            return Run(cpo, clientAddress);
        }

        public static string Message(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            return ex is PostgresException ? "数据库错误：" + ex.Message : ex.Message;
        }
    }

    /// <summary>读取Bean字段：按字段名（不分大小写）反射读取私有字段；JSON传来的对象是字典</summary>
    public static class Bean
    {
        public static object Field(object bean, string name)
        {
            if (bean == null) throw new ServiceException("参数对象为空！");
            IDictionary dict = bean as IDictionary;
            if (dict != null)
            {
                foreach (DictionaryEntry de in dict)
                    if (string.Equals(de.Key.ToString(), name, StringComparison.OrdinalIgnoreCase))
                        return de.Value;
                return null;
            }
            for (Type t = bean.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                        return f.GetValue(bean);
            throw new ServiceException(bean.GetType().Name + "中没有字段" + name);
        }

        public static ArrayList Values(object bean, params string[] names)
        {
            return new ArrayList(names.Select(n => Field(bean, n)).ToArray());
        }

        public static string Str(object bean, string name)
        {
            object v = Field(bean, name);
            return v == null ? "" : v.ToString();
        }

        public static int Int(object bean, string name)
        {
            object v = Field(bean, name);
            return v == null || v.ToString() == "" ? 0 : Convert.ToInt32(v);
        }

        /// <summary>标志：true/"1"/"true" → "1"，其余 → "0"</summary>
        public static string Flag(object bean, string name)
        {
            object v = Field(bean, name);
            if (v is bool) return (bool)v ? "1" : "0";
            string s = v == null ? "" : v.ToString().Trim();
            return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
        }

        /// <summary>日期：默认值（未设置）为null</summary>
        public static object Date(object bean, string name)
        {
            object v = Field(bean, name);
            if (v is DateTime) return (DateTime)v == default(DateTime) ? null : v;
            DateTime d;
            return v != null && DateTime.TryParse(v.ToString(), out d) ? (object)d : null;
        }
    }

    /// <summary>RalvoRix.SD01.CoreSystemLogin</summary>
    public static class Login
    {
        public static CoreUserInfo Check(string sql, string userId, string passwd, string hostName, string ipAddr, string sysId)
        {
            ArrayList rows = Db.Query(sql, new ArrayList { userId, passwd });
            if (rows.Count == 0)
                throw new ServiceException("用户名或密码错误！");
            Hashtable row = (Hashtable)rows[0];
            CoreUserInfo info = new CoreUserInfo();
            info.SetUserID(Text(row["USERID"]));
            info.SetUserName(Text(row["USERNAME"]));
            info.SetRole(Text(row["ROLEID"]));
            info.SetPurviewList(Purview(info.GetRole(), sysId));
            Db.Execute("update core_app_user set onlineflag='1', hostname=?, ipaddr=?, logintime=localtimestamp where userid=?",
                new ArrayList { hostName, ipAddr, info.GetUserID() });
            return info;
        }

        /// <summary>角色功能（菜单、窗体、按钮）：客户端权限列表的各列</summary>
        public static ArrayList Purview(string roleId, string sysId)
        {
            string sql = "select A.ID, A.KEY, A.CAPTION, A.IMAGE, A.ASSEMBLYNAME, A.LVL, coalesce(B.PARENTID, A.PARENT_ID) as PARENT_ID,"
                + " A.SHOWRIBBON, A.CUSTOMINFO, A.TYPE, coalesce(A.SYSID, '') as SYSID, coalesce(A.CONNAME, '') as CONNAME, A.LOADINITDATA"
                + " from CORE_APP_FUNCTION A join CORE_APP_ROLERELATE B on A.ID = B.FUNID where B.ROLEID = ?";
            ArrayList values = new ArrayList { roleId };
            if (!string.IsNullOrEmpty(sysId))
            {
                sql += " and A.CYCID = ?";
                values.Add(sysId);
            }
            return Db.Query(sql + " order by B.ID", values);
        }

        public static object ChangePasswd(string userId, string oldPasswd, string newPasswd)
        {
            if (newPasswd == "")
                throw new ServiceException("新密码不能为空！");
            ArrayList rows = Db.Query("select count(*) as CNT from core_app_user where userid=? and passwd=?", new ArrayList { userId, oldPasswd });
            if (Convert.ToInt64(((Hashtable)rows[0])["CNT"]) == 0)
                throw new ServiceException("原密码错误，密码修改失败！");
            return Db.Execute("update core_app_user set passwd=? where userid=?", new ArrayList { newPasswd, userId });
        }

        private static string Text(object v) { return v == null ? "" : v.ToString(); }
    }

    /// <summary>RalvoRix.SD01.Security：安全策略表 core_app_security</summary>
    public static class Security
    {
        private const string Columns = "select securityid, securityname, coalesce(description, '') as description, createtime,"
            + " coalesce(modifytime, createtime) as modifytime, passworderrorlockcyde, passworderrorlocklimit, passwordminlength,"
            + " passwordmodifytime, passwordsometimes, usernameminlength, passwordfirstlogin, passwordlifetime, passwordnumchar,"
            + " securityenabled, userrelogin from core_app_security";

        /// <summary>当前启用的策略（第一行）</summary>
        public static ArrayList Find()
        {
            return Db.Query(Columns + " where securityenabled='1' order by modifytime desc, securityid", null);
        }

        public static ArrayList List(string key)
        {
            if (key.Trim() == "")
                return Db.Query(Columns + " order by createtime, securityid", null);
            string like = "%" + key.Trim() + "%";
            return Db.Query(Columns + " where securityname like ? or securityid like ? or description like ? order by createtime, securityid",
                new ArrayList { like, like, like });
        }

        public static object Delete(object bean)
        {
            string id = Bean.Str(bean, "securityID");
            int n = Db.Execute("delete from core_app_security where securityid=?", new ArrayList { id });
            if (n == 0) throw new ServiceException("安全策略[" + id + "]不存在！");
            return n;
        }

        /// <summary>启用：该策略成为唯一启用的策略</summary>
        public static object Start(object bean)
        {
            string id = Bean.Str(bean, "securityID");
            using (NpgsqlConnection con = Db.Open())
            using (NpgsqlTransaction tx = con.BeginTransaction())
            {
                int n = Db.Execute("update core_app_security set securityenabled='1', modifytime=localtimestamp where securityid=?", new ArrayList { id }, con);
                if (n == 0) throw new ServiceException("安全策略[" + id + "]不存在！");
                Db.Execute("update core_app_security set securityenabled='0' where securityid<>?", new ArrayList { id }, con);
                tx.Commit();
                return n;
            }
        }

        /// <summary>保存：编号为空或不存在时新增（空编号自动生成），否则修改；返回策略编号</summary>
        public static object Save(object bean)
        {
            string id = Bean.Str(bean, "securityID").Trim();
            string name = Bean.Str(bean, "securityName").Trim();
            if (name == "") throw new ServiceException("策略名不能为空！");
            if (id == "") id = "SEC" + DateTime.Now.ToString("yyMMddHHmmssfff");
            ArrayList values = new ArrayList { name, Bean.Str(bean, "description"),
                Bean.Int(bean, "passWordErrorLockCyde"), Bean.Int(bean, "passWordErrorLockLimit"), Bean.Int(bean, "passWordMinLength"),
                Bean.Int(bean, "passWordModifyTime"), Bean.Int(bean, "passWordSomeTimes"), Bean.Int(bean, "userNameMinLength"),
                Bean.Flag(bean, "passWordFirstLogin"), Bean.Flag(bean, "passWordLifeTime"), Bean.Flag(bean, "passWordNumChar"),
                Bean.Flag(bean, "securityEnabled"), Bean.Flag(bean, "userReLogin"), id };
            using (NpgsqlConnection con = Db.Open())
            using (NpgsqlTransaction tx = con.BeginTransaction())
            {
                int n = Db.Execute("update core_app_security set securityname=?, description=?, passworderrorlockcyde=?, passworderrorlocklimit=?,"
                    + " passwordminlength=?, passwordmodifytime=?, passwordsometimes=?, usernameminlength=?, passwordfirstlogin=?,"
                    + " passwordlifetime=?, passwordnumchar=?, securityenabled=?, userrelogin=?, modifytime=localtimestamp where securityid=?", values, con);
                if (n == 0)
                {
                    values.Add(Bean.Date(bean, "createTime") ?? DateTime.Now);
                    Db.Execute("insert into core_app_security (securityname, description, passworderrorlockcyde, passworderrorlocklimit,"
                        + " passwordminlength, passwordmodifytime, passwordsometimes, usernameminlength, passwordfirstlogin, passwordlifetime,"
                        + " passwordnumchar, securityenabled, userrelogin, securityid, createtime, modifytime)"
                        + " values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,localtimestamp)", values, con);
                }
                if (Bean.Flag(bean, "securityEnabled") == "1")
                    Db.Execute("update core_app_security set securityenabled='0' where securityid<>?", new ArrayList { id }, con);
                tx.Commit();
            }
            return id;
        }
    }

    /// <summary>查询结果的其他形式：CoreReturnSortObject、XmlDocument、分页（CorePageObject或JSON的CorePaging）</summary>
    public static class Results
    {
        public static CoreReturnSortObject Sorted(string sql, IList values)
        {
            string[] names;
            CoreReturnSortObject sorted = new CoreReturnSortObject();
            sorted.setResult(Db.Query(sql, values, out names));
            sorted.setColIdx(names);
            return sorted;
        }

        /// <summary>&lt;?xml?&gt;&lt;Rows&gt;&lt;Row&gt;&lt;列名&gt;值&lt;/列名&gt;…&lt;/Row&gt;…&lt;/Rows&gt;；NULL的列不写</summary>
        public static XmlDocument Xml(string sql, IList values)
        {
            string[] names;
            ArrayList rows = Db.Query(sql, values, out names);
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Rows"));
            foreach (Hashtable row in rows)
            {
                XmlElement r = (XmlElement)root.AppendChild(doc.CreateElement("Row"));
                foreach (string n in names)
                    if (row[n] != null) r.AppendChild(doc.CreateElement(n)).InnerText = Convert.ToString(row[n], CultureInfo.InvariantCulture);
            }
            return doc;
        }

        /// <summary>Hessian：参数CorePageObject（sql、sqlparamter、currentPage、pageSize），填入结果、列顺序、总页数后返回；
        /// JSON：参数 sql、参数列表、页号、每页行数，返回CorePaging的rows、records、maxResults、currentPage</summary>
        public static object Page(Call c)
        {
            CorePageObject po = c.Arg(0) as CorePageObject;
            string sql = po != null ? po.getSql() : c.Str(0);
            IList values = po != null ? (IList)(po.getSqlparamter() ?? new object[0]) : c.List(1);
            int page = Math.Max(1, po != null ? po.getCurrentPage() : Convert.ToInt32(c.Arg(2) ?? 1));
            int size = Math.Max(1, po != null ? po.getPageSize() : Convert.ToInt32(c.Arg(3) ?? 10));
            long count = Convert.ToInt64(((Hashtable)Db.Query("select count(*) as CNT from (" + sql + ") t", values)[0])["CNT"]);
            ArrayList pageValues = new ArrayList(values) { size, (page - 1) * size };
            string[] names;
            ArrayList rows = Db.Query("select * from (" + sql + ") t limit ? offset ?", pageValues, out names);
            if (po == null)
                return new Hashtable { { "rows", rows }, { "records", count }, { "maxResults", size }, { "currentPage", page } };
            po.setResult(rows);
            po.setColIdx(names);
            po.setTotalPage((int)((count + size - 1) / size));
            return po;
        }
    }

    /// <summary>RalvoRix.SA06.CoreUserViewManager</summary>
    public static class UserView
    {
        /// <summary>设为该用户在该窗体该表格上的当前视图（lastuseflag='1'），同组其他视图清除标志</summary>
        public static object SetDefault(string viewId)
        {
            ArrayList rows = Db.Query("select userid, windowid, gridname from core_app_userview where id=?", new ArrayList { viewId });
            if (rows.Count == 0) throw new ServiceException("视图[" + viewId + "]不存在！");
            Hashtable v = (Hashtable)rows[0];
            return Db.Execute("update core_app_userview set lastuseflag = case when id=? then '1' else '0' end"
                + " where userid=? and windowid=? and gridname=?", new ArrayList { viewId, v["USERID"], v["WINDOWID"], v["GRIDNAME"] });
        }
    }
}
