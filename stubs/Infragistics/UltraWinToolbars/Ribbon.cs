// Stand-in for the Infragistics library, written from the callers' needs.
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>The ribbon of a toolbars manager: application menu, tab item toolbar and tabs of groups.</summary>
    public class Ribbon
    {
        readonly UltraToolbarsManager manager;
        RibbonTab selected;
        bool visible, minimized;
        Image appButtonImage;

        internal Ribbon(UltraToolbarsManager manager)
        {
            this.manager = manager;
            Tabs = new RibbonTabsCollection(this);
            ApplicationMenu = new ApplicationMenu(manager);
            TabItemToolbar = new TabItemToolbar(manager);
        }

        internal UltraToolbarsManager Manager { get { return manager; } }

        public RibbonTabsCollection Tabs { get; }
        /// <summary>Same collection as Tabs (there is no form inheritance here).</summary>
        public RibbonTabsCollection NonInheritedRibbonTabs { get { return Tabs; } }
        public ApplicationMenu ApplicationMenu { get; }
        public TabItemToolbar TabItemToolbar { get; }
        /// <summary>
        /// Stored only: this stub's rendering never reads either caption area appearance, whereas
        /// the real ribbon paints its caption area with them.
        /// </summary>
        public Appearance CaptionAreaAppearance { get; set; }
        public Appearance CaptionAreaActiveAppearance { get; set; }

        public bool Visible { get { return visible; } set { visible = value; manager.Invalidate(); } }
        public bool IsMinimized { get { return minimized; } set { minimized = value; manager.Invalidate(); } }
        public Image ApplicationMenuButtonImage { get { return appButtonImage; } set { appButtonImage = value; manager.Invalidate(); } }

        /// <summary>The selected tab; falls back to the first visible tab.</summary>
        public RibbonTab SelectedTab
        {
            get
            {
                if (selected != null && selected.ribbon == this && selected.Visible) return selected;
                foreach (var t in Tabs.List) if (t.Visible) return t;
                return null;
            }
            set { selected = value; manager.Invalidate(); }
        }
    }

    public class RibbonTabSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class RibbonTab : IKeyedSubObject
    {
        internal Ribbon ribbon;
        string caption;
        bool visible = true;

        public RibbonTab(string key) : this(key, null) { }
        public RibbonTab(string key, string caption)
        {
            Key = key;
            this.caption = caption ?? key;
            Groups = new RibbonGroupsCollection(this);
        }

        internal UltraToolbarsManager Manager { get { return ribbon?.Manager; } }

        public string Key { get; set; }
        public string Caption { get { return caption; } set { caption = value; Manager?.Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; Manager?.Invalidate(); } }
        public RibbonTabSettings Settings { get; } = new RibbonTabSettings();
        public RibbonGroupsCollection Groups { get; }
    }

    public class RibbonGroup : IKeyedSubObject
    {
        internal RibbonTab tab;
        string caption;
        bool visible = true;
        RibbonToolSize size;

        public RibbonGroup(string key) : this(key, null) { }
        public RibbonGroup(string key, string caption)
        {
            Key = key;
            this.caption = caption ?? key;
            Tools = new ToolsCollection(false, () => Manager);
        }

        internal UltraToolbarsManager Manager { get { return tab?.Manager; } }

        public string Key { get; set; }
        public string Caption { get { return caption; } set { caption = value; Manager?.Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; Manager?.Invalidate(); } }
        public object Tag { get; set; }
        /// <summary>
        /// Only Large changes rendering in this stub (32-pixel images above the caption). Normal
        /// and ImageOnly both give 16-pixel tools, so ImageOnly still shows captions, unlike the
        /// real ribbon.
        /// </summary>
        public RibbonToolSize PreferredToolSize { get { return size; } set { size = value; Manager?.Invalidate(); } }
        /// <summary>
        /// Stored only: this stub lays out every group's tools as one horizontal strip, whatever
        /// the direction. In the real ribbon, Vertical stacks them.
        /// </summary>
        public RibbonGroupToolLayoutDirection LayoutDirection { get; set; }
        public ToolsCollection Tools { get; }
    }

    /// <summary>The drop-down behind the application menu button.</summary>
    public class ApplicationMenu
    {
        internal ApplicationMenu(UltraToolbarsManager m)
        {
            ToolAreaLeft = new ApplicationMenuArea(m);
            ToolAreaRight = new ApplicationMenuArea(m);
            FooterToolbar = new ApplicationMenuArea(m);
        }
        public ApplicationMenuArea ToolAreaLeft { get; }
        public ApplicationMenuArea ToolAreaRight { get; }
        public ApplicationMenuArea FooterToolbar { get; }
    }

    public class ApplicationMenuArea
    {
        internal ApplicationMenuArea(UltraToolbarsManager m) { Tools = new ToolsCollection(false, () => m); }
        public ToolsCollection Tools { get; }
    }

    /// <summary>Tools shown beside the ribbon tab headers.</summary>
    public class TabItemToolbar
    {
        internal TabItemToolbar(UltraToolbarsManager m) { Tools = new ToolsCollection(false, () => m); }
        public ToolsCollection Tools { get; }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
    }

    /// <summary>A (non-ribbon) toolbar of the manager, shown as a tool strip.</summary>
    public class UltraToolbar : IKeyedSubObject
    {
        internal UltraToolbarsManager manager;
        bool visible = true;
        DockedPosition position;

        public UltraToolbar(string key)
        {
            Key = key;
            Text = key;
            Tools = new ToolsCollection(false, () => manager);
        }

        public string Key { get; set; }
        public string Text { get; set; }
        public bool Visible { get { return visible; } set { visible = value; manager?.Invalidate(); } }
        public DockedPosition DockedPosition { get { return position; } set { position = value; manager?.Invalidate(); } }
        /// <summary>
        /// DockedColumn and DockedRow are ignored by this stub, which stacks each visible toolbar
        /// on its own row in collection order. The real manager arranges toolbars by row and
        /// column.
        /// </summary>
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        /// <summary>
        /// Never used by this stub: a Floating toolbar is drawn in the top dock area, so
        /// FloatingLocation and FloatingSize have no effect, unlike the real manager, which shows
        /// it in a floating window.
        /// </summary>
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public ToolsCollection Tools { get; }
        /// <summary>Same collection as Tools.</summary>
        public ToolsCollection NonInheritedTools { get { return Tools; } }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
    }
}
