using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA02;
using RalvoRix.CA06;
using RalvoRix.SA06;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 以客户端程序的方式准备环境（程序目录、选项、服务方法配置），并通过登录对话框打开主窗口。
    /// 需要服务端替身在运行（db/start-server.sh）。
    /// </summary>
    internal static class Client
    {
        public static string Folder
        {
            // Both separators are trimmed so the result ends with the folder name on Linux and on
            // Windows alike.
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static void Start()
        {
            // Both static path fields and the working directory point at the test output folder,
            // so relative paths the program opens resolve there.
            CoreClientOption.Application_Path = OpeCommunicationConfig.Application_Path = Folder;
            Environment.CurrentDirectory = Folder;
            // A non-null StaticCoreClientOption is taken to mean loading already ran, so later
            // Start calls only reset the paths. The next line relies on Load having set that
            // static.
            if (CoreClientOption.StaticCoreClientOption == null)
            {
                new CoreClientOption().Load();
                CoreClientOption.StaticCoreClientOption.LoadServerConfig();
                CoreImageList.Load(Folder);
            }
        }

        public static OpeBase SignIn(string user, string password)
        {
            Start();
            DlgLogin dlg = new DlgLogin("");
            // Login is called directly, without showing the dialog. On success the dialog's ob
            // field carries the session's OpeBase back to the caller.
            if (!dlg.Login(user, password))
                throw new InvalidOperationException("登录失败");
            return dlg.ob;
        }

        /// <summary>
        /// 构造主窗口：登录对话框出现后由另一线程在其上登录
        /// </summary>
        public static FrmMainNew OpenMainNew(string user, string password)
        {
            Start();
            // The answering thread must be running before the window is built, because the login
            // dialog appears during construction.
            AnswerLoginDialog(user, password);
            FrmMainNew main = new FrmMainNew();
            main.Show();
            // Pumping for 1.5 s lets the shown window handle its load messages before the test
            // reads its controls.
            Pump(1500);
            return main;
        }

        /// <summary>Open用的管理员主窗口</summary>
        public static FrmMainNew Main;

        /// <summary>像用户一样从管理员主窗口的菜单打开窗口（已开的同类窗口先关掉）</summary>
        public static T Open<T>(string id) where T : FrmBase
        {
            // 其他测试可能已换了登录的用户（CoreUserInfo是静态的）
            if (Main == null || CoreUserInfo.UserInfo.GetUserID() != "admin")
                Main = OpenMainNew("admin", "admin");
            // Windows of the same type that are already open are closed first, so the Single call
            // below can only find the new one.
            foreach (T old in Main.MdiChildren.OfType<T>())
                old.Close();
            // The private toolbar manager uMainMenu is read and the tool is looked up by id. Its
            // Tag, a CoreMenuTag, is what OpenFormByNav opens.
            Main.OpenFormByNav((CoreMenuTag)Field<UltraToolbarsManager>(Main, "uMainMenu").Tools[id].Tag);
            Pump(300);
            // Single throws if the window did not open, or if more than one of its type is open.
            return Main.MdiChildren.OfType<T>().Single();
        }

        public static void AnswerLoginDialog(string user, string password)
        {
            // The thread polls every 100 ms, 200 times (about 20 s), then gives up without an
            // error. IsBackground keeps it from holding the process open.
            new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    DlgLogin dlg = Application.OpenForms.OfType<DlgLogin>().FirstOrDefault();
                    // Invoke needs a created handle, and Visible waits until the dialog is
                    // actually shown.
                    if (dlg != null && dlg.IsHandleCreated && dlg.Visible)
                    {
                        // Login and Close run on the dialog's own thread, because WinForms
                        // controls may only be used from the thread that created them.
                        dlg.Invoke(new MethodInvoker(() => { dlg.Login(user, password); dlg.Close(); }));
                        return;
                    }
                    Thread.Sleep(100);
                }
            }) { IsBackground = true }.Start();
        }

        public static void Pump(int milliseconds)
        {
            // DoEvents runs every 20 ms until the deadline, so timers, BeginInvoke callbacks and
            // painting proceed while the test waits. For example, Pump(300) gives about 15 rounds.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 像用户一样按键和拖动鼠标（xdotool，如"key F1"、"click 1 key ctrl+a type 8"）：先把鼠标移到控件中的点where上，
        /// 因为Xvfb上没有窗口管理器，按键送到鼠标所在的窗口；xdotool运行时处理消息。
        /// </summary>
        public static void User(Control c, Point where, string actions)
        {
            // Client coordinates become screen coordinates. A control whose origin is at screen
            // (100,200), with where (5,5) and "key F1", runs "xdotool mousemove 105 205 key F1".
            Point p = c.PointToScreen(where);
            Process x = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + p.X + " " + p.Y + " " + actions) { UseShellExecute = false });
            // The queue is pumped while xdotool runs so the keystrokes reach the handlers, then
            // 300 ms more lets the handlers finish.
            while (!x.HasExited)
                Pump(20);
            Pump(300);
        }

        /// <summary>
        /// 经RalvoRix.Util.CoreDBUtil在默认服务上执行SQL，用于准备与核对测试数据
        /// </summary>
        public static CoreClientParam Db(string method, string sql, params object[] values)
        {
            Start();
            // A separate OpeBase is built from the "default" entry of the communication config,
            // without signing in.
            OpeBase ob = new OpeBase { MainUrl = new OpeCommunicationConfig().Read()["default"].Url };
            // The values travel as one ArrayList in the second server parameter. IfShowErrMsg
            // false keeps failures from showing a message box.
            CoreClientParam ccp = new CoreClientParam { ServerName = "RalvoRix.Util.CoreDBUtil", MethodName = method, ServerParams = new object[] { sql, new ArrayList(values) },
                IfShowErrMsg = false, SourceDataTable = new DataTable() };
            // Only comSelectbySql goes through the query path, which fills SourceDataTable. Any
            // other method name is sent as a non-query.
            return method == "comSelectbySql" ? ob.ExecuteQueryToDataTable(ccp, CoreInvokeType.Internal) : ob.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
        }

        /// <summary>本机上一个空闲的TCP端口</summary>
        public static int FreePort()
        {
            // Port 0 makes the system choose a free port. Stopping the listener releases it for
            // the caller to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>应答对话框的一步：Is认得最上层的模态窗口时在其上执行Do</summary>
        public sealed class Step { public Func<Form, bool> Is; public Action<Form> Do; }

        /// <summary>
        /// The step matches any form of type T and passes it to act already cast.
        /// </summary>
        public static Step On<T>(Action<T> act) where T : Form { return new Step { Is = f => f is T, Do = f => act((T)f) }; }

        /// <summary>消息框以result关闭</summary>
        public static Step Box(DialogResult result) { return new Step { Is = IsBox, Do = f => f.DialogResult = result }; }

        /// <summary>
        /// Message boxes are recognised by their runtime type name alone.
        /// </summary>
        private static bool IsBox(Form f) { return f.GetType().Name == "MessageBoxForm"; }

        /// <summary>
        /// 应答测试中弹出的模态窗口（消息框也是）：界面线程上的定时器每当最上层的模态窗口换了（正在应答的除外），
        /// 就把它交给下一个步骤（步骤按顺序，认不得时不用掉）；没有步骤认得它时，消息框以Box关闭，其他窗口关掉。
        /// Texts按顺序记下消息框的文字，Forms记下其他窗口的类型名；步骤中的异常关掉窗口，在Dispose时抛出。
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            public readonly List<string> Texts = new List<string>(), Forms = new List<string>();
            /// <summary>
            /// This result closes message boxes that no step claims; it defaults to OK.
            /// </summary>
            public DialogResult Box = DialogResult.OK;
            private readonly Queue<Step> steps;
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            /// <summary>
            /// A step can open a nested modal window. When that window closes, the outer one is the
            /// top again while its step is still running, and busy keeps it from being handed out a
            /// second time.
            /// </summary>
            private readonly HashSet<Form> busy = new HashSet<Form>();
            /// <summary>
            /// last holds the window most recently handed out, so a window stays the top across
            /// ticks without being answered again.
            /// </summary>
            private Form last;
            private Exception error;

            public Dialogs(params Step[] steps)
            {
                this.steps = new Queue<Step>(steps);
                timer.Tick += delegate
                {
                    // The last visible modal form in OpenForms is taken as the topmost one.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null || top == last || busy.Contains(top))
                        return;
                    last = top;
                    // BeginInvoke lets the tick return at once. Answer runs later on the form's
                    // thread, inside the modal loop of that window.
                    top.BeginInvoke(new MethodInvoker(() => Answer(top)));
                };
                timer.Start();
            }

            /// <summary>还没用上的步骤数</summary>
            public int Left { get { return steps.Count; } }

            private void Answer(Form f)
            {
                bool box = IsBox(f);
                // A message box's text comes from its private field msgbox_text.
                if (box) Texts.Add(Field<string>(f, "msgbox_text"));
                else Forms.Add(f.GetType().Name);
                busy.Add(f);
                try
                {
                    // Only the head of the queue is tried, so steps must follow the order in which
                    // windows appear. With On<ChangeGridLayout> first, a message box that comes
                    // earlier is closed with the Box default and does not use up that step.
                    if (steps.Count > 0 && steps.Peek().Is(f)) steps.Dequeue().Do(f);
                    else if (box) f.DialogResult = Box;
                    else f.Close();
                }
                catch (Exception ex)
                {
                    // Only the first exception is kept, and the window is closed so the test does
                    // not hang on it.
                    error = error ?? ex;
                    f.Close();
                }
                busy.Remove(f);
            }

            public void Dispose()
            {
                // The timer is disposed before the check, so ticks stop even when the error is
                // thrown.
                timer.Dispose();
                if (error != null)
                    throw new InvalidOperationException("对话框应答出错", error);
            }
        }

        /// <summary>
        /// 调用对象的非公开方法（窗口的事件处理等）
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            // The method is found by name alone, so an overloaded name makes GetMethod throw
            // AmbiguousMatchException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // The loop walks base types because GetField on a derived type does not return private
            // fields declared in its bases. A private field of FrmBase is found only when t
            // reaches FrmBase.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return (T)fi.GetValue(target);
            }
            // Thrown when no class in the chain declares the field.
            throw new MissingFieldException(name);
        }
    }
}
