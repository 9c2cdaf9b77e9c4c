/*
 * Tests the auto-update program and the main window's update check against a small HTTP server on
 * the loopback address, which serves files from a dictionary and records every requested path.
 * Each test fills a fresh folder with local files and a local list, then publishes a remote list
 * and file contents. It then checks which files changed and which paths were requested. The
 * updater runs as a separate mono process with its config beside it, while the main-window check
 * is a private method called through reflection. Shared state that the test changes is restored in
 * finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using RalvoRix.CA02;
using RalvoRix.CA06;
using Xunit;

namespace RalvoRix.Tests
{
    /// <summary>
    /// 更新程序（003）与主窗口的更新检查，对本机的静态文件服务。
    /// </summary>
    public class UpdaterTests
    {
        /// <summary>本机静态文件服务：路径 → 内容，记下每个请求</summary>
        private sealed class StaticServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Keys are request paths without the leading slash, such as "sub/c.txt". The listener
            /// thread reads this without locking, so tests fill it before starting the client.
            /// </summary>
            public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
            /// <summary>
            /// A concurrent queue because the listener thread adds paths while the test thread
            /// reads them in assertions.
            /// </summary>
            public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
            public readonly string Url;

            public StaticServer()
            {
                Url = "http://127.0.0.1:" + Client.FreePort() + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                // A background thread serves requests so it cannot keep the test process alive.
                // The loop ends once Dispose closes the listener.
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        try
                        {
                            // GetContext blocks until a request arrives and throws after the
                            // listener is closed. The empty catch swallows that, and IsListening
                            // then ends the loop.
                            HttpListenerContext ctx = listener.GetContext();
                            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
                            Requests.Enqueue(path);
                            string body;
                            // A missing path gets 404 and leaves body null, which the ?? below
                            // turns into an empty response body.
                            ctx.Response.StatusCode = Files.TryGetValue(path, out body) ? 200 : 404;
                            byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                            ctx.Response.OutputStream.Write(data, 0, data.Length);
                            ctx.Response.Close();
                        }
                        catch { }
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { listener.Close(); }
        }

        /// <summary>
        /// Builds a file-list document with root path "/" followed by the given file elements, each
        /// with filename, var and path attributes.
        /// </summary>
        private static string List(params string[] files)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><update><path value=\"/\" />" + string.Join("", files) + "</update>";
        }

        /// <summary>
        /// Builds the updater's appSettings from the server URL, the remote and local list file
        /// names, and the clientProgram value.
        /// </summary>
        private static string Config(string url, string client)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"downloadUrl\" value=\"" + url +
                "\" /><add key=\"downfilelist\" value=\"downfilelist.xml\" /><add key=\"localfilelist\" value=\"localfilelist.xml\" /><add key=\"clientProgram\" value=\"" + client + "\" /></appSettings></configuration>";
        }

        private static Process StartUpdater(string dir, string url)
        {
            // Copies the built updater from the Debug output of the 004_RalvoRixCA02 project, four
            // levels above Client.Folder.
            string built = Path.Combine(Client.Folder, "..", "..", "..", "..", "004_RalvoRixCA02", "bin", "Debug", "RalvoRix.AutoUpdate.exe");
            File.Copy(built, Path.Combine(dir, "RalvoRix.AutoUpdate.exe"));
            // The clientProgram is /bin/true, which exits at once without doing anything.
            File.WriteAllText(Path.Combine(dir, "RalvoRix.AutoUpdate.exe.config"), Config(url, "/bin/true"));
            // 从另一个文件夹启动：更新程序的路径都以它自己的文件夹为准
            ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(dir, "RalvoRix.AutoUpdate.exe")) { WorkingDirectory = TestPaths.NewFolder(), UseShellExecute = false };
            // MONO_IOMAP=all lets Mono map Windows-style paths (backslashes, differing case) onto
            // the Linux filesystem.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        [Fact]
        public void UpdaterDownloadsOnlyNewerFiles()
        {
            using (StaticServer srv = new StaticServer())
            {
                string dir = TestPaths.NewFolder();
                // The remote a.txt is at 2 against local 1, b.txt is equal at 1, and sub/c.txt is
                // missing locally, so only a.txt and c.txt should arrive.
                srv.Files["downfilelist.xml"] = List("<file filename=\"a.txt\" var=\"2\" path=\"\" />", "<file filename=\"b.txt\" var=\"1\" path=\"\" />", "<file filename=\"c.txt\" var=\"1\" path=\"sub\" />");
                srv.Files["a.txt"] = "new a";
                srv.Files["b.txt"] = "new b";
                srv.Files["sub/c.txt"] = "new c";
                File.WriteAllText(Path.Combine(dir, "localfilelist.xml"), List("<file filename=\"a.txt\" var=\"1\" path=\"\" />", "<file filename=\"b.txt\" var=\"1\" path=\"\" />"));
                File.WriteAllText(Path.Combine(dir, "a.txt"), "old a");
                File.WriteAllText(Path.Combine(dir, "b.txt"), "old b");

                Process p = StartUpdater(dir, srv.Url);
                // WaitForExit returns false if the updater is still running after 60 s, which
                // fails the test instead of hanging it.
                Assert.True(p.WaitForExit(60000));
                Assert.Equal("new a", File.ReadAllText(Path.Combine(dir, "a.txt")));
                Assert.Equal("old b", File.ReadAllText(Path.Combine(dir, "b.txt")));
                Assert.Equal("new c", File.ReadAllText(Path.Combine(dir, "sub", "c.txt")));
                // The local list must now contain c.txt, so the updater writes the new entries
                // back to it.
                Assert.Contains("filename=\"c.txt\"", File.ReadAllText(Path.Combine(dir, "localfilelist.xml")));
                // b.txt was never requested, so an equal version is skipped before any download.
                Assert.DoesNotContain("b.txt", srv.Requests);
            }
        }

        [Fact]
        public void UpdaterRefusesPathsOutsideItsFolder()
        {
            using (StaticServer srv = new StaticServer())
            {
                string dir = TestPaths.NewFolder();
                // A path of ".." would put evil.txt in the parent of the updater's folder.
                srv.Files["downfilelist.xml"] = List("<file filename=\"evil.txt\" var=\"1\" path=\"..\" />");
                srv.Files["../evil.txt"] = srv.Files["evil.txt"] = "evil";   // .NET asks for …/../evil.txt as /evil.txt
                Process p = StartUpdater(dir, srv.Url);
                // 拒绝时弹出错误信息并停在那里
                Thread.Sleep(6000);
                // Kills the updater if it is still open so it does not outlive the test.
                if (!p.HasExited) p.Kill();
                // Shows the updater read the remote list, so the missing files below come from
                // refusing the path and not from a failed start.
                Assert.Contains("downfilelist.xml", srv.Requests);
                Assert.False(File.Exists(Path.Combine(dir, "..", "evil.txt")));
                // No local list was written, so the refused update left no record.
                Assert.False(File.Exists(Path.Combine(dir, "localfilelist.xml")));
            }
        }

        [Fact]
        public void MainWindowCheckFindsNewerFiles()
        {
            FrmMainNew main = Client.OpenMainNew("admin", "admin");
            // downFileAndCheck is private, so it is invoked by reflection. The asserts below
            // expect it to return true when the remote list shows a newer file.
            MethodInfo check = typeof(FrmMainNew).GetMethod("downFileAndCheck", BindingFlags.Instance | BindingFlags.NonPublic);
            string config = Path.Combine(Client.Folder, "RalvoRix.AutoUpdate.exe.config");
            string local = Path.Combine(Client.Folder, "localfilelist.xml");
            // Saves the global review flag so finally can restore it for other tests.
            bool review = CoreClientOption.StaticCoreClientOption.IsReview;
            using (StaticServer srv = new StaticServer())
            {
                try
                {
                    File.WriteAllText(config, Config(srv.Url, "RalvoRix.CA02.exe"));
                    srv.Files["downfilelist.xml"] = List("<file filename=\"RalvoRix.CA02.dll\" var=\"3\" path=\"\" />");
                    CoreClientOption.StaticCoreClientOption.IsReview = false;
                    // With no local list, the remote dll at version 3 counts as new, so the check
                    // returns true.
                    File.Delete(local);
                    Assert.True((bool)check.Invoke(main, null));

                    File.WriteAllText(local, List("<file filename=\"RalvoRix.CA02.dll\" var=\"3\" path=\"\" />"));
                    // Once the local list records the same version 3, there is nothing newer, so
                    // the check returns false.
                    Assert.False((bool)check.Invoke(main, null));

                    // 只复审已打开窗口的程序集（导航页在RalvoRix.CA02中）
                    CoreClientOption.StaticCoreClientOption.IsReview = true;
                    // The remote list now has Other.dll at 9 and RalvoRix.CA02.dll at 4, against
                    // local 3, and the check must report true.
                    srv.Files["downfilelist.xml"] = List("<file filename=\"Other.dll\" var=\"9\" path=\"\" />", "<file filename=\"RalvoRix.CA02.dll\" var=\"4\" path=\"\" />");
                    Assert.True((bool)check.Invoke(main, null));
                }
                finally
                {
                    // Restores the flag and removes the config and local list written into the
                    // shared client folder, even when an assert fails.
                    CoreClientOption.StaticCoreClientOption.IsReview = review;
                    File.Delete(config);
                    File.Delete(local);
                    main.Hide();
                }
            }
        }
    }
}
