/*
 * Persists the recent-window list shown on the right of the ribbon application menu. LoadFromMenu
 * collects it from tools whose key starts with "AppRight_", SaveToXml writes it to a file under
 * the application path, and LoadFromXml reads it back. Both loads replace the list's contents
 * rather than appending to it.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 最近打开的窗口（应用菜单右侧），保存为功能ID列表。
    /// </summary>
    public class CoreAppRightMenu
    {
        private const string PREFIX = "AppRight_";
        private List<CoreAppRightMenuItem> list = new List<CoreAppRightMenuItem>();

        public List<CoreAppRightMenuItem> CoreAppRightMenuList
        {
            get { return list; }
        }

        private string FilePath
        {
            get { return CoreClientOption.Application_Path + CoreResConfig.MAIN_RIGHTMENU; }
        }

        public void LoadFromXml()
        {
            list.Clear();
            // A missing or zero-length file leaves the list empty instead of letting
            // XmlDocument.Load throw on empty input.
            if (!File.Exists(FilePath) || new FileInfo(FilePath).Length == 0)
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);
            foreach (XmlNode xn in doc.DocumentElement.ChildNodes)
            {
                if (xn.Name == "Menu")
                    list.Add(new CoreAppRightMenuItem { RightMenuItem = xn.InnerText });
            }
        }

        /// <summary>
        /// 取应用菜单右侧当前的窗口项
        /// </summary>
        public void LoadFromMenu(UltraToolbarsManager manager)
        {
            list.Clear();
            foreach (ToolBase tool in manager.Ribbon.ApplicationMenu.ToolAreaRight.Tools)
            {
                // The prefix is stripped, so a tool keyed "AppRight_F01" is stored as "F01".
                if (tool.Key.StartsWith(PREFIX))
                    list.Add(new CoreAppRightMenuItem { RightMenuItem = tool.Key.Substring(PREFIX.Length) });
            }
        }

        public void SaveToXml()
        {
            StringBuilder sb = new StringBuilder("<RightMenuConfig>");
            foreach (CoreAppRightMenuItem item in list)
                sb.Append("<Menu>").Append(SecurityElement.Escape(item.RightMenuItem)).Append("</Menu>");
            sb.Append("</RightMenuConfig>");
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
