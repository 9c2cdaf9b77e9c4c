/*
 * Parses a designer XML file into in-memory descriptions of a query panel, an edit panel and a
 * data grid. The constructor stores the file name and at once calls LoadDBFromXml, which loads the
 * document once and hands it to three loaders. Each loader scans the root's direct children for
 * its own section name and rebuilds its container from scratch. Query and edit elements go through
 * the shared LoadDesignControlBase, grid column elements are read inline, and the finished column
 * list becomes a DesignDataSet. GetQControlText and GetQControlValue then find query controls by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 对于设计模板config的解析，负责设计器文件目录的XML读取。
    /// 包括查询面板、编辑面板和栅格。
    /// </summary>
    public class CoreDesignConfig
    {
        /// <summary>
        /// 设计器XML文件。
        /// </summary>
        private string designConfig = "";

        /// <summary>
        /// 查询设计器顶级容器。 
        /// </summary>
        public TopQueryDesign MyTopQueryDesign;

        /// <summary>
        /// 取出查询设计器页面数据的委托类型。
        /// </summary>
        /// <param name="sender"></param>
        public delegate void GetQueryPanelDataHandler(object sender);

        /// <summary>
        /// 取出查询界面数据事件。
        /// </summary>
        public event GetQueryPanelDataHandler GetQueryPanelData;

        /// <summary>
        /// 取出查询界面数据。
        /// </summary>
        /// <param name="sender"></param>
        public virtual void RaiseGetQueryPanelData(object sender)
        {
            // Does nothing when no handler is subscribed.
            if (GetQueryPanelData != null)
                GetQueryPanelData(sender);
        }

        /// <summary>
        /// 栅格设计器顶级容器。
        /// </summary>
        public FillGridDesign MyFillGridDesign;

        /// <summary>
        /// 编辑设计器顶级容器。
        /// </summary>
        public ButtEditDesign MyButtEditDesign;

        /// <summary>
        /// Holds only a file name relative to the design directory; LoadFromXml adds the current
        /// directory and CoreResConfig.SYSTEM_DESIGNCONFIG in front of it, and a change takes
        /// effect only when LoadDBFromXml runs again.
        /// </summary>
        public string DesignConfig
        {
            get
            {
                return designConfig;
            }
            set
            {
                designConfig = value;
            }
        }

        /// <summary>
        /// 新建xml设计器解析类。
        /// </summary>
        /// <param name="strDesignConfig">设计器文件名字。</param>
        public CoreDesignConfig(string strDesignConfig)
        {
            // Must be assigned before loading, because LoadFromXml builds the path from it; a
            // missing or malformed file makes Load throw, and that exception leaves the
            // constructor.
            DesignConfig = strDesignConfig;
            LoadDBFromXml();
        }

        /// <summary>
        /// 通过查询控件名称取查询控件提示信息。
        /// </summary>
        /// <param name="strControlName"></param>
        /// <returns></returns>
        public string GetQControlText(string strControlName)
        {
            return GetQControlDB(strControlName, "ControlText");
        }
        /// <summary>
        ///  通过查询控件名称取查询控件值。
        /// </summary>
        /// <param name="strControlName"></param>
        /// <returns></returns>
        public string GetQControlValue(string strControlName)
        {
            return GetQControlDB(strControlName, "ControlValue");
        }
        /// <summary>
        ///  通过查询控件名称取查询控件值（包括值type）。
        /// </summary>
        /// <param name="strControlName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetQControlDB(string strControlName, string type)
        {
            // Returns "" rather than null when a container is missing, so callers can't tell a
            // missing control from one whose text or value is empty.
            if (MyTopQueryDesign == null)
            {
                return "";
            }
            if (MyTopQueryDesign.QueryDesign == null)
            {
                return "";
            }
            // Names are compared case-sensitively and the first match wins; with the two type
            // strings the public callers pass, later controls of the same name are never reached.
            // For example, with two controls named "qDate", the first one's value is returned.
            foreach (DesignControlBase controlDB in MyTopQueryDesign.QueryDesign)
            {
                if (controlDB.ControlName == strControlName)
                {
                    // Any other type string falls through, the search goes on, and it ends with
                    // "".
                    switch (type)
                    {
                        case "ControlText":
                            return controlDB.ControlText;
                        case "ControlValue":
                            return controlDB.ControlValue;
                    }
                }
            }
            return "";
        }  

        /// <summary>
        /// 从xml设计器 加载到config解析类。
        /// </summary>
        public void LoadDBFromXml()
        {
            // The document is loaded once and shared by the three loaders. Each loader replaces
            // its container with a new instance, so calling this again re-reads the file instead
            // of appending to the old lists. If the grid loader throws, the query container is
            // already rebuilt while the edit container keeps whatever it held before.
            XmlDocument xml = LoadFromXml();
            LoadQueryDBFromXml(xml);
            LoadGridDBFromXml(xml);
            LoadEditDBFromXml(xml);
        }

        /// <summary>
        /// 从xml设计器 读取到XmlDocument。
        /// </summary>
        /// <returns></returns>
        private XmlDocument LoadFromXml()
        {
            // Plain concatenation with no separator added, so any separators must come from
            // CoreResConfig.SYSTEM_DESIGNCONFIG and the file name; the path also depends on the
            // process's current directory, which need not be the executable's folder.
            string strFileName = System.Environment.CurrentDirectory + CoreResConfig.SYSTEM_DESIGNCONFIG + DesignConfig;
            XmlDocument xml = new XmlDocument();
            xml.Load(strFileName);
            return xml;
        }

        /// <summary>
        /// 从xml文档 读取到查询设计器config解析类。
        /// </summary>
        /// <param name="xml">xml设计器数据documnet。</param>
        private void LoadQueryDBFromXml(XmlDocument xml)
        {
            MyTopQueryDesign = new TopQueryDesign();
            DesignControlBase controlDB;
            // Only direct children of the root element are scanned; several QueryPanel nodes are
            // merged into one list in document order.
            foreach (XmlNode xn in xml.DocumentElement.ChildNodes)
            {
                if (xn.Name != "QueryPanel")
                {
                    continue;
                }
                foreach (XmlNode xncl in xn.ChildNodes)
                {
                    // Every child is read as a control through its Attributes collection, so the
                    // children of a section are expected to be elements.
                    controlDB = LoadDesignControlBase(xncl);
                    MyTopQueryDesign.QueryDesign.Add(controlDB);
                }

            }
        }

        /// <summary>
        /// 从xml文档 读取到栅格设计器config解析类。
        /// </summary>
        /// <param name="xml">xml设计器数据doc。</param>
        private void LoadGridDBFromXml(XmlDocument xml)
        {
            MyFillGridDesign = new FillGridDesign();
            DesignGridBase gridDesignBase;
            foreach (XmlNode xn in xml.DocumentElement.ChildNodes)
            {
                if (xn.Name != "MainGrid")
                {
                    continue;
                }
                foreach (XmlNode xntmp in xn.ChildNodes)
                {
                    gridDesignBase = new DesignGridBase();
                    // Name and Caption are taken as given, even when empty; the attributes after
                    // them treat an empty value like a missing one and fall back to a default.
                    if (xntmp.Attributes["Name"] != null)
                    {
                        gridDesignBase.ColumnName = xntmp.Attributes["Name"].Value;
                    }
                    if (xntmp.Attributes["Caption"] != null)
                    {
                        gridDesignBase.ColumnCaption = xntmp.Attributes["Caption"].Value;
                    }
                    if (xntmp.Attributes["DBType"] == null || xntmp.Attributes["DBType"].Value == "")
                    {
                        gridDesignBase.ColumnDBType = typeof(System.String);
                    }
                    else
                    {
                        // Type.GetType resolves names such as "System.Int32" from the core
                        // library; types in other assemblies need an assembly-qualified name, and
                        // an unknown name gives null rather than an exception.
                        gridDesignBase.ColumnDBType = System.Type.GetType(xntmp.Attributes["DBType"].Value);
                    }
                    if (xntmp.Attributes["Width"] == null || xntmp.Attributes["Width"].Value == "")
                    {
                        gridDesignBase.ColumnWidth = 100;
                    }
                    else
                    {
                        // Convert.ToInt32 throws FormatException for text that is not a number,
                        // such as "100px", and that ends the whole load.
                        gridDesignBase.ColumnWidth = System.Convert.ToInt32(xntmp.Attributes["Width"].Value);
                    }
                    if (xntmp.Attributes["Visible"] == null || xntmp.Attributes["Visible"].Value == "")
                    {
                        gridDesignBase.ColumnVisible = true;
                    }
                    else
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any case; values such as
                        // "1" or "yes" throw FormatException.
                        gridDesignBase.ColumnVisible = System.Convert.ToBoolean(xntmp.Attributes["Visible"].Value);
                    }
                    if (xntmp.Attributes["Type"] == null || xntmp.Attributes["Type"].Value == "")
                    {
                        gridDesignBase.ColumnCtlType = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
                    }
                    else
                    {
                        // Parsed case-insensitively against the UltraWinGrid ColumnStyle member
                        // names; an unknown name throws ArgumentException.
                        gridDesignBase.ColumnCtlType = (Infragistics.Win.UltraWinGrid.ColumnStyle)Enum.Parse(typeof(Infragistics.Win.UltraWinGrid.ColumnStyle), xntmp.Attributes["Type"].Value, true);
                    }
                    MyFillGridDesign.GridDesign.Add(gridDesignBase);
                }
            }
            // Built only after every column is read, so the table's columns follow MainGrid
            // element order; with no MainGrid section the data set still gets one table with no
            // columns.
            MyFillGridDesign.MyDataSet = new DesignDataSet(MyFillGridDesign.GridDesign);
        }

        /// <summary>
        /// 从xml文档 读取到编辑设计器config解析类。
        /// </summary>
        /// <param name="xml">xml设计器数据doc。</param>
        private void LoadEditDBFromXml(XmlDocument xml)
        {
            MyButtEditDesign = new ButtEditDesign();
            DesignControlBase controlDB;
            foreach (XmlNode xn in xml.DocumentElement.ChildNodes)
            {
                if (xn.Name != "EditPanel")
                {
                    continue;
                }
                foreach (XmlNode xncl in xn.ChildNodes)
                {
                    // Edit controls use the same element format and defaults as query controls.
                    controlDB = LoadDesignControlBase(xncl);
                    MyButtEditDesign.EditDesign.Add(controlDB);
                }

            }
        }

        /// <summary>
        /// 从xmlnode 读取控件信息到config解析类。
        /// </summary>
        /// <param name="xn"></param>
        /// <returns></returns>
        private DesignControlBase LoadDesignControlBase(XmlNode xn)
        {
            // When an attribute is missing, name, caption, key, parent, text and value keep the
            // empty strings set by DesignControlBase's field initialisers. The other properties
            // are set explicitly, with a fallback used when the attribute is missing or empty.
            DesignControlBase CoreObj = new DesignControlBase();
            if (xn.Attributes["Name"] != null)
            {
                CoreObj.ControlName = xn.Attributes["Name"].Value;
            }
            if (xn.Attributes["Caption"] != null)
            {
                CoreObj.ControlCaption = xn.Attributes["Caption"].Value;
            }
            if (xn.Attributes["Key"] != null)
            {
                CoreObj.ColumnKey = xn.Attributes["Key"].Value;
            }
            if (xn.Attributes["Type"] == null || xn.Attributes["Type"].Value == "")
            {
                CoreObj.ControlType = ControlTypeBase.LabelTool;
            }
            else
            {
                // Type names go through GetTypeBase, which also maps unknown names to LabelTool.
                CoreObj.ControlType = GetTypeBase(xn.Attributes["Type"].Value);
            }
            if (xn.Attributes["Width"] == null || xn.Attributes["Width"].Value == "")
            {
                CoreObj.ControlWidth = 100;
            }
            else
            {
                CoreObj.ControlWidth = System.Convert.ToInt32(xn.Attributes["Width"].Value);
            }
            if (xn.Attributes["Enable"] == null || xn.Attributes["Enable"].Value == "")
            {
                CoreObj.ControlEnable = true;
            }
            else
            {
                CoreObj.ControlEnable = System.Convert.ToBoolean(xn.Attributes["Enable"].Value);
            }
            if (xn.Attributes["Visible"] == null || xn.Attributes["Visible"].Value == "")
            {
                CoreObj.ControlVisible = true;
            }
            else
            {
                CoreObj.ControlVisible = System.Convert.ToBoolean(xn.Attributes["Visible"].Value);
            }
            if (xn.Attributes["CtlParent"] != null)
            {
                CoreObj.ControlParent = xn.Attributes["CtlParent"].Value;
            }
            // Each coordinate defaults to 0 on its own, so an element with only X="40" is placed
            // at (40, 0).
            int iX = 0;
            int iY = 0;
            if (xn.Attributes["X"] != null && xn.Attributes["X"].Value != "")
            {
                iX = System.Convert.ToInt32(xn.Attributes["X"].Value);
            }
            if (xn.Attributes["Y"] != null && xn.Attributes["Y"].Value != "")
            {
                iY = System.Convert.ToInt32(xn.Attributes["Y"].Value);
            }
            CoreObj.ControlLocation = new System.Drawing.Point(iX, iY);
            if (xn.Attributes["DBType"] == null || xn.Attributes["DBType"].Value == "")
            {
                CoreObj.ColumnDBType = typeof(System.String);
            }
            else
            {
                CoreObj.ColumnDBType = System.Type.GetType(xn.Attributes["DBType"].Value);
            }
            // Text and Value are what GetQControlText and GetQControlValue return for query
            // controls.
            if (xn.Attributes["Text"] != null)
            {
                CoreObj.ControlText = xn.Attributes["Text"].Value;
            }
            if (xn.Attributes["Value"] != null)
            {
                CoreObj.ControlValue = xn.Attributes["Value"].Value;
            }
            return CoreObj;
        }

        /// <summary>
        /// 从图像设计器加载到config解析类。
        /// </summary>
        public void LoadDBFromControl()
        {

        }

        /// <summary>
        /// 将config解析类 保存到XML设计器。
        /// </summary>
        public void SaveDBToXml()
        {

        }

        /// <summary>
        /// 图像设计器控件类型枚举。
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        private ControlTypeBase GetTypeBase(string strType)
        {
            // Uses an exact, case-sensitive match on four names; anything else, such as
            // "textboxtool" or "DateTool", gives LabelTool without error, so a misspelt type
            // quietly becomes a label.
            switch (strType)
            {
                case "LabelTool":
                    return ControlTypeBase.LabelTool;
                case "TextBoxTool":
                    return ControlTypeBase.TextBoxTool;
                case "ComboBoxTool":
                    return ControlTypeBase.ComboBoxTool;
                case "StateButtonTool":
                    return ControlTypeBase.StateButtonTool;
            }
            return ControlTypeBase.LabelTool;
        }

    }
    /// <summary>
    /// 查询设计器顶级容器。 
    /// </summary>
    public class TopQueryDesign
    {
        /// <summary>
        /// 用来存放config解析k-v的容器。
        /// </summary>
        public List<DesignControlBase> QueryDesign = new List<DesignControlBase>();
    }
    /// <summary>
    /// Grid container: the column descriptions in document order, plus the DesignDataSet built from
    /// them.
    /// </summary>
    public class FillGridDesign
    {
        public List<DesignGridBase> GridDesign = new List<DesignGridBase>();
        /// <summary>
        /// Null until LoadGridDBFromXml finishes its column loop.
        /// </summary>
        public DesignDataSet MyDataSet;
    }
    /// <summary>
    /// 编辑设计器顶级容器。
    /// </summary>
    public class ButtEditDesign
    {
        public List<DesignControlBase> EditDesign = new List<DesignControlBase>();
    }

    /// <summary>
    /// 查询设计器控件类。
    /// </summary>
    public class DesignControlBase
    {
        /// <summary>
        /// These defaults match the loader's fallbacks for DB type, width, location, enable and
        /// visible, so an instance built by hand looks like one read from an element that lacks
        /// those attributes.
        /// </summary>
        private string controlName = "";
        private string controlCaption = "";
        private string columnKey = "";
        private ControlTypeBase controlType;
        private System.Type columnDBType = typeof(string);
        private int controlWidth = 100;
        private System.Drawing.Point controlLocation = new System.Drawing.Point(0, 0);
        private bool controlEnable = true;
        private bool controlVisible = true;
        private string controlParent = "";
        private string controlText = "";
        private string controlValue = "";



        public string ControlName
        {
            get
            {
                return controlName;
            }
            set
            {
                controlName = value;
            }
        }

        public string ControlCaption
        {
            get
            {
                return controlCaption;
            }
            set
            {
                controlCaption = value;
            }
        }

        public string ColumnKey
        {
            get
            {
                return columnKey;
            }
            set
            {
                columnKey = value;
            }
        }

        public ControlTypeBase ControlType
        {
            get
            {
                return controlType;
            }
            set
            {
                controlType = value;
            }
        }
        public System.Type ColumnDBType
        {
            get
            {
                return columnDBType;
            }
            set
            {
                columnDBType = value;
            }
        }

        public int ControlWidth
        {
            get
            {
                return controlWidth;
            }
            set
            {
                controlWidth = value;
            }
        }

        public System.Drawing.Point ControlLocation
        {
            get
            {
                return controlLocation;
            }
            set
            {
                controlLocation = value;
            }
        }

        public bool ControlEnable
        {
            get
            {
                return controlEnable;
            }
            set
            {
                controlEnable = value;
            }
        }

        public bool ControlVisible
        {
            get
            {
                return controlVisible;
            }
            set
            {
                controlVisible = value;
            }
        }

        public string ControlParent
        {
            get
            {
                return controlParent;
            }
            set
            {
                controlParent = value;
            }
        }

        public string ControlText
        {
            get
            {
                return controlText;
            }
            set
            {
                controlText = value;
            }
        }

        public string ControlValue
        {
            get
            {
                return controlValue;
            }
            set
            {
                controlValue = value;
            }
        }
    }
    /// <summary>
    /// 栅格设计器控件类。
    /// </summary>
    public class DesignGridBase
    {
        private string columnName = "";

        private Infragistics.Win.UltraWinGrid.ColumnStyle columnCtlType;

        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
            }
        }
        private string columnCaption = "";


        private System.Type columnDBType = typeof(string);

        private int columnWidth = 100;

        /// <summary>
        /// False by default here, unlike the loader, which always assigns it and uses true when the
        /// Visible attribute is missing or empty.
        /// </summary>
        private bool columnVisible;

        public string ColumnCaption
        {
            get
            {
                return columnCaption;
            }
            set
            {
                columnCaption = value;
            }
        }


        public System.Type ColumnDBType
        {
            get
            {
                return columnDBType;
            }
            set
            {
                columnDBType = value;
            }
        }

        public Infragistics.Win.UltraWinGrid.ColumnStyle ColumnCtlType
        {
            get
            {
                return columnCtlType;
            }
            set
            {
                columnCtlType = value;
            }
        }

        public int ColumnWidth
        {
            get
            {
                return columnWidth;
            }
            set
            {
                columnWidth = value;
            }
        }

        public bool ColumnVisible
        {
            get
            {
                return columnVisible;
            }
            set
            {
                columnVisible = value;
            }
        }


    }

}
