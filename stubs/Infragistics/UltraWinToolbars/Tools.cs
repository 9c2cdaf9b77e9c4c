// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolDisplayStyle { DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }
    public enum RibbonToolSize { Default, Normal, ImageOnly, Large }
    public enum RibbonGroupToolLayoutDirection { Default, Vertical, LeftToRight }
    public enum StateButtonToolbarDisplayStyle { Default, Glyph, TextOnly }
    public enum DropDownArrowStyle { Default, None, Standard, Segmented }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007 }
    public enum PopupStyle { Default, Menu, Toolbar }
    [Flags] public enum RuntimeCustomizationOptions { None = 0, AllowCustomizeDialog = 1, AllowAltClickToolDragging = 2, AllowToolbarCustomization = 4, All = 7 }

    /// <summary>Texts of the toolbars' own UI.</summary>
    public static class Resources
    {
        public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        /// <summary>The clicked tool instance (the one placed in a group, menu or toolbar).</summary>
        public ToolBase Tool { get; }
    }

    /// <summary>An Appearance slot of a tool (small or large images).</summary>
    public class ToolAppearances
    {
        readonly Action changed;
        Appearance appearance;
        internal ToolAppearances(Action changed) { this.changed = changed; }
        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; changed(); }
        }
        internal Image Image { get { return appearance?.Image as Image; } }
    }

    /// <summary>
    /// Settings shared by the root tool in the manager's Tools and every instance with its key;
    /// it also carries the per-type shared state (popup children, combo value, checked state...).
    /// </summary>
    public class SharedProps
    {
        internal UltraToolbarsManager manager;
        string caption = "", category = "";
        bool visible = true, enabled = true;
        int width;
        object tag;
        ToolDisplayStyle displayStyle;
        ToolAppearances small, large;

        internal object toolTag, value;
        internal ToolsCollection popupTools;
        internal ValueList valueList;
        internal bool isChecked;
        internal string text = "";
        internal Control control;
        internal Image customizedImage;
        internal DropDownArrowStyle arrowStyle;
        internal StateButtonToolbarDisplayStyle stateStyle;

        internal void Changed() { manager?.Invalidate(); }

        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        /// <summary>Never null.</summary>
        public string Category { get { return category; } set { category = value ?? ""; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public object Tag { get { return tag; } set { tag = value; } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; Changed(); } }
        public ToolAppearances AppearancesSmall { get { return small ?? (small = new ToolAppearances(Changed)); } }
        public ToolAppearances AppearancesLarge { get { return large ?? (large = new ToolAppearances(Changed)); } }
        internal Image SmallImage { get { return small?.Image; } }
        internal Image LargeImage { get { return large?.Image; } }

        internal ToolsCollection PopupTools { get { return popupTools ?? (popupTools = new ToolsCollection(false, () => manager)); } }
    }

    /// <summary>Settings of one placement of a tool.</summary>
    public class InstanceProps
    {
        readonly ToolBase tool;
        bool firstInGroup;
        int width;
        ToolAppearances small, large;
        internal InstanceProps(ToolBase tool) { this.tool = tool; }
        void Changed() { tool.Invalidate(); }
        public bool IsFirstInGroup { get { return firstInGroup; } set { firstInGroup = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public ToolAppearances AppearancesSmall { get { return small ?? (small = new ToolAppearances(Changed)); } }
        public ToolAppearances AppearancesLarge { get { return large ?? (large = new ToolAppearances(Changed)); } }
        internal Image SmallImage { get { return small?.Image; } }
        internal Image LargeImage { get { return large?.Image; } }
    }

    /// <summary>
    /// A tool. The one in the manager's Tools is the root; groups, popups, menus and toolbars hold
    /// instances with the same key, which share the root's SharedProps once both are in the manager.
    /// </summary>
    public abstract class ToolBase : IKeyedSubObject
    {
        readonly string key;
        internal SharedProps sp = new SharedProps();
        internal ToolsCollection owner;
        internal bool autoRoot;
        InstanceProps ip;

        protected ToolBase(string key) { this.key = key ?? ""; }

        public string Key { get { return key; } }
        string IKeyedSubObject.Key { get { return key; } set { throw new NotSupportedException("A tool's key cannot change."); } }

        public SharedProps SharedProps { get { Link(); return sp; } }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        public InstanceProps InstanceProps { get { return ip ?? (ip = new InstanceProps(this)); } }
        internal InstanceProps InstancePropsOrNull { get { return ip; } }

        public object Tag { get { return SharedProps.toolTag; } set { SharedProps.toolTag = value; } }
        public string CaptionResolved { get { return SharedProps.Caption; } }
        public UltraToolbarsManager ToolbarsManager { get { return owner?.Manager; } }

        internal bool IsRoot { get { return owner != null && owner.isRoot; } }

        /// <summary>Points an instance at its root's SharedProps once both are known to a manager.</summary>
        internal void Link()
        {
            var m = owner?.Manager;
            if (m == null) return;
            if (!owner.isRoot)
            {
                var root = m.Tools.Find(key);
                if (root != null && root != this && root.sp != sp) sp = root.sp;
            }
            if (sp.manager == null) sp.manager = m;
        }

        internal ToolBase NewInstance()
        {
            var t = (ToolBase)Activator.CreateInstance(GetType(), key);
            t.sp = SharedProps;
            return t;
        }

        internal void Invalidate() { ToolbarsManager?.Invalidate(); }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
        public Image CustomizedImage { get { return SharedProps.customizedImage; } set { SharedProps.customizedImage = value; SharedProps.Changed(); } }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { }
        /// <summary>The menu's tools (instances), shared by the root and its instances.</summary>
        public ToolsCollection Tools { get { return SharedProps.PopupTools; } }
        /// <summary>
        /// This stub only tells None apart from the other values. Segmented gives the same
        /// drop-down button as Standard here, not a split button as in the real library.
        /// </summary>
        public DropDownArrowStyle DropDownArrowStyle { get { return SharedProps.arrowStyle; } set { SharedProps.arrowStyle = value; SharedProps.Changed(); } }
    }

    public class ComboBoxTool : ToolBase
    {
        public ComboBoxTool(string key) : base(key) { }
        public ValueList ValueList { get { return SharedProps.valueList ?? (SharedProps.valueList = new ValueList()); } }
        public object Value { get { return SharedProps.value; } set { SharedProps.value = value; SharedProps.Changed(); } }

        /// <summary>The list item whose DataValue matches Value, or null.</summary>
        public ValueListItem SelectedItem
        {
            get
            {
                var v = SharedProps.value;
                if (v == null) return null;
                foreach (var i in ValueList.ValueListItems)
                    if (Equals(i.DataValue, v) || (i.DataValue != null && Convert.ToString(i.DataValue) == Convert.ToString(v))) return i;
                return null;
            }
        }
        public string SelectedText { get { var i = SelectedItem; return i == null ? "" : i.DisplayText; } }
    }

    public class StateButtonTool : ToolBase
    {
        public StateButtonTool(string key) : base(key) { }
        public bool Checked { get { return SharedProps.isChecked; } set { SharedProps.isChecked = value; SharedProps.Changed(); } }
        public StateButtonToolbarDisplayStyle ToolbarDisplayStyle { get { return SharedProps.stateStyle; } set { SharedProps.stateStyle = value; SharedProps.Changed(); } }
        /// <summary>Raised by this instance after a click has toggled Checked.</summary>
        public event ToolClickEventHandler ToolClick;
        internal void OnToolClick() { ToolClick?.Invoke(this, new ToolClickEventArgs(this)); }
    }

    public class TextBoxTool : ToolBase
    {
        public TextBoxTool(string key) : base(key) { }
        public string Text { get { return SharedProps.text; } set { SharedProps.text = value ?? ""; SharedProps.Changed(); } }
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }
        /// <summary>The control shown in place of the tool.</summary>
        public Control Control { get { return SharedProps.control; } set { SharedProps.control = value; SharedProps.Changed(); } }
    }

    public class MenuSettings
    {
        /// <summary>
        /// Stored only: this stub always renders popup contents as menu items, whatever the style.
        /// </summary>
        public PopupStyle PopupStyle { get; set; }
    }

    /// <summary>
    /// None of these settings is read by this stub's rendering. FillEntireRow, AllowCustomize,
    /// AllowFloating, AllowHiding and ToolDisplayStyle therefore have no effect, unlike the real
    /// library.
    /// </summary>
    public class ToolbarSettings
    {
        public DefaultableBoolean FillEntireRow { get; set; }
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }
}
