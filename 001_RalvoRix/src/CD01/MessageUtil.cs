/*
 * Wraps MessageBox for a warning yes/no question and an information notice, each with a fixed
 * Chinese caption.
 */
using System.Windows.Forms;

namespace RalvoRix.CD01
{
    /// <summary>
    /// 消息提示框
    /// </summary>
    public static class MessageUtil
    {
        //警告确认框（是/否），默认按钮为“否”.
        public static DialogResult ShowYesNoAndWarning(string message)
        {
            // Button2 makes "No" the default, so pressing Enter declines.
            return MessageBox.Show(message, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        //提示框.
        public static void ShowTips(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
