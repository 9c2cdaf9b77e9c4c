/*
 * Runs the two module windows, the security policy list and the problem feedback list, through the
 * Client helper, and also runs three dialogs that callers open. Open starts a window by its menu
 * key. Click raises a toolbar item inside Run. Run hands Client.Dialogs an ordered list of steps,
 * one for each modal window or message box that appears. Run then stores the message texts in said
 * and checks that every step was used. Rows the tests insert carry the W7 prefix so that Dispose
 * can delete them. Tests that change shared state restore it in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA02;
using RalvoRix.CA06;
using RalvoRix.CD01;
using RalvoRix.SA06;
using RalvoRix.SD01;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 001（CD01）的模块窗口：安全策略与问题反馈从管理员主窗口的菜单打开，两个对话框按调用方的方式打开；
    /// 模态窗口由后台线程依次应答。插入的行（W7开头）在每个测试后删除。
    /// </summary>
    public class ModuleWindowTests : IDisposable
    {
        /// <summary>
        /// Replaced on every Run with the message box texts in the order they appeared, so each
        /// assertion sees only the most recent Run.
        /// </summary>
        private static List<string> said = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so this cleanup
        /// runs after every test. Ids that the dialogs generate carry no prefix, so rows are also
        /// matched on name or subject.
        /// </summary>
        public void Dispose()
        {
            X("delete from core_app_security where securityid like 'W7%' or securityname like 'W7%'");
            X("delete from CORE_APP_FeedBack where fid like 'W7%' or fsubject like 'W7%'");
            // The login id comes from the logged-in user, so operation records are removed only
            // once Client.Main is set.
            if (Client.Main != null)
                X("delete from CORE_APP_OPERATIONRECOR where loginid=?", CoreUserInfo.UserInfo.GetLoginID());
        }

        [Fact]
        public void PolicyListLoadsFiltersTogglesGridAndCloses()
        {
            FrmSecurityManage f = Policies(null);
            Assert.Contains("默认策略", Names(f));
            // A width above 100 shows that the query box is laid out wide, not left at its default
            // size.
            ToolStripTextBox query = C<ToolStripTextBox>(f, "tbxQuery");
            Assert.True(query.Bounds.Width > 100);
            // Only one policy name contains this text, so the filtered list holds exactly that
            // row.
            query.Text = "宽松";
            Click(f, "tspQuery");
            Assert.Equal(new[] { "宽松策略" }, Names(f));
            // Each click toggles GridLines, so two clicks bring it back to off.
            Click(f, "tspGrid");
            Assert.True(C<ListView>(f, "lvSecurity").GridLines);
            Click(f, "tspGrid");
            Assert.False(C<ListView>(f, "lvSecurity").GridLines);
            Click(f, "tspClose");
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void NewPolicyIsSavedFromTheConfigDialogOnceNamed()
        {
            FrmSecurityManage f = Policies(null);
            // The steps run in order. OK with an empty name raises the warning, which is answered
            // OK. The next step handles the config dialog again: it names the policy and sets the
            // minimum length by clicking the spinner, selecting all and typing 8.
            Click(f, "tspSetup", Client.On<FrmSecurityConfig>(d => Press(d, "btnOk")), Client.Box(DialogResult.OK), Client.On<FrmSecurityConfig>(d =>
            {
                Set(d, "txtSecurityName", "W7新策略");
                Client.User(C<NumericUpDown>(d, "nudPassWordMinLength"), new Point(10, 8), "click 1 key ctrl+a type 8");
                Press(d, "btnOk");
            }));
            // The whole sequence produces a single message, so a valid save shows none.
            Assert.Equal(new[] { "策略名不能为空！" }, said);
            Assert.Equal(8, Q("select passwordminlength from core_app_security where securityname='W7新策略'").Rows[0][0]);
            Assert.Contains("W7新策略", Names(f));
        }

        [Fact]
        public void PropertiesShowTheRowsFieldsAndSaveTheChange()
        {
            // The dialog lists the spinners in its own order: 13 is the password minimum length
            // and 11 is the lockout duration from NewPolicy. In the same way, the inserted
            // switches 1 1 0 0 1 appear as true true false true false.
            string id = NewPolicy();
            FrmSecurityManage f = Policies(id);
            Click(f, "tspProperty", Client.On<FrmSecurityConfig>(d =>
            {
                // 按对话框中的顺序
                Assert.Equal(new decimal[] { 13, 16, 14, 15, 12, 11 }, d.Controls.OfType<NumericUpDown>().Select(n => n.Value));
                Assert.Equal(new[] { true, true, false, true, false }, d.Controls.OfType<CheckBox>().Select(c => c.Checked));
                Set(d, "txtDescription", "改过");
                Press(d, "btnOk");
            }));
            // Only the description changed. The minimum length stays 13, and the list row's second
            // column is refreshed to the new text.
            Assert.Equal(new[] { "改过", "13" }, Cols(Q("select * from core_app_security where securityid=?", id).Rows[0], "DESCRIPTION", "PASSWORDMINLENGTH"));
            Assert.Equal("改过", Row(f, id).SubItems[1].Text);
        }

        [Fact]
        public void DeleteAsksAndDeletesOnYes()
        {
            string id = NewPolicy();
            FrmSecurityManage f = Policies(id);
            // No leaves the row in place. Yes removes it from both the list and the table.
            Click(f, "tspRemove", Client.Box(DialogResult.No));
            Assert.NotNull(Row(f, id));
            Click(f, "tspRemove", Client.Box(DialogResult.Yes));
            Assert.Null(Row(f, id));
            Assert.Equal(0, Q("select * from core_app_security where securityid=?", id).Rows.Count);
        }

        [Fact]
        public void EnableMakesThePolicyTheOneFindSecurityReturns()
        {
            string id = NewPolicy();
            // Enabling a policy disables the others, so finally makes SEC01 the only enabled
            // policy again for later tests.
            try
            {
                FrmSecurityManage f = Policies(id);
                Click(f, "tspStart");
                // FindSecurity returns the enabled policy, which is now the new one, while SEC01
                // shows as disabled.
                Assert.Equal(id, f.FindSecurity().getSecurityID());
                Assert.Equal(new[] { "启用", "禁用" }, new[] { id, "SEC01" }.Select(s => Row(f, s).SubItems[2].Text));
            }
            finally
            {
                X("update core_app_security set securityenabled = case when securityid='SEC01' then '1' else '0' end");
            }
        }

        [Fact]
        public void AddSavesTheProblemAndTheListShowsIt()
        {
            FrmFeedBack f = Problems(null);
            // The dialog generates the id, so it is read inside the step and used afterwards to
            // find the saved row.
            string fid = null;
            Click(f, "tspAdd", Client.On<FrmAddorUpFeedBack>(d =>
            {
                // The reporter field is filled in with the current user.
                Assert.Equal("系统管理员", C<TextBox>(d, "txtFname").Text);
                fid = C<TextBox>(d, "txtFid").Text;
                Set(d, "txtFsubject", "W7新问题");
                Set(d, "txtFcontent", "描述");
                Press(d, "btnadd");
            }), Client.Box(DialogResult.OK));
            Assert.Equal(new[] { "添加数据成功" }, said);
            // The state and type were not entered, so these values are the dialog's defaults.
            Assert.Equal(new[] { "W7新问题", "系统管理员", "未处理", "系统错误" }, Cols(Saved(fid), "FSUBJECT", "FNAME", "FSTATE", "FTYPE"));
            Assert.Equal("W7新问题", Problem(f, fid).Cells["FSUBJECT"].Text);
        }

        [Fact]
        public void EditQSavesTheOwnProblemAndTheListShowsIt()
        {
            // The current user is the reporter, which is the only case in which EditQ allows a
            // change.
            string fid = NewProblem("系统管理员", "未处理");
            FrmFeedBack f = Problems(fid);
            Click(f, "tspEditQ", Client.On<FrmAddorUpFeedBack>(d =>
            {
                Set(d, "txtFsubject", "改过");
                C<UltraCalendarCombo>(d, "uccFsdate").Value = new DateTime(2024, 4, 1);
                Press(d, "btnupdate");
            }), Client.Box(DialogResult.OK));
            Assert.Equal(new[] { "数据修改成功！" }, said);
            DataRow r = Saved(fid);
            Assert.Equal(new[] { "改过", new DateTime(2024, 4, 1).ToString() }, Cols(r, "FSUBJECT", "FSDATE"));
            Assert.Equal(Cols(r, "FSUBJECT", "FSDATE"), Cols(Problem(f, fid), "FSUBJECT", "FSDATE"));
            // The update time is stamped at save. The list and the table are compared only to
            // within one second.
            Assert.True(Near(r["FUPDATE"], Problem(f, fid).Cells["FUPDATE"].Value));
        }

        [Fact]
        public void EditSProcessesTheProblemAndTheListShowsIt()
        {
            // Someone else reported this problem, and processing it through EditS is still
            // allowed.
            string fid = NewProblem("操作员", "未处理");
            FrmFeedBack f = Problems(fid);
            Click(f, "tspEditS", Client.On<FrmAddorUpFeedBack>(d =>
            {
                C<ComboBox>(d, "cboFstate").SelectedItem = "已处理";
                Set(d, "txtFdealnotes", "已修复");
                Press(d, "btnSubmit");
            }), Client.Box(DialogResult.OK));
            Assert.Equal(new[] { "数据提交成功！" }, said);
            DataRow r = Saved(fid);
            string[] shown = { "FSTATE", "FDEALNOTES", "FDEALNAME", "FSOLVETIME" };
            // The handler's name is filled in with the current user.
            Assert.Equal(new[] { "已处理", "已修复", "系统管理员" }, Cols(r, shown).Take(3));
            // The solve time is stored as text, so it is parsed before the check.
            Assert.True(double.Parse((string)r["FSOLVETIME"]) > 0);
            Assert.Equal(Cols(r, shown), Cols(Problem(f, fid), shown));
            Assert.True(Near(r["FDEALDATE"], Problem(f, fid).Cells["FDEALDATE"].Value));
        }

        [Fact]
        public void ListShowsTheProblemsAndLookShowsOneReadOnly()
        {
            // 240106140000 and 240105093000 are existing rows, not rows made by the tests.
            FrmFeedBack f = Problems("240106140000");
            Assert.Equal("登录后菜单为空", Problem(f, "240105093000").Cells["FSUBJECT"].Text);
            Click(f, "tspLook", Client.On<FrmAddorUpFeedBack>(d =>
            {
                Assert.Equal(new[] { "增加导出功能", "已加入计划", "2" }, new[] { "txtFsubject", "txtFdealnotes", "txtFsovletime" }.Select(n => C<TextBox>(d, n).Text));
                Assert.True(C<TextBox>(d, "txtFsubject").ReadOnly && C<TextBox>(d, "txtFcontent").ReadOnly && !C<ComboBox>(d, "cboFstate").Enabled);
                Assert.Equal(new[] { "btnCancle" }, Shown(d));
                Press(d, "btnCancle");
            }));
        }

        [Fact]
        public void EditQRefusesOthersProblemsAndEditSRefusesClosedOnes()
        {
            // This seed row was not reported by the current user, so EditQ shows only a refusal
            // and opens no dialog.
            FrmFeedBack f = Problems("240105093000");
            Click(f, "tspEditQ", Client.Box(DialogResult.OK));
            Assert.Equal(new[] { "只能修改自己提出的问题！" }, said);
            // The current user owns this closed problem. EditQ still opens the dialog, with
            // delete, update and cancel visible. EditS opens it with the processing controls
            // locked.
            f = Problems(NewProblem("系统管理员", "关闭"));
            Click(f, "tspEditQ", Client.On<FrmAddorUpFeedBack>(d => { Assert.Equal(new[] { "btndel", "btnupdate", "btnCancle" }, Shown(d)); Press(d, "btnCancle"); }));
            Click(f, "tspEditS", Client.On<FrmAddorUpFeedBack>(d =>
            {
                Assert.False(C<ComboBox>(d, "cboFstate").Enabled || C<Button>(d, "btnSubmit").Enabled || !C<TextBox>(d, "txtFdealnotes").ReadOnly);
                Press(d, "btnCancle");
            }));
        }

        [Fact]
        public void ChecksStopSavesWithoutSubjectContentStateOrNotes()
        {
            // A save with nothing filled in fails on the subject. With only a subject it fails on
            // the content. Cancel then ends the dialog, and no row was written.
            Click(Problems(null), "tspAdd", Client.On<FrmAddorUpFeedBack>(d => Press(d, "btnadd")), Client.Box(DialogResult.OK),
                Client.On<FrmAddorUpFeedBack>(d => { Set(d, "txtFsubject", "W7空"); Press(d, "btnadd"); }), Client.Box(DialogResult.OK), Client.On<FrmAddorUpFeedBack>(d => Press(d, "btnCancle")));
            Assert.Equal(new[] { "问题名称不能为空！", "问题描述不能为空！" }, said);
            Assert.Equal(0, Q("select * from CORE_APP_FeedBack where fsubject='W7空'").Rows.Count);

            string fid = NewProblem("操作员", "未处理");
            // A submit with the state unchanged is refused. Setting the state to in progress
            // without notes is refused for the missing notes. After cancel the stored state is
            // still unprocessed.
            Click(Problems(fid), "tspEditS", Client.On<FrmAddorUpFeedBack>(d => Press(d, "btnSubmit")), Client.Box(DialogResult.OK),
                Client.On<FrmAddorUpFeedBack>(d => { C<ComboBox>(d, "cboFstate").SelectedItem = "处理中"; Press(d, "btnSubmit"); }), Client.Box(DialogResult.OK), Client.On<FrmAddorUpFeedBack>(d => Press(d, "btnCancle")));
            Assert.Equal(new[] { "请修改处理状态!", "请填写处理描述！" }, said);
            Assert.Equal("未处理", Saved(fid)["FSTATE"]);
        }

        [Fact]
        public void UpLoadIPDialogShowsTheSavedAddressAndSavesTheNewOne()
        {
            string file = Application.StartupPath + "\\Config\\UpLoadIP.txt";
            DialogResult result = DialogResult.None;
            try
            {
                Directory.CreateDirectory(Application.StartupPath + "\\Config");
                // The leading space and trailing line break are in the file, yet the dialog splits
                // the address into clean parts, and the saved file has neither.
                File.WriteAllText(file, " 127.0.0.3:9000\r\n");
                // The cached address is cleared so that the dialog reads the file and not a value
                // left by an earlier test.
                CD01_Constant.uploadip = null;
                Run(() => { using (FrmUpLoadIP frm = new FrmUpLoadIP()) result = frm.ShowDialog(); }, Client.On<FrmUpLoadIP>(d =>
                {
                    Assert.Equal(new[] { "127", "0", "0", "3", "9000" }, new[] { "mtbIP1", "mtbIP2", "mtbIP3", "mtbIP4", "mtbPort" }.Select(n => C<Control>(d, n).Text));
                    Set(d, "mtbIP4", "7");
                    Press(d, "btnOk");
                }));
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("127.0.0.7:9000", File.ReadAllText(file));
            }
            finally
            {
                // The file and the cache are removed again so that other tests start with no saved
                // address.
                File.Delete(file);
                CD01_Constant.uploadip = null;
            }
        }

        [Fact]
        public void PictureDialogCropsTo124By152()
        {
            string path = Path.Combine(TestPaths.NewFolder(), "p.png");
            using (Bitmap b = new Bitmap(300, 400))
            {
                // Red and green follow each pixel's column and row modulo 256, so every pixel in
                // the crop reveals where it came from.
                for (int x = 0; x < 300; x++)
                    for (int y = 0; y < 400; y++)
                        b.SetPixel(x, y, Color.FromArgb(x % 256, y % 256, 128));
                b.Save(path);
            }
            DialogResult result = DialogResult.None;
            Bitmap cut = null;
            Point at = Point.Empty;
            Run(() => { using (FrmPictureOperat frm = new FrmPictureOperat(path)) { result = frm.ShowDialog(); cut = (Bitmap)frm.resultImage; } }, Client.On<FrmPictureOperat>(d =>
            {
                // Refresh completes the layout before the capture panel's location is read.
                d.Refresh();
                at = C<Panel>(d, "panelCapture").Location;
                // A double click inside the capture panel accepts the crop and closes the dialog
                // with OK.
                Client.User(C<Panel>(d, "panelCapture"), new Point(5, 5), "click --repeat 2 --delay 80 1");
            }));
            Assert.Equal(DialogResult.OK, result);
            // Worked example: with the panel at (10, 20), crop pixel (0, 0) must equal source
            // pixel (11, 21), which is color (11, 21, 128).
            Assert.Equal(new Size(124, 152), cut.Size);
            // 裁下的是框内（边框1像素）的图，没有框的像素
            for (int x = 0; x < 124; x++)
                for (int y = 0; y < 152; y++)
                    Assert.Equal(Color.FromArgb((at.X + 1 + x) % 256, (at.Y + 1 + y) % 256, 128).ToArgb(), cut.GetPixel(x, y).ToArgb());
        }

        /// <summary>
        /// On 64-bit the attributes sit at offset 12 (8 + 4), and on 32-bit at offset 8 (4 + 4).
        /// </summary>
        [Fact]
        public void FileInfoHasTheShellsLayout()
        {
            // 图标句柄之后是32位的图标索引，再是属性
            Assert.Equal(IntPtr.Size + 4, (int)Marshal.OffsetOf(typeof(SHFILEINFO), "dwAttributes"));
        }

        #region 帮助方法
        /// <summary>
        /// Reads a form's member by name through Client.Field, so the tests can reach controls the
        /// forms do not expose.
        /// </summary>
        private static T C<T>(object form, string name) { return Client.Field<T>(form, name); }
        private static void Set(Form d, string control, string text) { C<Control>(d, control).Text = text; }
        private static void Press(Form d, string button) { C<Button>(d, button).PerformClick(); }

        /// <summary>窗口自己的工具条按钮（Mono上PerformClick不引发ItemClicked），steps应答弹出的对话框，消息框的文字记入said</summary>
        private static void Click(Form f, string item, params Client.Step[] steps)
        {
            // The item is found by name in the form's own toolbar and passed to OnItemClicked
            // through Client.Invoke, which is the path the form's click handler takes.
            ToolStrip ts = C<ToolStrip>(f, "tspToolBar");
            Run(() => Client.Invoke(ts, "OnItemClicked", new ToolStripItemClickedEventArgs(ts.Items[item])), steps);
        }

        private static void Run(Action act, params Client.Step[] steps)
        {
            // The dialog answerers live for this block and are disposed afterwards, so no step
            // reaches the next Run.
            using (Client.Dialogs dialogs = new Client.Dialogs(steps))
            {
                act();
                // Pumping lets queued window messages, such as closing and refreshing, finish
                // before the results are read.
                Client.Pump(200);
                said = dialogs.Texts;
                // A nonzero count means an expected dialog never appeared, so the test fails.
                Assert.Equal(0, dialogs.Left);
            }
        }

        private static DataTable Q(string sql, params object[] args) { return Client.Db("comSelectbySql", sql, args).SourceDataTable; }
        /// <summary>
        /// An empty ReturnInfo is taken as success. Any other text fails the test at the statement
        /// that caused it.
        /// </summary>
        private static void X(string sql, params object[] args) { Assert.Equal("", Client.Db("comNonQueryList", sql, args).ReturnInfo); }
        /// <summary>
        /// Both values must be DateTime. Order does not matter because Duration makes the gap
        /// positive.
        /// </summary>
        private static bool Near(object a, object b) { return ((DateTime)a - (DateTime)b).Duration() < TimeSpan.FromSeconds(1); }

        /// <summary>新策略：锁定时长、锁定次数、密码最小长度、修改周期、不可重复次数、用户名最小长度为11…16；开关为1 1 0 0 1</summary>
        private static string NewPolicy()
        {
            // The W7 prefix lets Dispose find the row. The time of day, down to milliseconds,
            // keeps ids distinct across tests.
            string id = "W7" + DateTime.Now.ToString("HHmmssfff");
            // The id serves as both the id and the name, followed by the values given in the
            // summary.
            X("insert into core_app_security values (?, ?, '', localtimestamp, null, 11, 12, 13, 14, 15, 16, '1', '1', '0', '0', '1')", id, id);
            return id;
        }

        /// <summary>从菜单打开安全策略，选中策略id</summary>
        private static FrmSecurityManage Policies(string id)
        {
            FrmSecurityManage f = Client.Open<FrmSecurityManage>("W9001");
            if (id != null)
                Row(f, id).Selected = true;
            return f;
        }

        private static ListViewItem Row(FrmSecurityManage f, string id)
        {
            // The Tag holds the policy's SecurityBean. SingleOrDefault returns null once the row
            // is gone, which the delete test relies on.
            return C<ListView>(f, "lvSecurity").Items.Cast<ListViewItem>().SingleOrDefault(i => ((SecurityBean)i.Tag).getSecurityID() == id);
        }

        private static string[] Names(FrmSecurityManage f) { return C<ListView>(f, "lvSecurity").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        /// <summary>新问题：照种子问题240105093000，换编号、主题、发现人与状态</summary>
        private static string NewProblem(string name, string state)
        {
            string fid = "W7" + DateTime.Now.ToString("HHmmssfff");
            // Every other column is copied from the seed row. The subject becomes a fixed text,
            // and the reporter and state are taken from the arguments.
            X("insert into CORE_APP_FeedBack select ?, '问题', ftype, ?, fdate, fupdate, fsdate, fdealdate, furgency, fcontent, ?, fdealname from CORE_APP_FeedBack where fid='240105093000'", fid, name, state);
            return fid;
        }

        /// <summary>从菜单打开问题反馈，选中问题fid</summary>
        private static FrmFeedBack Problems(string fid)
        {
            FrmFeedBack f = Client.Open<FrmFeedBack>("W2001");
            if (fid != null)
                f.ultraGrid1.CurrentCell = f.ultraGrid1[0, Problem(f, fid).Index];
            return f;
        }

        /// <summary>
        /// Single throws unless exactly one row in the grid has this id.
        /// </summary>
        private static UltraGridRow Problem(FrmFeedBack f, string fid) { return f.ultraGrid1.Rows.Single(r => r.Cells["FID"].Text == fid); }
        private static DataRow Saved(string fid) { return Q("select * from CORE_APP_FeedBack where fid=?", fid).Rows[0]; }
        private static string[] Cols(DataRow r, params string[] c) { return c.Select(n => r[n].ToString()).ToArray(); }
        private static string[] Cols(UltraGridRow r, params string[] c) { return c.Select(n => r.Cells[n].Value.ToString()).ToArray(); }
        /// <summary>
        /// The result keeps this fixed button order, so expected arrays must list the buttons in
        /// the same order.
        /// </summary>
        private static string[] Shown(Form d) { return new[] { "btnadd", "btndel", "btnupdate", "btnSubmit", "btnCancle" }.Where(b => C<Button>(d, b).Visible).ToArray(); }
        #endregion
    }
}
