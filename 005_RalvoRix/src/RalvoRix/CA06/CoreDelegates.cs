/*
 * Shared types for the client: delegate signatures for toolbar enable and caption changes, status
 * text, toolbar visibility and tracking callbacks, plus one more callback. Also here are the log
 * level enum, the toolbar button struct, and three types with no members.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.SA06;

namespace RalvoRix.CA06
{
    public delegate void ToolBarItemEnableDelegate(FrmBase fb, string key, bool enable);
    public delegate void ToolBarItemCaptionDelegate(FrmBase fb, string key, string newCaption);
    public delegate void SetUserInfoBcBzDelegate();
    public delegate void WriteStatusDelegate(string info);
    public delegate void ToolBarVisible(FrmBase fb, ToolStrip toolStrip);
    public delegate void UltraToolBarVisible(FrmBase fb, UltraToolbarsManager toolbarsManager);
    public delegate void TrackInfoCallBackDelegate(CoreReturnObject cro);

    /// <summary>
    /// 日志级别：只有Error写为错误，其余写为消息。
    /// </summary>
    public enum LogInfoLevel
    {
        Message,
        Error,
        异常,
        LOW,
        HIGH
    }

    /// <summary>
    /// 工具条按钮信息
    /// </summary>
    public struct structButton
    {
        /// <summary>
        /// Because this is a struct, default(structButton) has Enable false, which is why
        /// CoreMenuTag sets Enable to true before adding a button.
        /// </summary>
        public string Key;
        public bool Enable;
        public string Caption;
        public string ImageKey;
        public string Fid;
    }

    public class clsFrmBaseInfo
    {
    }

    public class EventPagingArg : System.EventArgs
    {
    }

    /// <summary>
    /// 日志服务
    /// </summary>
    public interface ILogService
    {
    }
}
