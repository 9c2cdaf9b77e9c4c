using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using com.beldafen.basic.service.support;
using com.beldafen.basic.spring.remoting;
using Infragistics.Win.UltraWinGrid;
using RalvoRix.CA06;
using RalvoRix.CD01;
using RalvoRix.SA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 框架（005）给模块窗口的功能：服务调用、Ice与推送、JSON、表格视图、提示、无窗体上下文、后台加载等，经程序自己的类调用服务端替身。
    /// </summary>
    public class FacilityTests
    {
        const string DB = "RalvoRix.Util.CoreDBUtil";
        /// <summary>
        /// The ? placeholder is bound from SYS01, which is passed as the parameter list.
        /// </summary>
        const string SQL = "select SERVERNAME, ID from CORE_APP_SERVER where ID=?";
        static readonly ArrayList SYS01 = new ArrayList { "SYS01" };
        const CoreInvokeType In = CoreInvokeType.Internal;

        /// <summary>模块窗口：一个表格，收到的推送放进Pushed</summary>
        public class Win : FrmBase
        {
            /// <summary>
            /// The grid's name matters: saved views are stored per grid under gridname, and the
            /// inserted view rows below use "grid1".
            /// </summary>
            public UltraGrid Grid = new UltraGrid { Name = "grid1", Dock = DockStyle.Fill };
            public BlockingCollection<object> Pushed = new BlockingCollection<object>();
            /// <summary>
            /// Each Win signs in again as admin and keeps that session in ob.
            /// </summary>
            public Win() { ob = SignIn(); Controls.Add(Grid); }
            /// <summary>
            /// Pushed results go into a blocking collection so the test thread can wait for them
            /// with TryTake.
            /// </summary>
            public override void CoreReceiverPushData(CoreReturnObject cro) { Pushed.Add(cro.getResult()); }
        }

        static OpeBase SignIn() { return Client.SignIn("admin", "admin"); }

        static CoreClientParam P(string server, string method, params object[] args)
        {
            // IfShowErrMsg false lets failures come back in ReturnInfo. The notices test sets it
            // to true to get the error box.
            return new CoreClientParam { ServerName = server, MethodName = method, ServerParams = args, IfShowErrMsg = false };
        }

        static void Until(Func<bool> done, int ms = 10000)
        {
            // Messages are pumped in 50 ms steps until done is true or ms elapses (10 s by
            // default). A timeout does not fail by itself; the assertion after each call reports
            // it.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; ) Client.Pump(50);
        }

        /// <summary>
        /// The button's protected OnClick is called by reflection, so its Click handlers run
        /// without a real mouse click.
        /// </summary>
        static void Click(Form f, string button) { Client.Invoke(Client.Field<Control>(f, button), "OnClick", EventArgs.Empty); }
        /// <summary>
        /// Text is written into the form's field named ultraTextEditor1.
        /// </summary>
        static void Type(Form f, string text) { Client.Field<TextBox>(f, "ultraTextEditor1").Text = text; }
        static UltraGridColumn Col(UltraGrid g, string key) { return g.DisplayLayout.Bands[0].Columns[key]; }
        /// <summary>在表格上按F1，steps应答弹出的对话框</summary>
        static void F1(UltraGrid g, params Client.Step[] steps)
        {
            // A real F1 keystroke goes to the grid, and Dialogs answers the windows it opens. Left
            // being 0 proves every step was used, so an expected dialog that never appeared fails
            // here.
            using (var dialogs = new Client.Dialogs(steps))
            {
                g.Focus();
                Client.User(g, new Point(5, 5), "key F1");
                Assert.Equal(0, dialogs.Left);
            }
        }

        [Fact]
        public void WindowCallsByServiceAndMethod()
        {
            Win w = new Win();
            CoreClientParam ccp = P(DB, "comSelectbySql", SQL, SYS01);
            // The SERVERNAME of row SYS01 is expected to be the fixed text in this assertion.
            Assert.Equal("生产系统", w.ExecuteQueryToDataTable(ccp, In).SourceDataTable.Rows[0]["SERVERNAME"]);

            ccp = P(DB, "comSelectbySql", SQL, SYS01);
            // The target table already has an ID column and a stale row. The assert below expects
            // only the new ID row, so the old row is gone and SERVERNAME is not added as a column.
            ccp.SourceDataTable = new DataTable();
            ccp.SourceDataTable.Columns.Add("ID");
            ccp.SourceDataTable.Rows.Add("old");
            w.ExecuteQueryToGridDataSource(ccp, In);
            Assert.Equal(new object[] { "SYS01" }, ccp.SourceDataTable.Rows.Cast<DataRow>().Single().ItemArray);

            // The XML query returns an XmlDocument shaped Rows/Row/column, one element per column
            // value.
            XmlDocument xml = (XmlDocument)w.ExecuteXmlQuery(P(DB, "comSelectXmlbySql", SQL, SYS01), In).ReturnObject;
            Assert.Equal("Rows", xml.FirstChild.Name);
            Assert.Equal("生产系统", xml.SelectSingleNode("Rows/Row/SERVERNAME").InnerText);

            string err;
            // comNonQueryList takes values inline in {} instead of ? and returns the affected row
            // count, 1 here.
            Assert.Equal(1, w.ExecuteNoQuery(DB, "comNonQueryList", "update CORE_APP_SERVER set IDX={1} where ID={SYS01}", out err));
            Assert.Equal("SYS01", w.ExecuteQuery(DB, "comSelectbySql", "select ID from CORE_APP_SERVER order by ID", out err).Tables[0].Rows[0]["ID"]);
        }

        [Fact]
        public void InvokeTypeChoosesTheServerEntry()
        {
            OpeBase ob = SignIn();
            // Server and method are left empty, so the InvokeID alone picks the server entry.
            // SYS_QUERY is defined, and CD01_FEEDBACK yields an undefined-id message in
            // ReturnInfo.
            CoreClientParam ext = P("", "", SQL, SYS01);
            ext.InvokeID = "SYS_QUERY";
            ext.SourceDataTable = new DataTable();
            Assert.Equal("生产系统", ob.ExecuteQueryToDataTable(ext).SourceDataTable.Rows.Cast<DataRow>().Single()["SERVERNAME"]);
            ext.InvokeID = "CD01_FEEDBACK";
            Assert.Contains("调用ID[CD01_FEEDBACK]未定义", ob.ExecuteQuery(ext).ReturnInfo);

            CoreClientParam ice = P(DB, "comSelectbySql", SQL, SYS01);
            ice.SourceDataTable = new DataTable();
            // In Ice mode the call returns 0 at once and the table fills later, hence the wait.
            Assert.Equal(0, ob.ExecuteQueryToDataTable(ice, CoreInvokeType.IceMode).ReturnCode);
            Until(() => ice.SourceDataTable.Rows.Count > 0);
            Assert.Equal("生产系统", ice.SourceDataTable.Rows[0]["SERVERNAME"]);

            // An unknown service in Ice mode reports its error later in ReturnInfo, naming the
            // service. The wait assumes ReturnInfo starts as an empty string.
            CoreClientParam bad = P("RalvoRix.Nothing", "here");
            bad.SourceDataTable = new DataTable();
            ob.ExecuteQueryToDataTable(bad, CoreInvokeType.IceMode);
            Until(() => bad.ReturnInfo != "");
            Assert.Contains("RalvoRix.Nothing", bad.ReturnInfo);
        }

        [Fact]
        public void MethodIdsRunTheirRegisteredMethods()
        {
            Win w = new Win();
            DataTable t = new DataTable();
            // A method id with a given table fills that table. The overload without a table
            // returns the parameter, whose SourceDataTable keeps the query's column order and
            // whose IfShowErrMsg is true.
            Assert.Equal(0, w.CoreServerQuery("SYS_QUERY", new object[] { SQL, SYS01 }, t).ReturnCode);
            Assert.Equal("SYS01", t.Rows[0]["ID"]);
            CoreClientParam ccp = w.CoreServerQuery("SYS_SORTQUERY", new object[] { SQL, SYS01 });
            Assert.True(ccp.IfShowErrMsg);
            Assert.Equal(new[] { "SERVERNAME", "ID" }, ccp.SourceDataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // ReturnObject carries the updated row count.
            Assert.Equal(1, w.CoreServerNonQuery("SYS_NONQUERY", new object[] { "update CORE_APP_SERVER set IDX=1 where ID=?", SYS01 }).ReturnObject);
        }

        [Fact]
        public void PushReachesOnlyTheWindowRegisteredUnderTheFormKey()
        {
            Win a = new Win(), b = new Win();
            // The push target is the window's full type name followed by the registration name.
            // For window a that is "RalvoRix.Tests.FacilityTests+Win" + "A".
            string key = typeof(Win).FullName;
            Thread adapter = new Thread(new CoreIceCommunicationService().StartIceServer) { IsBackground = true };
            adapter.Start();
            try
            {
                // Registration waits until the Ice server started on the background thread accepts
                // connections on port 10005.
                Until(() => { try { new TcpClient("127.0.0.1", 10005).Close(); return true; } catch (SocketException) { return false; } });
                a.CoreRegisterPushData("A");
                b.CoreRegisterPushData("B");
                Assert.Equal(0, a.ExecuteNonQuery(P("CoreBpm.PushBackRegister", "Push", key + "A", "给A"), In).ReturnCode);
                object got;
                // TryTake waits up to 5 s for the push to reach a, while b, registered under "B",
                // must get nothing.
                Assert.True(a.Pushed.TryTake(out got, 5000));
                Assert.Equal("给A", got);
                Assert.Empty(b.Pushed);

                a.CoreCanceledPushData("A");
                // After cancelling, the server answers that the key is not registered (未登记) and
                // nothing more arrives.
                Assert.Contains("未登记", a.ExecuteNonQuery(P("CoreBpm.PushBackRegister", "Push", key + "A", "再给A"), In).ReturnInfo);
                Assert.Empty(a.Pushed);
            }
            finally
            {
                // Cleanup cancels B as well and stops the adapter thread, waiting up to 5 s for it
                // to end.
                b.CoreCanceledPushData("B");
                adapter.Abort();
                adapter.Join(5000);
            }
        }

        [Fact]
        public void JsonServiceAndPagingBeans()
        {
            Win w = new Win();
            CoreJsonService json = w.GetJsonService();
            // The generic execute turns the returned rows into a list of dictionaries keyed by
            // column name.
            var rows = json.execute<List<Dictionary<string, object>>>(DB, "comSelectbySql", new object[] { "select USERNAME from core_app_user where USERID=?", new[] { "admin" } });
            Assert.Equal("系统管理员", rows.Single()["USERNAME"]);
            // An unknown method raises RemoteException with both overloads, and its message names
            // the method.
            Assert.Throws<RemoteException>(() => json.execute(DB, "noSuchMethod", new object[0]));
            Assert.Contains("noSuchMethod", Assert.Throws<RemoteException>(() => json.execute<object>(DB, "noSuchMethod", new object[0])).Message);
            // A free port has no listener, so the call fails with WebException.
            CoreJsonService down = new CoreJsonService("http://127.0.0.1:" + Client.FreePort() + "/app/service/");
            Assert.Throws<WebException>(() => down.execute<List<Dictionary<string, object>>>(DB, "comSelectbySql", new object[] { "select 1", new object[0] }));

            string sql = "select ID, LVL from CORE_APP_FUNCTION order by ID";
            // Page 2 with 3 rows a page. Total is the rounded-up page count: 7 records give
            // (7+2)/3 = 3.
            var page = json.execute<CorePaging<Dictionary<string, object>>>(DB, "comSelectbyPage", new object[] { sql, new object[0], 2, 3 });
            Assert.Equal(3, page.Rows.Count);
            Assert.Equal((page.Records + 2) / 3, page.Total);

            // The same page is fetched through CorePageObject and ExecuteQuery. ConvertToDataTable
            // rebuilds a table from the result and its column index, and must give the same IDs in
            // the same order.
            CorePageObject po = new CorePageObject();
            po.setSql(sql);
            po.setSqlparamter(new object[0]);
            po.setCurrentPage(2);
            po.setPageSize(3);
            po = (CorePageObject)w.ExecuteQuery(P(DB, "comSelectbyPage", po), In).ReturnObject;
            DataTable t = w.ob.ConvertToDataTable(po.getResult(), po.getColIdx());
            Assert.Equal(page.Rows.Select(r => r["ID"]), t.Rows.Cast<DataRow>().Select(r => r["ID"]));
            Assert.Equal("LVL", t.Columns[1].ColumnName);
            Assert.Equal(page.Total, po.getTotalPage());
        }

        static FrmFeedBack Feedback() { return Client.Open<FrmFeedBack>("W2001"); }

        [Fact]
        public void GridUserViewFromF1IsSavedUsedRestoredAndDeleted()
        {
            // A random name keeps reruns from colliding, and the finally block deletes the view
            // whatever happens.
            string name = "视图" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var seen = new List<object>();
            FrmFeedBack f = Feedback();
            try
            {
                // Inside the F1 dialog, seen records three things. First, group box 3 is visible
                // once "admin" is typed. Then FNAME is shown again after hide-then-show-all. Last,
                // the name appears once in listBox1 after saving twice. FCONTENT alone stays
                // hidden in the saved view.
                F1(f.ultraGrid1, Client.On<ChangeGridLayout>(c =>
                {
                    Type(c, "admin");
                    seen.Add(Client.Field<Control>(c, "ultraExpandableGroupBox3").Visible);
                    UltraGridBand band = c.ultraGrid1.DisplayLayout.Bands[0];

                    band.Columns["FCONTENT"].Header.Selected = band.Columns["FNAME"].Header.Selected = true;
                    Click(c, "btnHideSelectedColumn");
                    Click(c, "btnShowAllColumn");
                    seen.Add(band.Columns["FNAME"].Hidden);
                    band.Columns["FNAME"].Header.Selected = false;
                    Click(c, "btnHideSelectedColumn");
                    Type(c, name);
                    Click(c, "btnSaveView");
                    Click(c, "btnSaveView");
                    seen.Add(Client.Field<ListBox>(c, "listBox1").Items.Cast<object>().Count(i => i.ToString() == name));
                    Click(c, "btnOpenView");
                    Click(c, "btnUseThisView");
                }), Client.On<RuntimeModifyIdentify>(r => { r.Controls.OfType<TextBox>().Single().Text = "admin"; r.AcceptButton.PerformClick(); }), Client.Box(DialogResult.Yes));
                Assert.Equal(new object[] { true, false, 1 }, seen);
                Assert.True(Col(f.ultraGrid1, "FCONTENT").Hidden);
                f.Close();

                // A reopened window applies the saved view on its own after loading, so the test
                // waits for FCONTENT to hide.
                f = Feedback();
                Until(() => Col(f.ultraGrid1, "FCONTENT").Hidden);
                Assert.True(Col(f.ultraGrid1, "FCONTENT").Hidden);
                Assert.False(Col(f.ultraGrid1, "FNAME").Hidden);

                // Deleting the view removes it from listBox1, and the message box that follows is
                // answered OK.
                F1(f.ultraGrid1, Client.On<ChangeGridLayout>(c =>
                {
                    Type(c, name);
                    Click(c, "btnDeleteView");
                    seen.Add(Client.Field<ListBox>(c, "listBox1").Items.Contains(name));
                    c.Close();
                }), Client.Box(DialogResult.OK));
                Assert.False((bool)seen.Last());
            }
            finally
            {
                string err;
                // Cleanup deletes the view by name, even when the test failed before deleting it.
                f.ExecuteNoQuery(DB, "comNonQueryList", "delete from core_app_userview where viewname={" + name + "}", out err);
                f.Close();
            }
        }

        [Fact]
        public void AdminDefaultViewAppliesWithoutAUserViewAndOpensInTheDialog()
        {
            Win w = new Win();
            DataTable t = new DataTable("T");
            t.Columns.Add("QTY");
            t.Columns.Add("NOTE");
            w.Grid.DataSource = t;
            string file = Path.GetTempFileName(), window = typeof(Win).ToString(), err;
            Col(w.Grid, "NOTE").Hidden = true;
            // The layout is saved with NOTE hidden, then NOTE is shown again, so only applying the
            // stored view can hide it.
            w.Grid.DisplayLayout.SaveAsXml(file);
            Col(w.Grid, "NOTE").Hidden = false;
            // The new row takes id max+1 and stores the compressed layout under user "1", this
            // window's type name, grid1 and the fixed view name.
            Assert.Equal(0, w.ExecuteNonQuery(P(DB, "comNonQueryForBlobBysql", "insert into core_app_userview (ID,userid,windowid,gridname,viewname,designdetail) values ((select nvl(max(to_number(id)),0)+1 from core_app_userview),?,?,?,?,?)",
                new ArrayList { "1", window, "grid1", "www.beldafen.com", w.Compress(File.ReadAllText(file)) }), In).ReturnCode);
            try
            {
                w.Show();
                // Showing the window is enough for this view to apply, without any view of the
                // signed-in user.
                Until(() => Col(w.Grid, "NOTE").Hidden);
                Assert.True(Col(w.Grid, "NOTE").Hidden);

                var seen = new List<bool>();
                // In the dialog, show-all makes NOTE visible (false). Opening the fixed view name
                // hides it again (true).
                F1(w.Grid, Client.On<ChangeGridLayout>(c =>
                {
                    Click(c, "btnShowAllColumn");
                    seen.Add(Col(c.ultraGrid1, "NOTE").Hidden);
                    Type(c, "www.beldafen.com");
                    Click(c, "btnOpenView");
                    seen.Add(Col(c.ultraGrid1, "NOTE").Hidden);
                    c.Close();
                }));
                Assert.Equal(new[] { false, true }, seen);
            }
            finally
            {
                // Cleanup removes every view row stored for this window's type name.
                w.ExecuteNoQuery(DB, "comNonQueryList", "delete from core_app_userview where windowid={" + window + "}", out err);
                w.Close();
            }
        }

        [Fact]
        public void GridsAddedOneByOneUnderAWindowIdGetTheirViewsAlsoAfterF1()
        {
            Win w = new Win();
            UltraGrid other = new UltraGrid { Name = "grid2", Dock = DockStyle.Top };
            w.Controls.Add(other);
            DataTable t = new DataTable("T");
            t.Columns.Add("QTY");
            t.Columns.Add("NOTE");
            w.Grid.DataSource = t;
            other.DataSource = t.Copy();
            // A random window id stands for the window, so stored views match only through
            // AllowUserView below.
            string file = Path.GetTempFileName(), window = "W" + Guid.NewGuid().ToString("N").Substring(0, 6), err;
            Col(w.Grid, "NOTE").Hidden = true;
            w.Grid.DisplayLayout.SaveAsXml(file);
            Col(w.Grid, "NOTE").Hidden = false;
            // Both grids get the same view row under the same window id.
            foreach (string grid in new[] { "grid1", "grid2" })
                w.ExecuteNonQuery(P(DB, "comNonQueryForBlobBysql", "insert into core_app_userview (ID,userid,windowid,gridname,viewname,designdetail) values ((select nvl(max(to_number(id)),0)+1 from core_app_userview),?,?,?,?,?)",
                    new ArrayList { "1", window, grid, "www.beldafen.com", w.Compress(File.ReadAllText(file)) }), In);
            try
            {
                w.Show();
                // The test waits until the window's private worker bk is idle before calling
                // AllowUserView.
                Until(() => !Client.Field<System.ComponentModel.BackgroundWorker>(w, "bk").IsBusy);
                // The grids are registered one call at a time under the same id, and each must
                // still get its own view.
                w.AllowUserView(new[] { w.Grid }, window);
                w.AllowUserView(new[] { other }, window);
                Until(() => Col(w.Grid, "NOTE").Hidden && Col(other, "NOTE").Hidden);
                Assert.Equal(new[] { true, true }, new[] { Col(w.Grid, "NOTE").Hidden, Col(other, "NOTE").Hidden });

                // 对话框不选视图就关掉：按这个窗口编号重新取回视图
                Col(other, "NOTE").Hidden = false;
                // Closing the dialog without choosing a view fetches the view again by window id,
                // so NOTE hides once more.
                F1(other, Client.On<ChangeGridLayout>(c => c.Close()));
                Until(() => Col(other, "NOTE").Hidden);
                Assert.True(Col(other, "NOTE").Hidden);
            }
            finally
            {
                w.ExecuteNoQuery(DB, "comNonQueryList", "delete from core_app_userview where windowid={" + window + "}", out err);
                w.Close();
            }
        }

        [Fact]
        public void F2TogglesTheDragSelectSumOfTheFeedbackList()
        {
            FrmFeedBack f = Feedback();
            UltraGrid g = f.ultraGrid1;
            // UltraGrid is usable as a DataGridView here, giving cell rectangles and formatted
            // values.
            DataGridView cells = g;
            Rectangle a = cells.GetCellDisplayRectangle(0, 0, true), b = cells.GetCellDisplayRectangle(0, 1, true);
            Activation before = Col(g, "FID").CellActivation;
            // A click in row 1 and then F2 turn on the drag sum: the tip reads 已开启, and FID cells
            // become disabled.
            Client.User(g, new Point(b.X + 20, b.Y + 8), "click 1 key F2");
            Assert.Contains(Application.OpenForms.OfType<ShowTip>(), s => s.lbTipTXT.Text == "已开启");
            Assert.Equal(Activation.Disabled, Col(g, "FID").CellActivation);
            Client.Pump(1500);
            // The drag goes from row 0 to row 1 in two moves. With rows 22 px apart, the mouse
            // moves 10 px and then 12 px.
            Client.User(g, new Point(a.X + 20, a.Y + 8), "mousedown 1 sleep 0.2 mousemove_relative -- 0 10 sleep 0.2 mousemove_relative -- 0 " + (b.Y - a.Y - 10) + " sleep 0.2 mouseup 1");
            // The tooltip's window is reached through the private fields t and tooltip_window.
            Control tip = Client.Field<Control>(Client.Field<ToolTip>(f, "t"), "tooltip_window");
            // The expected text is the sum of the two cells' values, parsed as doubles.
            Assert.Equal((double.Parse(cells[0, 0].FormattedValue.ToString()) + double.Parse(cells[0, 1].FormattedValue.ToString())).ToString(), tip.Text);

            string closed = null;
            // The second F2 shows a ShowTip window. The step records its text, which must read
            // 已关闭, and cell activation must return to its earlier value.
            using (new Client.Dialogs(Client.On<ShowTip>(s => closed = s.lbTipTXT.Text)))
                Client.User(g, new Point(a.X + 20, a.Y + 8), "key F2");
            Assert.Equal("已关闭", closed);
            Assert.Equal(before, Col(g, "FID").CellActivation);
            f.Close();
        }

        [Fact]
        public void NoticesShowTitleContentAndErrors()
        {
            Win w = new Win();
            // SetTaskWnd shows a TaskbarNotifier whose private fields hold the given title and
            // content.
            w.SetTaskWnd("新任务", "请处理反馈");
            TaskbarNotifier n = Application.OpenForms.OfType<TaskbarNotifier>().Last();
            Assert.True(n.Visible);
            Assert.Equal(new[] { "新任务", "请处理反馈" }, new[] { Client.Field<string>(n, "titleText"), Client.Field<string>(n, "contentText") });
            n.Close();

            // With IfShowErrMsg true, a failing call shows a window titled 错误信息 whose first
            // control names the service. It is closed through Invoke on its own thread.
            CoreClientParam ccp = P("RalvoRix.Nothing", "shown");
            ccp.IfShowErrMsg = true;
            w.ExecuteNonQuery(ccp, In);
            Form box = null;
            Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "错误信息")) != null);
            Assert.Contains("RalvoRix.Nothing", box.Controls[0].Text);
            box.Invoke(new MethodInvoker(box.Close));
        }

        [Fact]
        public void BkgwHandsBackTheDataSetAndIgnoresTheSameLoadWhileRunning()
        {
            SignIn();
            int runs = 0;
            ManualResetEvent gate = new ManualResetEvent(false);
            // Each run counts itself and then waits on the gate, so the first load is still
            // running when second.Run is called.
            BKGW.InvokeMethod load = () =>
            {
                Interlocked.Increment(ref runs);
                gate.WaitOne(5000);
                CoreEvnContext ctx = CoreEvnContext.CreateContext();
                ctx.connName = "default";
                DataSet ds = new DataSet();
                // The context uses the "default" connection and runs the SYS_QUERY method id into
                // a new table of the DataSet.
                ctx.CoreServerQuery("SYS_QUERY", new object[] { SQL, SYS01 }, ds.Tables.Add());
                return ds;
            };
            var got = new ConcurrentQueue<DataSet>();
            BKGW first = new BKGW { IM = load, OM = got.Enqueue }, second = new BKGW { IM = load, OM = got.Enqueue };
            // The same load started a second time while it is running is expected to be ignored,
            // giving one run and one DataSet.
            first.Run();
            second.Run();
            gate.Set();
            Until(() => got.Count > 0);
            // The extra pump gives an ignored run time to show up before runs is checked.
            Client.Pump(300);
            Assert.Equal(1, runs);
            Assert.Equal("SYS01", got.Single().Tables[0].Rows[0]["ID"]);
            // Once the first load has finished, the same load runs again. The gate is already set,
            // so it does not wait.
            second.Run();
            Until(() => got.Count > 1);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void CheckNetworkSeesTheServer()
        {
            OpeBase ob = SignIn();
            Assert.True(CoreCheckNetwork.checkNetWork.CheckServerApplication(ob));
            // Port 1 has no server, so the check returns false instead of throwing.
            Assert.False(CoreCheckNetwork.checkNetWork.CheckServerApplication(new OpeBase { MainUrl = "http://127.0.0.1:1/app/remoting/HessianRemoting" }));
        }

        [Fact]
        public void DesignConfigReadsQueryGridAndEditDesigns()
        {
            Client.Start();
            // DemoView.xml is read from the Design folder under the test output, which Start made
            // the working directory.
            CoreDesignConfig dc = new CoreDesignConfig("DemoView.xml");
            Assert.Equal("qAll", dc.MyTopQueryDesign.QueryDesign.Single(c => c.ControlName == "qDate").ControlParent);
            Assert.Equal(ControlTypeBase.StateButtonTool, dc.MyTopQueryDesign.QueryDesign[1].ControlType);
            Assert.Equal(Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox, dc.MyFillGridDesign.GridDesign[2].ColumnCtlType);
            Assert.Equal(typeof(bool), dc.MyFillGridDesign.MyDataSet.Tables[0].Columns["OK"].DataType);
            Assert.Equal("CODE", dc.MyButtEditDesign.EditDesign.Single().ColumnKey);

            // 通常的XML声明开头的设计器文件读出同样的面板与列
            string design = Path.Combine(Client.Folder, "Design");
            // The copy is the same design with an XML declaration put in front, and it must give
            // the same panels and columns.
            File.WriteAllText(Path.Combine(design, "DeclaredView.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + File.ReadAllText(Path.Combine(design, "DemoView.xml")));
            CoreDesignConfig declared = new CoreDesignConfig("DeclaredView.xml");
            Assert.Equal(dc.MyTopQueryDesign.QueryDesign.Count, declared.MyTopQueryDesign.QueryDesign.Count);
            Assert.Equal(dc.MyFillGridDesign.GridDesign.Count, declared.MyFillGridDesign.GridDesign.Count);
            Assert.Equal("CODE", declared.MyButtEditDesign.EditDesign.Single().ColumnKey);
        }

        /// <summary>按下、移到、松开：光标在屏幕上的位置随之移动</summary>
        static void Drag(Control c, Point from, Point by)
        {
            // to is in control coordinates. From (30,30) by (20,10), the cursor moves by the same
            // offset and the move and up events get (50,40).
            Point s = c.PointToScreen(from), to = new Point(from.X + by.X, from.Y + by.Y);
            // The real cursor is moved as well as the events, because the control may read
            // Cursor.Position while dragging.
            Cursor.Position = s;
            Client.Invoke(c, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, from.X, from.Y, 0));
            Client.Invoke(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Cursor.Position = new Point(s.X + by.X, s.Y + by.Y);
            foreach (string m in new[] { "OnMouseMove", "OnMouseUp" }) Client.Invoke(c, m, new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        [Fact]
        public void TilesMoveAndResizeByDragging()
        {
            Form host = new Form { Size = new Size(500, 400) };
            CoreRadioButton tile = new CoreRadioButton(true) { Location = new Point(100, 100) };
            CoreShowInfo info = new CoreShowInfo(true) { Location = new Point(300, 100) };
            host.Controls.Add(tile);
            host.Controls.Add(info);
            host.Show();
            Client.Pump(300);
            // The tile starts at (100,100), so dragging from inside it by (20,10) moves it to
            // (120,110).
            Drag(tile, new Point(30, 30), new Point(20, 10));
            Assert.Equal(new Point(120, 110), tile.Location);
            // A drag that starts on the last pixel column resizes instead of moving: 15 px to the
            // right gives a width of 75.
            Drag(tile, new Point(tile.Width - 1, 30), new Point(15, 0));
            Assert.Equal(75, tile.Width);
            // Dragging the picture box moves its parent CoreShowInfo: (300,100) plus (-40,25)
            // gives (260,125).
            Drag(info.picbox, new Point(30, 30), new Point(-40, 25));
            Assert.Equal(new Point(260, 125), info.Location);

            // 单击不拖动之后再拉边框：只改大小，从当前大小算起，之后单击也不移动
            Client.User(tile, new Point(30, 30), "click 1");
            Drag(tile, new Point(tile.Width - 1, 30), new Point(10, 0));
            Client.User(tile, new Point(30, 30), "click 1");
            Assert.Equal(new Rectangle(120, 110, 85, 60), tile.Bounds);
            // The picture box grows by 15 px from its right edge and by 20 px from its bottom
            // edge. Its parent ends at size 95 by 100 and stays where it was.
            Client.User(info.picbox, new Point(30, 30), "click 1");
            Drag(info.picbox, new Point(info.picbox.Width - 1, 30), new Point(15, 0));
            Drag(info.picbox, new Point(30, info.picbox.Height - 1), new Point(0, 20));
            Client.User(info.picbox, new Point(30, 30), "click 1");
            Assert.Equal(new Rectangle(260, 125, 95, 100), info.Bounds);
            host.Close();
        }

        [Fact]
        public void VpnLoginHelperPostsTheUserAndReadsTheReply()
        {
            // A free port gives the one-shot listener its own url.
            string url = "http://127.0.0.1:" + Client.FreePort() + "/vpn/";
            HttpListener vpn = new HttpListener { Prefixes = { url } };
            vpn.Start();
            string posted = null;
            // The worker answers a single request. It decodes the Base64 body as UTF-8, keeps it
            // in posted, and echoes it back with pw1 replaced.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                HttpListenerContext ctx = vpn.GetContext();
                posted = Encoding.UTF8.GetString(Convert.FromBase64String(new StreamReader(ctx.Request.InputStream).ReadToEnd()));
                byte[] reply = Encoding.UTF8.GetBytes(posted.Replace("pw1", "vpn-pw"));
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            // FindVpnUser posts the user's XML and reads the reply into a User, so the password
            // comes back changed.
            User u = new webBrowserLoginForm().FindVpnUser("user01", "pw1", url);
            vpn.Stop();
            Assert.Contains("<UserID>user01</UserID>", posted);
            Assert.Equal(new[] { "user01", "vpn-pw" }, new[] { u.UserID, u.UserPWD });
        }
    }
}
