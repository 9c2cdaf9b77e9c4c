// RalvoRix.AppServer: the application server stand-in. The client talks to a Java-style
// application server backed by Oracle; this program stands in for both, on PostgreSQL
// (db/schema.sql, db/seed.sql; started by db/start-server.sh). Settings: App.config appSettings
// ListenPrefix, IcePort, PushPort, ConnectionString; overridden by the environment
// (RALVORIX_LISTEN, RALVORIX_ICE_PORT, RALVORIX_PUSH_PORT, RALVORIX_DB) and by the command line
// (listen=…, iceport=…, pushport=…, db=…).
// Console commands: push <formkey> <text>, quit. Without a console it just serves; the
// push is also the service method CoreBpm.PushBackRegister.Push(formkey, text).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;

namespace RalvoRix.AppServer
{
    public static class Program
    {
        private static readonly ManualResetEvent quit = new ManualResetEvent(false);

        public static int Main(string[] args)
        {
            string listen = Setting(args, "ListenPrefix", "listen", "RALVORIX_LISTEN", "http://127.0.0.1:8080/app/");
            int icePort = int.Parse(Setting(args, "IcePort", "iceport", "RALVORIX_ICE_PORT", "10001"));
            Push.Port = int.Parse(Setting(args, "PushPort", "pushport", "RALVORIX_PUSH_PORT", "10005"));
            Db.ConnectionString = Setting(args, "ConnectionString", "db", "RALVORIX_DB",
                "Host=127.0.0.1;Port=5433;Database=ralvorix;Username=postgres");

            HttpHost http = new HttpHost(listen);
            try
            {
                http.Start();
            }
            catch (Exception ex)
            {
                Log("无法监听 " + listen + "：" + ex.Message);
                return 1;
            }
            Log("应用服务已启动：" + listen);
            if (icePort > 0)
            {
                try
                {
                    IceHost.Start(icePort);
                    Log("Ice服务已启动：SimplePrinter，端口 " + icePort);
                }
                catch (Exception ex)
                {
                    Log("Ice服务启动失败（HTTP服务照常）：" + ex.Message);
                }
            }

            new Thread(ReadCommands) { IsBackground = true, Name = "console" }.Start();
            quit.WaitOne();
            IceHost.Stop();
            http.Stop();
            return 0;
        }

        /// <summary>读取控制台命令；标准输入关闭或不存在时停止读取，服务继续运行</summary>
        private static void ReadCommands()
        {
            while (true)
            {
                string line;
                try { line = Console.In.ReadLine(); }
                catch (Exception) { return; }
                if (line == null) return;
                string[] words = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    switch (words[0].ToLowerInvariant())
                    {
                        case "push":
                            if (words.Length < 2) { Log("用法：push <窗体键> <内容>"); break; }
                            Push.Send(words[1], words.Length > 2 ? words[2] : "");
                            Log("已推送到 " + words[1]);
                            break;
                        case "quit":
                        case "exit":
                            quit.Set();
                            return;
                        default:
                            Log("命令：push <窗体键> <内容> | quit");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log("命令失败：" + Dispatcher.Message(ex));
                }
            }
        }

        /// <summary>命令行 name=value，其次环境变量，其次App.config，最后默认值</summary>
        private static string Setting(string[] args, string key, string arg, string env, string def)
        {
            foreach (string a in args)
            {
                string s = a.TrimStart('-', '/');
                if (s.StartsWith(arg + "=", StringComparison.OrdinalIgnoreCase)) return s.Substring(arg.Length + 1);
            }
            string v = Environment.GetEnvironmentVariable(env);
            if (!string.IsNullOrEmpty(v)) return v;
            v = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? def : v;
        }

        public static void Log(string message)
        {
            lock (quit) Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
        }
    }
}
