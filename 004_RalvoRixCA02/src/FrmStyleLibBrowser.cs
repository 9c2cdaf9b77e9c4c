/*
 * Style picker listing "Reset" plus every .isl file in the styles folder. Choosing an entry, by
 * button or double-click, writes its name into the style config file. It then loads that library
 * through StyleManager unless the entry is "Reset", and closes the dialog with OK.
 */
using System.IO;
using System.Security;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 配色方案：列出styles目录下的样式库，选中后写入样式配置文件并立即应用（“Reset”为默认外观）。
    /// </summary>
    public class FrmStyleLibBrowser : Form
    {
        private ListBox lstStyle = new ListBox { Dock = DockStyle.Fill };

        public FrmStyleLibBrowser()
        {
            Text = "配色方案";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 260);
            lstStyle.Items.Add("Reset");
            string dir = CoreClientOption.Application_Path + "/styles/";
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, "*.isl"))
                    lstStyle.Items.Add(Path.GetFileName(file));
            // Selecting the first entry up front means SelectedItem is already set when the button
            // is first pressed.
            lstStyle.SelectedIndex = 0;
            Button ok = new Button { Text = "应用", Dock = DockStyle.Bottom };
            ok.Click += delegate { ApplyStyle(lstStyle.SelectedItem.ToString()); };
            lstStyle.DoubleClick += delegate { ApplyStyle(lstStyle.SelectedItem.ToString()); };
            Controls.AddRange(new Control[] { lstStyle, ok });
        }

        private void ApplyStyle(string styleName)
        {
            // This overwrites the whole config file; Escape keeps names containing &, < or > valid
            // as XML.
            File.WriteAllText(CoreClientOption.Application_Path + CoreResConfig.STYLE_FILE_NAME,
                "<Style><Config>" + SecurityElement.Escape(styleName) + "</Config></Style>");
            // "Reset" only changes the saved setting; no library is loaded or unloaded here.
            if (styleName != "Reset")
                StyleManager.Load(CoreClientOption.Application_Path + "/styles/" + styleName);
            DialogResult = DialogResult.OK;
        }
    }
}
