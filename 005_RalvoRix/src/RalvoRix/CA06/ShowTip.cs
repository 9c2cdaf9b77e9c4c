/*
 * A borderless, top-most 200x60 tip that closes itself 1.2 seconds after it appears. It then gives
 * focus back to the control that had it when the tip was constructed.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 表格拖选求和模式（F2）开启/关闭的简短提示，显示片刻后自动关闭。
    /// </summary>
    public class ShowTip : Form
    {
        public Label lbTipTXT;
        private Timer timer;

        public ShowTip()
        {
            lbTipTXT = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 14F, FontStyle.Bold), ForeColor = Color.SteelBlue };
            Controls.Add(lbTipTXT);
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.LightYellow;
            Size = new Size(200, 60);
            TopMost = true;
            timer = new Timer { Interval = 1200 };
            timer.Tick += delegate { timer.Stop(); Close(); };
            // Starting the timer on Shown rather than here makes the 1200 ms count begin once the
            // tip is on screen.
            Shown += delegate { timer.Start(); };
            // 提示关闭后焦点回到原来的控件（Mono下焦点不会自己回去，表格就收不到按键）
            Control back = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
            // Walks down through the child that contains focus until it reaches the focused
            // control. If the chain breaks, back becomes null and nothing is refocused. Because
            // this runs in the constructor, the tip must be created while the target still has
            // focus.
            while (back != null && !back.Focused)
                back = back.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus);
            FormClosed += delegate { if (back != null && !back.IsDisposed) back.Focus(); };
        }
    }
}
