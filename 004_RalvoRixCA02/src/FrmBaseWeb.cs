/*
 * Web function window: on Load it adds a WebBrowser and navigates to the configured WebUrl
 * followed by urlSession, so urlSession must be set before the form loads.
 */
using System;
using System.Windows.Forms;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// Web功能窗口：打开通讯配置中的Web地址加会话参数（urlSession）。
    /// </summary>
    public class FrmBaseWeb : Form
    {
        public string urlSession = "";

        public FrmBaseWeb()
        {
            Load += FrmBaseWeb_Load;
        }

        public string Url
        {
            // Recomputed on every read, so it reflects the current config and urlSession.
            get { return CoreWebConfig.coreWebConfig.WebUrl + urlSession; }
        }

        private void FrmBaseWeb_Load(object sender, EventArgs e)
        {
            WebBrowser wb = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(wb);
            wb.Navigate(Url);
        }
    }
}
