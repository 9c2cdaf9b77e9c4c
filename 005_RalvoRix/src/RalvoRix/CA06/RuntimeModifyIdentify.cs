/*
 * Shows a small password dialog. Afterwards _mima holds the typed text only if OK was used;
 * otherwise it keeps its earlier value, which is empty on a new instance.
 */
using System.Windows.Forms;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 运行时修改表格属性前的身份验证：输入的密码放在_mima中。
    /// </summary>
    public class RuntimeModifyIdentify : Form
    {
        public string _mima = "";
        private TextBox txtPassword;

        public RuntimeModifyIdentify()
        {
            Text = "身份验证";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 90);
            Controls.Add(new Label { Text = "密码：", Left = 12, Top = 18, Width = 50 });
            txtPassword = new TextBox { Left = 65, Top = 15, Width = 180, PasswordChar = '*' };
            Button btnOK = new Button { Text = "确定", Left = 89, Top = 52, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", Left = 170, Top = 52, DialogResult = DialogResult.Cancel };
            // The text is copied when OK is clicked, and Enter triggers the same click through
            // AcceptButton. Esc or Cancel leave _mima unchanged.
            btnOK.Click += delegate { _mima = txtPassword.Text; };
            Controls.AddRange(new Control[] { txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
