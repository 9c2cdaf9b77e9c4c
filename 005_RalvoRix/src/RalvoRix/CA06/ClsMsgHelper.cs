/*
 * Each call starts its own background STA thread with a message loop, so it returns at once from
 * any thread. The WinForms timer is created on that thread and started when the form is shown. Its
 * tick closes the form, which ends Application.Run and the thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 错误信息提示：在自己的界面线程上显示，不阻塞调用方（可能来自后台线程），到时自动关闭。
    /// </summary>
    public static class ClsMsgHelper
    {
        public static void ShowErrorInfo(string message, double seconds)
        {
            Thread t = new Thread(() =>
            {
                Form frm = new Form();
                frm.Text = "错误信息";
                frm.Size = new Size(360, 160);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.TopMost = true;
                frm.ShowInTaskbar = false;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, ForeColor = Color.DarkRed, TextAlign = ContentAlignment.MiddleCenter });
                // seconds becomes whole milliseconds, so 2.5 gives 2500; values under 0.001 give
                // an interval below 1, which Timer rejects.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = (int)(seconds * 1000) };
                timer.Tick += delegate { timer.Stop(); frm.Close(); };
                frm.Shown += delegate { timer.Start(); };
                Application.Run(frm);
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }
    }
}
