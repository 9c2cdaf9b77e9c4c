// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Holds tools, toolbars and a ribbon and shows them as tool strips in its dock areas (the
    /// registered UltraToolbarsDockAreas, or ones it adds to DockWithinContainer): the ribbon is a
    /// menu strip (application menu button, tab headers, tab item toolbar) over a row of groups.
    /// Changes are redrawn by a short timer on the message loop, or at EndInit.
    /// </summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> areas = new List<UltraToolbarsDockArea>();
        readonly Dictionary<Control, ContextMenuStrip> contextMenus = new Dictionary<Control, ContextMenuStrip>();
        readonly List<KeyValuePair<Panel, Control>> hosted = new List<KeyValuePair<Panel, Control>>();
        Control container;
        bool initializing, updating, dirty, syncNeeded, syncing, rendering, disposed, hideToolbars;
        Timer redraw;

        public UltraToolbarsManager()
        {
            Tools = new ToolsCollection(true, () => this);
            Ribbon = new Ribbon(this);
            Toolbars = new ToolbarsCollection(this);
        }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public ToolsCollection Tools { get; }
        public ToolbarsCollection Toolbars { get; }
        public Ribbon Ribbon { get; }
        public MenuSettings MenuSettings { get; } = new MenuSettings();

        public Control DockWithinContainer
        {
            get { return container; }
            set
            {
                if (container == value) return;
                if (container != null) container.HandleCreated -= OnContainerHandleCreated;
                container = value;
                if (value != null) value.HandleCreated += OnContainerHandleCreated;
                Invalidate();
            }
        }
        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean RightAlignedMenus { get; set; }
        /// <summary>
        /// Stored only: this stub never merges an MDI child form's toolbars into its parent's.
        /// </summary>
        public bool MdiMergeable { get; set; } = true;
        /// <summary>
        /// Stored only: this stub draws with the platform's default ToolStrip look rather than the
        /// chosen Office or Visual Studio style.
        /// </summary>
        public ToolbarStyle Style { get; set; }
        /// <summary>
        /// Stored only: this stub adds no quick customize button to its strips.
        /// </summary>
        public bool ShowQuickCustomizeButton { get; set; } = true;
        public bool LockToolbars { get; set; }
        /// <summary>
        /// Stored only: this stub offers no customize dialog, Alt-drag of tools or toolbar
        /// customization, whatever flags are set.
        /// </summary>
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        /// <summary>When true the (non-ribbon) toolbars are not shown.</summary>
        public bool HideToolbars { get { return hideToolbars; } set { hideToolbars = value; Invalidate(); } }

        /// <summary>
        /// This is the only event this stub raises. Edits made in combo box and text box tools
        /// update SharedProps silently, unlike the real manager, which also raises
        /// ToolValueChanged.
        /// </summary>
        public event ToolClickEventHandler ToolClick;

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; syncNeeded = true; dirty = true; Rebuild(); }
        public void BeginUpdate() { updating = true; }
        public void EndUpdate() { updating = false; Invalidate(); }

        /// <summary>Gives the control a context menu built from the PopupMenuTool with this key ("none" removes it).</summary>
        public void SetContextMenuUltra(Control control, string toolKey)
        {
            if (control == null) return;
            ContextMenuStrip cms;
            contextMenus.TryGetValue(control, out cms);
            var popup = toolKey != null && Tools.Exists(toolKey) ? Tools[toolKey] as PopupMenuTool : null;
            if (popup == null)
            {
                if (cms != null && control.ContextMenuStrip == cms) control.ContextMenuStrip = null;
                return;
            }
            if (cms == null)
            {
                var menu = cms = new ContextMenuStrip();
                contextMenus[control] = cms;
                menu.Opening += (s, e) => { FillContextMenu(menu); e.Cancel = menu.Items.Count == 0; };
            }
            cms.Tag = popup.Key;
            FillContextMenu(cms);
            control.ContextMenuStrip = cms;
        }

        void FillContextMenu(ContextMenuStrip cms)
        {
            var old = new ToolStripItem[cms.Items.Count];
            cms.Items.CopyTo(old, 0);
            cms.Items.Clear();
            foreach (var i in old) i.Dispose();
            var popup = Tools.Find(cms.Tag as string) as PopupMenuTool;
            if (popup != null) FillItems(cms.Items, popup.Tools, false, true, 0);
        }

        internal void OnToolClick(ToolBase tool) { ToolClick?.Invoke(this, new ToolClickEventArgs(tool)); }

        // ---- bookkeeping -------------------------------------------------------------------

        internal void StructureChanged() { syncNeeded = true; Invalidate(); }

        internal void Invalidate()
        {
            if (rendering) return;
            dirty = true;
            if (initializing || updating || disposed) return;
            if (redraw == null)
            {
                redraw = new Timer { Interval = 10 };
                redraw.Tick += (s, e) => { if (MenuOpen()) return; redraw.Stop(); Rebuild(); };
            }
            redraw.Enabled = true;
        }

        void OnContainerHandleCreated(object sender, EventArgs e) { if (dirty) Rebuild(); }

        IEnumerable<ToolsCollection> InstanceCollections()
        {
            var am = Ribbon.ApplicationMenu;
            yield return am.ToolAreaLeft.Tools;
            yield return am.ToolAreaRight.Tools;
            yield return am.FooterToolbar.Tools;
            yield return Ribbon.TabItemToolbar.Tools;
            foreach (var tab in Ribbon.Tabs.List.ToArray())
                foreach (var g in tab.Groups.List.ToArray()) yield return g.Tools;
            foreach (var tb in Toolbars.List.ToArray()) yield return tb.Tools;
            for (int i = 0; i < Tools.Items.Count; i++)
            {
                var p = Tools.Items[i].sp.popupTools;
                if (p != null) yield return p;
            }
        }

        /// <summary>
        /// Links every placed instance to its root's SharedProps; an instance whose key has no root
        /// (e.g. a tool added only to a toolbar) gets one registered in Tools.
        /// </summary>
        internal void Sync()
        {
            if (!syncNeeded || initializing || syncing) return;
            syncing = true;
            syncNeeded = false;
            try
            {
                foreach (var c in InstanceCollections())
                    foreach (var t in c.Items.ToArray())
                    {
                        var root = Tools.Find(t.Key);
                        if (root == null)
                        {
                            root = (ToolBase)Activator.CreateInstance(t.GetType(), t.Key);
                            root.sp = t.sp;
                            root.autoRoot = true;
                            root.owner = Tools;
                            Tools.Items.Add(root);
                        }
                        t.sp = root.sp;
                        root.sp.manager = this;
                    }
            }
            finally { syncing = false; }
        }

        internal void RemoveInstances(string key)
        {
            foreach (var c in InstanceCollections()) c.RemoveKey(key);
        }

        bool MenuOpen()
        {
            foreach (var a in areas) if (AnyOpen(a, 0)) return true;
            return false;
        }

        static bool AnyOpen(Control c, int depth)
        {
            var ts = c as ToolStrip;
            if (ts != null)
            {
                foreach (ToolStripItem i in ts.Items)
                {
                    var d = i as ToolStripDropDownItem;
                    if (d != null && d.HasDropDownItems && d.DropDown.Visible) return true;
                }
                return false;
            }
            if (depth < 4) foreach (Control k in c.Controls) if (AnyOpen(k, depth + 1)) return true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !disposed)
            {
                disposed = true;
                if (redraw != null) redraw.Dispose();
                foreach (var m in contextMenus.Values) m.Dispose();
                contextMenus.Clear();
                if (container != null) container.HandleCreated -= OnContainerHandleCreated;
            }
            base.Dispose(disposing);
        }

        // ---- drawing -----------------------------------------------------------------------

        void Rebuild()
        {
            if (initializing || updating || disposed || (container != null && container.IsDisposed)) return;
            dirty = false;
            Sync();
            rendering = true;
            try { Render(); }
            finally { rendering = false; }
        }

        void Render()
        {
            foreach (var h in hosted) if (h.Value.Parent == h.Key) h.Key.Controls.Remove(h.Value);
            hosted.Clear();
            var top = new List<Control>();
            var bottom = new List<Control>();
            var left = new List<Control>();
            var right = new List<Control>();
            if (Ribbon.Visible) top.Add(BuildRibbon());
            if (!hideToolbars)
                foreach (var tb in Toolbars.List)
                {
                    if (!tb.Visible) continue;
                    // A Floating position falls through to the top list below, so this stub docks
                    // such a toolbar at the top instead of floating it.
                    var pos = tb.DockedPosition;
                    bool vertical = pos == DockedPosition.Left || pos == DockedPosition.Right;
                    var ts = new ToolStrip { GripStyle = LockToolbars ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible };
                    if (vertical) ts.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    FillItems(ts.Items, tb.Tools, false, false, 0);
                    var ps = ts.PreferredSize;
                    ts.Size = vertical ? new Size(ps.Width, 100) : new Size(100, ps.Height);
                    (pos == DockedPosition.Bottom ? bottom : pos == DockedPosition.Left ? left : pos == DockedPosition.Right ? right : top).Add(ts);
                }
            Place(DockedPosition.Top, top);
            Place(DockedPosition.Bottom, bottom);
            Place(DockedPosition.Left, left);
            Place(DockedPosition.Right, right);
        }

        void Place(DockedPosition pos, List<Control> content)
        {
            UltraToolbarsDockArea area = null;
            foreach (var a in areas)
                if (a.DockedPosition == pos && !a.IsDisposed && (area == null || area.Parent == null)) area = a;
            if (area == null)
            {
                if (content.Count == 0) return;
                if (container == null || container.IsDisposed) { foreach (var c in content) c.Dispose(); return; }
                area = new UltraToolbarsDockArea { DockedPosition = pos, Name = "_" + container.Name + "_Toolbars_Dock_Area_" + pos };
                area.ToolbarsManager = this;
                container.Controls.Add(area);
                area.SendToBack();
            }
            area.SetContent(content);
            foreach (var c in content) Relayout(c, 0);
        }

        /// <summary>Lays out the new strips again once they sit in the visible container (Mono skips it otherwise).</summary>
        static void Relayout(Control c, int depth)
        {
            if (c is ToolStrip)
            {
                c.PerformLayout();
                if (!c.IsHandleCreated) c.HandleCreated += (s, e) => ((Control)s).PerformLayout();
                return;
            }
            if (depth < 4) foreach (Control k in c.Controls) Relayout(k, depth + 1);
        }

        Control BuildRibbon()
        {
            var host = new Panel();
            var header = new MenuStrip { GripStyle = ToolStripGripStyle.Hidden };
            var am = Ribbon.ApplicationMenu;
            int n = am.ToolAreaLeft.Tools.Items.Count + am.ToolAreaRight.Tools.Items.Count + am.FooterToolbar.Tools.Items.Count;
            if (n > 0 || Ribbon.ApplicationMenuButtonImage != null)
            {
                var img = Ribbon.ApplicationMenuButtonImage;
                var app = new ToolStripMenuItem(img == null ? "菜单" : "", img) { Name = "ApplicationMenu" };
                FillItems(app.DropDownItems, am.ToolAreaLeft.Tools, false, true, 0);
                // This stub flattens the real application menu's separate left area, right area
                // and footer into one drop-down, with separators between the non-empty parts.
                foreach (var area in new[] { am.ToolAreaRight.Tools, am.FooterToolbar.Tools })
                {
                    if (area.Items.Count == 0) continue;
                    if (app.DropDownItems.Count > 0) app.DropDownItems.Add(new ToolStripSeparator());
                    FillItems(app.DropDownItems, area, false, true, 0);
                }
                header.Items.Add(app);
            }
            var sel = Ribbon.SelectedTab;
            foreach (var tab in Ribbon.Tabs.List)
            {
                if (!tab.Visible) continue;
                var t = tab;
                var b = new ToolStripButton(tab.Caption) { Checked = tab == sel && !Ribbon.IsMinimized, Name = "RibbonTab_" + tab.Key };
                b.Click += (s, e) => { if (Ribbon.IsMinimized) Ribbon.IsMinimized = false; Ribbon.SelectedTab = t; };
                header.Items.Add(b);
            }
            var right = MakeAll(Ribbon.TabItemToolbar.Tools, false, true, 0);
            for (int i = right.Count - 1; i >= 0; i--) { right[i].Alignment = ToolStripItemAlignment.Right; header.Items.Add(right[i]); }

            Control body = sel != null && !Ribbon.IsMinimized ? BuildTabBody(sel) : null;
            int hh = Math.Max(header.PreferredSize.Height, 24);
            header.Dock = DockStyle.Top;
            header.AutoSize = false;
            header.Height = hh;
            host.Height = hh + (body == null ? 0 : body.Height);
            if (body != null) { body.Dock = DockStyle.Top; host.Controls.Add(body); }
            host.Controls.Add(header);
            return host;
        }

        Control BuildTabBody(RibbonTab tab)
        {
            var body = new Panel();
            var bg = tab.Settings.Appearance == null ? null : tab.Settings.Appearance.ImageBackground;
            if (bg != null) { body.BackgroundImage = bg; body.BackgroundImageLayout = ImageLayout.Stretch; }
            int x = 2, h = 0;
            foreach (var g in tab.Groups.List)
            {
                if (!g.Visible) continue;
                var gp = BuildGroup(g);
                gp.Location = new Point(x, 2);
                body.Controls.Add(gp);
                x += gp.Width + 2;
                body.Controls.Add(new Panel { Location = new Point(x, 4), Size = new Size(1, gp.Height - 4), BackColor = SystemColors.ControlDark });
                x += 3;
                h = Math.Max(h, gp.Height);
            }
            if (h == 0) { body.Dispose(); return null; }
            body.Height = h + 4;
            return body;
        }

        Control BuildGroup(RibbonGroup g)
        {
            bool large = g.PreferredToolSize == RibbonToolSize.Large;
            var ts = new ToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                CanOverflow = false,
                Dock = DockStyle.None,
                AutoSize = false,
                ImageScalingSize = large ? new Size(32, 32) : new Size(16, 16),
                Location = new Point(2, 0),
                Name = "RibbonGroup_" + g.Key,
            };
            FillItems(ts.Items, g.Tools, large, false, 0);
            int w = ts.Padding.Horizontal + 4, h = 22;
            foreach (ToolStripItem i in ts.Items)
            {
                if (large && (i is ToolStripButton || i is ToolStripDropDownButton) && i.Image != null)
                {
                    // sized here: the image sits above a (possibly two-line) caption
                    var t = TextRenderer.MeasureText(i.Text, i.Font);
                    i.AutoSize = false;
                    i.Size = new Size(Math.Max(t.Width, 32) + 12, 32 + (i.Text.Length > 0 ? t.Height : 0) + 10);
                }
                w += i.Width + i.Margin.Horizontal;
                h = Math.Max(h, i.Height + i.Margin.Vertical);
            }
            ts.Size = new Size(w + 8, h + ts.Padding.Vertical + 6);
            var cap = new Label { Text = g.Caption, AutoSize = false, Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText, BackColor = Color.Transparent };
            var p = new Panel { BackColor = Color.Transparent };
            p.Size = new Size(Math.Max(ts.Width, TextRenderer.MeasureText(g.Caption ?? "", cap.Font).Width + 8) + 4, ts.Height + 18);
            p.Controls.Add(ts);
            p.Controls.Add(cap);
            return p;
        }

        void FillItems(ToolStripItemCollection items, ToolsCollection tools, bool large, bool menu, int depth)
        {
            items.AddRange(MakeAll(tools, large, menu, depth).ToArray());
        }

        List<ToolStripItem> MakeAll(ToolsCollection tools, bool large, bool menu, int depth)
        {
            var items = new List<ToolStripItem>();
            foreach (var t in tools.Items.ToArray())
            {
                var made = MakeItems(t, large, menu, depth);
                if (made.Count == 0) continue;
                var ip = t.InstancePropsOrNull;
                if (ip != null && ip.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.AddRange(made);
            }
            return items;
        }

        static Image ImageOf(ToolBase t, bool large)
        {
            var ip = t.InstancePropsOrNull;
            var sp = t.SharedProps;
            Image i = null;
            if (ip != null) i = large ? ip.LargeImage ?? ip.SmallImage : ip.SmallImage ?? ip.LargeImage;
            if (i == null) i = large ? sp.LargeImage ?? sp.SmallImage : sp.SmallImage ?? sp.LargeImage;
            return i ?? sp.customizedImage;
        }

        static int WidthOf(ToolBase t, int fallback)
        {
            var ip = t.InstancePropsOrNull;
            if (ip != null && ip.Width > 0) return ip.Width;
            return t.SharedProps.Width > 0 ? t.SharedProps.Width : fallback;
        }

        List<ToolStripItem> MakeItems(ToolBase t, bool large, bool menu, int depth)
        {
            var list = new List<ToolStripItem>();
            var sp = t.SharedProps;
            if (!sp.Visible) return list;
            string text = sp.Caption;
            if (menu || !large) text = text.Replace("\r\n", " ").Replace('\n', ' ');
            var img = ImageOf(t, large);
            ToolStripItem item;
            if (t is PopupMenuTool)
            {
                var p = (PopupMenuTool)t;
                var dd = menu ? (ToolStripDropDownItem)new ToolStripMenuItem(text, img)
                              : new ToolStripDropDownButton(text, img) { ShowDropDownArrow = p.DropDownArrowStyle != DropDownArrowStyle.None };
                if (depth < 16) FillItems(dd.DropDownItems, p.Tools, false, true, depth + 1);
                item = dd;
            }
            else if (t is StateButtonTool)
            {
                var s = (StateButtonTool)t;
                var it = menu ? (ToolStripItem)new ToolStripMenuItem(text, img) { Checked = s.Checked } : new ToolStripButton(text, img) { Checked = s.Checked };
                it.Click += (o, e) =>
                {
                    s.SharedProps.isChecked = !s.SharedProps.isChecked;
                    var mi = it as ToolStripMenuItem;
                    if (mi != null) mi.Checked = s.Checked; else ((ToolStripButton)it).Checked = s.Checked;
                    s.OnToolClick();
                    OnToolClick(s);
                    Invalidate();
                };
                item = it;
            }
            else if (t is ButtonTool)
            {
                item = menu ? (ToolStripItem)new ToolStripMenuItem(text, img) : new ToolStripButton(text, img);
                item.Click += (o, e) => OnToolClick(t);
            }
            else if (t is ComboBoxTool)
            {
                var c = (ComboBoxTool)t;
                if (text.Length > 0) list.Add(new ToolStripLabel(text));
                var cb = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = WidthOf(t, 100) };
                foreach (var v in c.ValueList.ValueListItems) cb.Items.Add(v);
                var selected = c.SelectedItem;
                if (selected != null) cb.SelectedItem = selected;
                cb.SelectedIndexChanged += (o, e) => { var v = cb.SelectedItem as ValueListItem; if (v != null) c.SharedProps.value = v.DataValue; };
                item = cb;
            }
            else if (t is TextBoxTool)
            {
                var x = (TextBoxTool)t;
                if (text.Length > 0) list.Add(new ToolStripLabel(text));
                var tb = new ToolStripTextBox { AutoSize = false, Width = WidthOf(t, 100), Text = x.Text };
                tb.TextChanged += (o, e) => x.SharedProps.text = tb.Text;
                item = tb;
            }
            else if (t is ControlContainerTool)
            {
                var ctl = ((ControlContainerTool)t).Control;
                if (ctl == null || ctl.IsDisposed) return list;
                var ph = new Panel { Size = new Size(WidthOf(t, ctl.Width), Math.Max(ctl.Height, 1)) };
                ph.MinimumSize = ph.Size;
                if (ctl.Parent != null) ctl.Parent.Controls.Remove(ctl);
                if (ctl.Dock == DockStyle.None) ctl.Location = Point.Empty;
                ph.Controls.Add(ctl);
                hosted.Add(new KeyValuePair<Panel, Control>(ph, ctl));
                item = new ToolStripControlHost(ph) { AutoSize = false, Size = ph.Size };
            }
            else item = new ToolStripLabel(text, img);

            item.Name = t.Key;
            item.Enabled = sp.Enabled;
            if (!menu && (item is ToolStripButton || item is ToolStripDropDownButton))
            {
                var ds = sp.DisplayStyle;
                if (img == null || ds == ToolDisplayStyle.TextOnlyAlways) item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                else if (ds == ToolDisplayStyle.ImageOnlyOnToolbars || text.Length == 0) { item.DisplayStyle = ToolStripItemDisplayStyle.Image; item.ToolTipText = text; }
                else item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                if (large) item.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            list.Add(item);
            return list;
        }
    }

    /// <summary>A strip along one side of a container where a manager shows its ribbon and toolbars.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        readonly List<Control> content = new List<Control>();
        DockedPosition position = DockedPosition.Top;
        UltraToolbarsManager manager;

        public UltraToolbarsDockArea() { Dock = DockStyle.Top; }

        public DockedPosition DockedPosition
        {
            get { return position; }
            set
            {
                position = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                     : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.None;
                UpdateExtent();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                if (manager == value) return;
                manager?.areas.Remove(this);
                manager = value;
                if (value != null) { value.areas.Add(this); value.Invalidate(); }
            }
        }

        public int InitialResizeAreaExtent { get; set; }
        public bool UseAppStyling { get; set; } = true;

        bool Horizontal { get { return position != DockedPosition.Left && position != DockedPosition.Right; } }

        int Extent()
        {
            int e = 0;
            foreach (var c in content) e += Horizontal ? c.Height : c.Width;
            return e;
        }

        internal void SetContent(List<Control> list)
        {
            SuspendLayout();
            foreach (var c in content) { Controls.Remove(c); c.Dispose(); }
            content.Clear();
            content.AddRange(list);
            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Dock = Horizontal ? DockStyle.Top : DockStyle.Left;
                Controls.Add(list[i]);
            }
            ResumeLayout(true);
            UpdateExtent();
            Visible = content.Count > 0;
        }

        void UpdateExtent() { SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.Size); }

        /// <summary>The docked side is as deep as the content (0 when empty).</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (position != DockedPosition.Floating && content != null)
            {
                if (Horizontal) height = Extent(); else width = Extent();
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
