/*
 * Sets up the shared paths, working directory and images before any form exists, then runs one
 * main form chosen by the number of arguments.
 */
using System;
using System.Windows.Forms;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    static class Program
    {
        /// <summary>
        /// 启动：无参数时登录后进入FrmMainNew；给出用户、密码、系统、角色四个参数时直接进入FrmMain。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CoreClientOption.Application_Path = OpeCommunicationConfig.Application_Path = Application.StartupPath;
            Environment.CurrentDirectory = Application.StartupPath;
            CoreImageList.Load(Application.StartupPath);
            Application.EnableVisualStyles();
            Form main = args.Length == 4 ? (Form)new FrmMain(args[0], args[1], args[2], args[3]) : new FrmMainNew();
            // A main form that disposed itself during construction is not run, so the process
            // simply ends.
            if (!main.IsDisposed)
                Application.Run(main);
        }
    }
}
