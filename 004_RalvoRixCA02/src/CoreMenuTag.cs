/*
 * Describes menu entries for the menu tree and toolbars. A CoreMenuTag can be filled by hand or
 * from a Window/Popup element of the permission XML. Attributes map to fields, and child Button
 * elements become toolbar button entries. The node type is not read from the XML and stays
 * NODE_WINFUNC unless the caller changes it.
 */
using System.Collections.Generic;
using System.Xml;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 菜单树节点类型
    /// </summary>
    public enum MenuTagNodeType
    {
        NODE_SYSTEM,
        NODE_BUTTONFUNC,
        NODE_FOLDER1,
        NODE_FOLDER2,
        NODE_WINFUNC
    }

    /// <summary>
    /// 菜单项（功能窗口）信息，挂在工具或树节点的Tag上。
    /// </summary>
    public class CoreMenuTag
    {
        public string Id = "";
        public string Key = "";
        public string WinCaption = "";
        public string WinAssembly = "";
        public string MenuImageKey = "";
        public string ConName = "";
        public string CustomInfo = "";
        public string SysId = "";
        public string WinPath = "";
        /// <summary>
        /// Stays true unless the XML gives a value that bool.TryParse accepts: "False" turns it
        /// off, while "no" or a missing attribute leaves it on.
        /// </summary>
        public bool ShowRibbon = true;
        public bool LoadInitData;
        /// <summary>
        /// true：用户有权限打开
        /// </summary>
        public bool EnableWin;
        public MenuTagNodeType NodeType = MenuTagNodeType.NODE_WINFUNC;
        public List<structButton> BtnInfo = new List<structButton>();

        public CoreMenuTag()
        {
        }

        /// <summary>
        /// 由权限XML的Window/Popup节点生成，Window下的Button节点为工具条按钮
        /// </summary>
        public CoreMenuTag(XmlNode xn)
        {
            Id = Attr(xn, "Id");
            Key = Attr(xn, "Key");
            WinCaption = Attr(xn, "Caption");
            WinAssembly = Attr(xn, "AssemblyName");
            MenuImageKey = Attr(xn, "Image");
            ConName = Attr(xn, "ConName");
            CustomInfo = Attr(xn, "CustomInfo");
            bool showRibbon;
            if (bool.TryParse(Attr(xn, "ShowRibbon"), out showRibbon))
                ShowRibbon = showRibbon;
            // A tag built from XML is marked openable; the parameterless constructor leaves
            // EnableWin false.
            EnableWin = true;
            foreach (XmlNode child in xn.ChildNodes)
            {
                if (child.Name != "Button")
                    continue;
                structButton btn = new structButton();
                // structButton is a struct whose Enable defaults to false, so it is set explicitly
                // here.
                btn.Enable = true;
                btn.Key = Attr(child, "Key");
                btn.Caption = Attr(child, "Caption");
                btn.ImageKey = Attr(child, "Image");
                btn.Fid = Attr(child, "Id");
                BtnInfo.Add(btn);
            }
        }

        private static string Attr(XmlNode xn, string name)
        {
            // Non-element nodes have null Attributes, and missing attributes yield "", so fields
            // read through here are never null.
            return xn.Attributes != null && xn.Attributes[name] != null ? xn.Attributes[name].Value : "";
        }
    }
}
