/*
 * Holds only three settable references, to an OpeBase, a CoreUserInfo and a prompt Label, and uses
 * none of them itself.
 */
using System.Windows.Forms;
using RalvoRix.CA06;
using RalvoRix.SA06;

namespace RalvoRix.CD04
{
    /// <summary>
    /// 即时通讯面板（“即时通讯”页）：通讯服务不在本客户端内，只保存主窗体交给它的连接、用户与消息提示标签。
    /// </summary>
    public class FrmIMMain : UserControl
    {
        public OpeBase opebase { get; set; }
        public CoreUserInfo logininfo { get; set; }
        public Label LblPrompt { get; set; }
    }
}
