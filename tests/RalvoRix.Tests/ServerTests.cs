using System;
using System.Collections;
using System.Data;
using RalvoRix.CA06;
using RalvoRix.SA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 通过客户端自己的OpeBase访问服务端替身：查询、非查询、登录，以及代码发出的Oracle写法。
    /// </summary>
    public class ServerTests
    {
        private static OpeBase Ob()
        {
            Client.Start();
            return new OpeBase { MainUrl = new OpeCommunicationConfig().Read()["default"].Url };
        }

        private static CoreClientParam Call(string server, string method, params object[] args)
        {
            return new CoreClientParam { ServerName = server, MethodName = method, ServerParams = args, IfShowErrMsg = false };
        }

        [Fact]
        public void QueryFillsTableAndNonQueryWrites()
        {
            OpeBase ob = Ob();
            CoreClientParam ccp = ob.ExecuteQueryToDataTable(Call("CoreBpm.Authentication", "CommonQuery",
                "SELECT ID,CONNAME,SERVERNAME FROM CORE_APP_SERVER ORDER BY IDX,ID ASC"), CoreInvokeType.Internal);
            Assert.Equal(0, ccp.ReturnCode);
            Assert.Equal(new[] { "SYS01", "SYS02" }, new[] { ccp.SourceDataTable.Rows[0]["ID"], ccp.SourceDataTable.Rows[1]["ID"] });

            string id = Guid.NewGuid().ToString("N").Substring(0, 12);
            ccp = ob.ExecuteNonQuery(Call("RalvoRix.Util.CoreDBUtil", "comNonQueryList",
                "INSERT INTO CORE_APP_OPERATIONRECOR(ID,WINDOWS,WID,LOGINID,ASSEMBLYNAME,OPENTIME)VALUES(?,?,?,?,?,?)",
                new ArrayList { id, "测试", "W1001", "L1", "DemoView", DateTime.Now }), CoreInvokeType.Internal);
            Assert.Equal(0, ccp.ReturnCode);
            ccp = ob.ExecuteQuery(Call("RalvoRix.Util.CoreDBUtil", "comSelectbySql",
                "select WINDOWS from CORE_APP_OPERATIONRECOR where ID=?", new ArrayList { id }), CoreInvokeType.Internal);
            Assert.Equal("测试", ((Hashtable)((ArrayList)ccp.ReturnObject)[0])["WINDOWS"]);

            ccp = ob.ExecuteNonQuery(Call("RalvoRix.Util.CoreDBUtil", "comNonQueryList", "insert into no_such_table values(?)", new ArrayList { 1 }), CoreInvokeType.Internal);
            Assert.True(ccp.ReturnCode < 0);
            ccp = ob.ExecuteNonQuery(Call("RalvoRix.Nothing", "here"), CoreInvokeType.Internal);
            Assert.True(ccp.ReturnCode < 0);
            Assert.Contains("RalvoRix.Nothing", ccp.ReturnInfo);
        }

        [Fact]
        public void LoginByDbChecksThePassword()
        {
            OpeBase ob = Ob();
            string sql = "select USERID,USERNAME,PASSWD,DEPTID,ROLEID from core_app_user where USERID=? and PASSWD=?";
            CoreClientParam ccp = ob.ExecuteNonQuery(Call("RalvoRix.SD01.CoreSystemLogin", "loginbyDB", sql, "user01", "123456", "host", "127.0.0.1", "SYS01"), CoreInvokeType.Internal);
            CoreUserInfo user = (CoreUserInfo)ccp.ReturnObject;
            Assert.Equal("操作员", user.GetUserName());
            Assert.Equal("operator", user.GetRole());

            ccp = ob.ExecuteNonQuery(Call("RalvoRix.SD01.CoreSystemLogin", "loginbyDB", sql, "user01", "nope", "host", "127.0.0.1", "SYS01"), CoreInvokeType.Internal);
            Assert.Equal(-1, ccp.ReturnCode);
            Assert.NotEqual("", ccp.ReturnInfo);
            Assert.Null(ccp.ReturnObject);
        }

        [Fact]
        public void OracleFormsOfTheClientRun()
        {
            OpeBase ob = Ob();
            string user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            CoreClientParam ccp = ob.ExecuteNonQuery(Call("RalvoRix.Util.CoreDBUtil", "comNonQueryForBlobBysql", @"insert into core_app_userview
                                  (ID,userid, windowid, gridname, viewname, designdetail)
                                values
                                  ((select nvl(max(to_number(id)),0)+1 from core_app_userview),?,?,?,?,?)",
                new ArrayList { user, "W", "ultraGrid1", "方案一", new byte[] { 1, 2, 3 } }), CoreInvokeType.Internal);
            Assert.Equal(0, ccp.ReturnCode);
            ccp = ob.ExecuteQuery(Call("RalvoRix.Util.CoreDBUtil", "comSelectbySql", "select id,designdetail from core_app_userview where userid=?", new ArrayList { user }), CoreInvokeType.Internal);
            Hashtable row = (Hashtable)((ArrayList)ccp.ReturnObject)[0];
            string id = row["ID"].ToString();

            ccp = ob.ExecuteNonQuery(Call("RalvoRix.Util.CoreDBUtil", "comNonQueryForBlobBysql", "update core_app_userview t set t.designdetail=? where id=?",
                new ArrayList { new byte[] { 9 }, id }), CoreInvokeType.Internal);
            Assert.Equal(0, ccp.ReturnCode);
            ccp = ob.ExecuteQuery(Call("RalvoRix.Util.CoreDBUtil", "comSelectbySql", " select id,designdetail from core_app_userview where id=?", new ArrayList { id }), CoreInvokeType.Internal);
            Assert.Equal(new byte[] { 9 }, ((Hashtable)((ArrayList)ccp.ReturnObject)[0])["DESIGNDETAIL"]);

            ccp = ob.ExecuteNonQuery(Call("RalvoRix.Util.CoreDBUtil", "comNonQueryForBlobBysql", "delete from core_app_userview t where t.id=?", new ArrayList { id }), CoreInvokeType.Internal);
            Assert.Equal(1, Convert.ToInt32(ccp.ReturnObject.ToString()));

            ccp = ob.ExecuteQueryToDataTable(Call("CoreBpm.Authentication", "CommonQuery",
                "SELECT A.ID,A.KEY,A.CAPTION,A.IMAGE,A.ASSEMBLYNAME,A.LVL,B.PARENTID AS PARENT_ID,A.SHOWRIBBON,A.CUSTOMINFO,A.TYPE,A.CONNAME"
                + " FROM CORE_APP_FUNCTION A,CORE_APP_ROLERELATE B WHERE A.ID(+)=B.FUNID AND B.ROLEID(+)='operator' AND A.CYCID='SYS01' ORDER BY B.ID"), CoreInvokeType.Internal);
            Assert.Equal(0, ccp.ReturnCode);
            DataRow[] windows = ccp.SourceDataTable.Select("LVL='4'");
            Assert.Contains(windows, r => r["ID"].ToString() == "W2001");
            Assert.DoesNotContain(windows, r => r["ID"].ToString() == "W9001");
        }
    }
}
