/*
 * Borderless, topmost splash of 360x120 pixels with centred white text on steel blue, kept out of
 * the taskbar. It has no logic of its own, so whoever shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 启动画面：主窗体初始化期间显示。
    /// </summary>
    public class FrmLoading : Form
    {
        public FrmLoading()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(360, 120);
            BackColor = Color.SteelBlue;
            Controls.Add(new Label
            {
                Text = "系统正在初始化，请稍候……",
                Dock = DockStyle.Fill,
                ForeColor = Color.White,
                Font = new Font("微软雅黑", 12F),
                TextAlign = ContentAlignment.MiddleCenter
            });
        }
    }
}
