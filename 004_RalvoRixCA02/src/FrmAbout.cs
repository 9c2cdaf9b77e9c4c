/*
 * About dialog. The title is AboutInfo, or ProjectName when AboutInfo is empty. The body is
 * AboutInfoCon, a blank line and CompanyName, always followed by the assembly version. Without
 * client options, only the version line appears.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 关于：显示选项中的关于标题与内容。
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            CoreClientOption option = CoreClientOption.StaticCoreClientOption;
            Text = "关于";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 200);
            Label title = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("微软雅黑", 12F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            Label content = new Label { Dock = DockStyle.Fill, Padding = new Padding(12), TextAlign = ContentAlignment.TopLeft };
            if (option != null)
            {
                title.Text = option.AboutInfo != "" ? option.AboutInfo : option.ProjectName;
                content.Text = option.AboutInfoCon + "\r\n\r\n" + option.CompanyName;
            }
            content.Text += "\r\n版本：" + typeof(FrmAbout).Assembly.GetName().Version;
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // content is added first, so under WinForms docking it fills whatever space remains
            // after title docks to the top and the button to the bottom.
            Controls.AddRange(new Control[] { content, title, ok });
            AcceptButton = ok;
        }
    }
}
