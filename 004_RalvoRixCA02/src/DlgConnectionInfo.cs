/*
 * Small tool window showing OpeBase.MainUrl and the shared CoreCheckNetwork state. ob should be
 * set before the window is shown, or the address line stays blank. A WinForms Timer refreshes the
 * text every second on the UI thread while the form is open.
 */
using System;
using System.Windows.Forms;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 连接信息：服务地址与当前网络状态，每秒刷新。
    /// </summary>
    public class DlgConnectionInfo : Form
    {
        public OpeBase ob;
        private Label lblInfo = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };
        private Timer timer = new Timer { Interval = 1000 };

        public DlgConnectionInfo()
        {
            Text = "连接信息";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(420, 120);
            Controls.Add(lblInfo);
            timer.Tick += delegate { ShowInfo(); };
            // Filling the label before starting the timer avoids a one-second blank when the
            // window opens; FormClosed stops the ticks.
            Load += delegate { ShowInfo(); timer.Start(); };
            FormClosed += delegate { timer.Stop(); };
        }

        private void ShowInfo()
        {
            CoreCheckNetwork net = CoreCheckNetwork.checkNetWork;
            lblInfo.Text = "服务地址：" + (ob != null ? ob.MainUrl : "") + Environment.NewLine
                + "连接状态：" + (net.isConnection ? "已连接" : "已断开") + Environment.NewLine
                + "状态信息：" + net.ConnectionInfo;
        }
    }
}
