/*
 * Exercises the client framework layer without any main window. OpeBase is checked for refusing
 * calls when offline or when the method id or invoke id is unknown or empty. ConvertToDataTable is
 * checked for typing its columns, and CoreClientParam.SetReturnInfo for mapping error codes.
 * FrmBase.FormateSql is checked for turning brace markers into positional parameters,
 * OpeCommunicationConfig for reading named server entries, and CoreWriteLogFile for appending to a
 * daily log. Tests that change process-wide state, such as the online flag, the config path or the
 * current directory, put it back in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using RalvoRix.CA06;
using RalvoRix.SA06;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalvoRix.Tests
{
    /// <summary>
    /// 框架（005）的调用规则：脱机、方法ID、结果转换、返回信息、SQL格式化、通讯配置、日志。
    /// </summary>
    public class FrameworkTests
    {
        [Fact]
        public void OfflineCallIsRefusedWithoutServer()
        {
            // The flag is static, so it is saved here and restored in finally; leaving it false
            // would make every later call in the run hit the offline refusal.
            bool online = OpeBase.STATIC_IF_ONLINE;
            OpeBase.STATIC_IF_ONLINE = false;
            try
            {
                CoreClientParam ccp = new CoreClientParam { ServerName = "S", MethodName = "M", IfShowErrMsg = false };
                // The URL points at port 1 on loopback, so the test passes only on the offline
                // refusal coming back, not on any server answering.
                ccp = new OpeBase { MainUrl = "http://127.0.0.1:1/app/remoting/HessianRemoting" }.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
                Assert.Equal(-1, ccp.ReturnCode);
                Assert.Equal("当前处于脱机工作状态！", ccp.ReturnInfo);
            }
            finally { OpeBase.STATIC_IF_ONLINE = online; }
        }

        [Fact]
        public void UnknownMethodIdAndEmptyNamesAreRefused()
        {
            OpeBase ob = new OpeBase();
            // An unknown id comes back with ReturnCode -1 and the id quoted in ReturnInfo; the
            // query form with null arguments is refused the same way.
            CoreClientParam ccp = ob.CoreServerNonQuery("NO_SUCH_ID", new object[0]);
            Assert.Equal(-1, ccp.ReturnCode);
            Assert.Contains("NO_SUCH_ID", ccp.ReturnInfo);
            Assert.Equal(-1, ob.CoreServerQuery("NO_SUCH_ID", null, new DataTable()).ReturnCode);

            // The empty InvokeID is rejected on its own, with no server or method name set.
            ccp = ob.ExecuteNonQuery(new CoreClientParam { InvokeID = "", IfShowErrMsg = false }, CoreInvokeType.External);
            Assert.Equal("调用ID为空！", ccp.ReturnInfo);
        }

        [Fact]
        public void ConvertToDataTableTypesColumnsFromFirstRow()
        {
            // Column types come from the first row only. NAME is null there yet becomes a string
            // column, QTY 5 gives int, and REF is a nested table whose "value" entry (2.5m) sets
            // decimal. The second row then fills those columns with "b", 7 and the unwrapped 1m.
            Hashtable first = new Hashtable();
            first["NAME"] = null;
            first["QTY"] = 5;
            first["REF"] = new Hashtable { { "value", 2.5m } };
            Hashtable second = new Hashtable();
            second["NAME"] = "b";
            second["QTY"] = 7;
            second["REF"] = new Hashtable { { "value", 1m } };

            DataTable dt = new OpeBase().ConvertToDataTable(new ArrayList { first, second });

            Assert.Equal(typeof(string), dt.Columns["NAME"].DataType);
            Assert.Equal(typeof(int), dt.Columns["QTY"].DataType);
            Assert.Equal(typeof(decimal), dt.Columns["REF"].DataType);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("b", dt.Rows[1]["NAME"]);
            Assert.Equal(1m, dt.Rows[1]["REF"]);
            // A null list gives a table with no columns rather than an exception.
            Assert.Empty(new OpeBase().ConvertToDataTable(null).Columns);
        }

        [Fact]
        public void SetReturnInfoMapsErrorCodes()
        {
            CoreClientParam ccp = new CoreClientParam();
            CoreReturnObject cro = new CoreReturnObject();
            // Error code -2 gives ReturnCode -1 and also leaves IfShowErrMsg false on a param that
            // never set it.
            cro.setV_errCode(-2);
            cro.setV_errMsg("网络中断");
            Assert.False(ccp.SetReturnInfo(cro));
            Assert.Equal(-1, ccp.ReturnCode);
            Assert.False(ccp.IfShowErrMsg);

            ccp = new CoreClientParam { IfShowErrMsg = false };
            cro = new CoreReturnObject();
            // SetErrInfo alone is enough for SetReturnInfo to report failure, with the message
            // copied into ReturnInfo.
            cro.SetErrInfo("失败");
            Assert.False(ccp.SetReturnInfo(cro));
            Assert.Equal(-1, ccp.ReturnCode);
            Assert.Equal("失败", ccp.ReturnInfo);

            cro = new CoreReturnObject();
            // The same ccp is reused: a result with no error returns true, overwrites the earlier
            // failure text with an empty string and passes 42 through as ReturnObject.
            cro.setResult(42);
            Assert.True(ccp.SetReturnInfo(cro));
            Assert.Equal("", ccp.ReturnInfo);
            Assert.Equal(42, ccp.ReturnObject);

            ccp = new CoreClientParam { IfShowErrMsg = false };
            // A null return object counts as the wrong type and yields the fixed wrong-type
            // message.
            Assert.False(ccp.SetReturnInfo(null));
            Assert.Equal("未返回正确类型！", ccp.ReturnInfo);
        }

        [Fact]
        public void FormateSqlTurnsMarkersIntoParameters()
        {
            using (FrmBase fb = new FrmBase())
            {
                string sql;
                ArrayList values;
                // Each {…} marker becomes a ? and its inner text, spaces kept, is added to values
                // in order: {x1} and {y 2} give "x1" then "y 2".
                fb.FormateSql("select * from t where a={x1} and b={y 2}", out sql, out values);
                Assert.Equal("select * from t where a=? and b=?", sql);
                Assert.Equal(new object[] { "x1", "y 2" }, values.ToArray());
                // With no markers the SQL is unchanged and values is an empty list, not null.
                fb.FormateSql("select 1", out sql, out values);
                Assert.Equal("select 1", sql);
                Assert.Empty(values);
            }
        }

        [Fact]
        public void CommunicationConfigReadsEntriesByName()
        {
            // The fresh folder gets a Config subfolder because Read looks for
            // CommunicationConfig.xml there once Application_Path points at this folder.
            string dir = TestPaths.NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "Config"));
            // The first entry has no name and carries type, mid and isLoginServer true. The second
            // is named Plant2, has no type and sits after an XML comment. WebConfig gives the web
            // URL and session file.
            File.WriteAllText(Path.Combine(dir, "Config", "CommunicationConfig.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Communication><Config><type>hessian</type><url>http://127.0.0.1:8080/app/remoting/HessianRemoting</url><mid>K1</mid><isLoginServer>true</isLoginServer></Config>" +
                "<!-- 第二工厂 --><Config name=\"Plant2\"><url>http://127.0.0.1:8081/app2/remoting/HessianRemoting</url><isLoginServer>false</isLoginServer></Config>" +
                "<WebConfig><url>http://127.0.0.1/web</url><dir>" + dir + "/session.ini</dir></WebConfig></Communication>");
            string old = OpeCommunicationConfig.Application_Path;
            OpeCommunicationConfig.Application_Path = dir;
            try
            {
                ArrayList logins = new ArrayList();
                var dict = new OpeCommunicationConfig().Read(ref logins);
                // The unnamed entry is keyed "default" and the named one is keyed in lower case as
                // "plant2". Plant2 still reads as hessian although it has no type element, only
                // the entry with isLoginServer true lands in logins, the first entry's mid becomes
                // the static __MID, and the WebConfig dir is stored as written.
                Assert.Equal("http://127.0.0.1:8080/app/remoting/HessianRemoting", dict["default"].Url);
                Assert.Equal("hessian", dict["plant2"].Type);
                Assert.False(dict["plant2"].IsLogin);
                Assert.Single(logins);
                Assert.Equal("K1", OpeCommunicationConfig.__MID);
                Assert.Equal(dir + "/session.ini", CoreWebConfig.coreWebConfig.WebDir);
            }
            finally { OpeCommunicationConfig.Application_Path = old; }
        }

        [Fact]
        public void LogIsWrittenToTheDayFile()
        {
            // 客户端程序的输出目录（程序启动时的工作目录），其中的log目录由生成过程建立
            string dir = Path.Combine(Client.Folder, "..", "..", "..", "..", "004_RalvoRixCA02", "bin", "Debug");
            string old = Environment.CurrentDirectory;
            // The log path is resolved against the current directory, so it is switched to the
            // client folder before writing and restored before reading.
            Environment.CurrentDirectory = dir;
            try
            {
                new CoreWriteLogFile().WriteLog("第一条", LogInfoLevel.Error, "u1", "C01");
                new CoreWriteLogFile().WriteLog("第二条");
            }
            finally { Environment.CurrentDirectory = old; }
            // The day file is named by the local date as yyyyMMdd followed by "_log.log" inside
            // the log folder.
            string text = File.ReadAllText(Path.Combine(dir, "log", DateTime.Now.ToString("yyyyMMdd") + "_log.log"));
            // With level, user and code given, the header holds three >>> … <<< segments. With
            // only text, the header holds just the Message level and the text starts on the next
            // line. Carriage returns are stripped so either line ending matches.
            Assert.Contains(">>>  Error  <<<>>>  u1  <<<>>>  C01  <<<", text);
            Assert.Contains("第一条", text);
            Assert.Contains(">>>  Message  <<<\n第二条", text.Replace("\r", ""));
        }
    }
}
