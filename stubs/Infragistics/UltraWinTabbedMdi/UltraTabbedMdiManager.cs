// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007, OneNote }

    /// <summary>Texts of the tabbed MDI UI (tooltips of the close and tab list buttons).</summary>
    public static class Resources
    {
        public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
        internal static string Get(string key, string fallback) { return Customizer.GetCustomizedString(key) ?? fallback; }
    }

    public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);

    public class MdiTabEventArgs : EventArgs
    {
        public MdiTabEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; }
    }

    /// <summary>The tab of one MDI child form.</summary>
    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }
        public Form Form { get; }
        public string Text { get { return Form.Text; } }
        public void Close() { Form.Close(); }
    }

    public class TabGroupSettings
    {
        internal Action changed = delegate { };
        TabCloseButtonLocation close;
        DefaultableBoolean list;
        public TabCloseButtonLocation CloseButtonLocation { get { return close; } set { close = value; changed(); } }
        public DefaultableBoolean ShowTabListButton { get { return list; } set { list = value; changed(); } }
    }

    /// <summary>
    /// Shows the MDI children of MdiParent as tabs on a strip above the MDI area: each child fills
    /// the area without a border, a tab click activates it, its close button closes it.
    /// </summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly List<MdiTab> tabs = new List<MdiTab>();
        Form parent;
        MdiClient client;
        /// <summary>
        /// All tabs sit on this one ToolStrip in this stub, whereas Infragistics can split the
        /// children into several tab groups, each with its own tab strip.
        /// </summary>
        ToolStrip strip;
        Form lastActive;

        public UltraTabbedMdiManager() { TabGroupSettings.changed = RefreshStrip; }
        public UltraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }

        /// <summary>
        /// Stored but never read here, unlike Infragistics, where these change how the tabs are
        /// drawn.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public TabGroupSettings TabGroupSettings { get; } = new TabGroupSettings();

        public event MdiTabEventHandler TabActivated;

        public void BeginInit() { }
        public void EndInit() { }

        public Form MdiParent
        {
            get { return parent; }
            set
            {
                if (parent == value) return;
                if (parent != null)
                {
                    parent.MdiChildActivate -= OnChildActivate;
                    parent.ControlAdded -= OnParentControlAdded;
                    if (strip != null) { parent.Controls.Remove(strip); strip.Dispose(); strip = null; }
                    HookClient(null);
                }
                parent = value;
                tabs.Clear();
                lastActive = null;
                if (parent == null) return;
                parent.MdiChildActivate += OnChildActivate;
                parent.ControlAdded += OnParentControlAdded;
                strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false, Name = "MdiTabStrip" };
                parent.Controls.Add(strip);
                strip.BringToFront();
                foreach (Control c in parent.Controls) if (c is MdiClient) HookClient((MdiClient)c);
            }
        }

        /// <summary>The tab of the active MDI child, or null when there is none.</summary>
        public MdiTab ActiveTab
        {
            get
            {
                var f = parent == null ? null : parent.ActiveMdiChild;
                return f == null ? null : TabOf(f);
            }
        }

        MdiTab Find(Form f) { return tabs.Find(t => t.Form == f); }

        MdiTab TabOf(Form f)
        {
            var t = Find(f);
            if (t != null) return t;
            t = new MdiTab(f);
            tabs.Add(t);
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            f.TextChanged += (s, e) => RefreshStrip();
            f.FormClosed += (s, e) => Remove(f);
            f.Disposed += (s, e) => Remove(f);
            RefreshStrip();
            return t;
        }

        void Remove(Form f)
        {
            var t = Find(f);
            if (t == null) return;
            tabs.Remove(t);
            if (lastActive == f) lastActive = null;
            RefreshStrip();
        }

        void OnParentControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is MdiClient) HookClient((MdiClient)e.Control);
        }

        void HookClient(MdiClient c)
        {
            if (client != null) { client.ControlAdded -= OnClientControlAdded; client.ControlRemoved -= OnClientControlRemoved; }
            client = c;
            if (c == null) return;
            c.ControlAdded += OnClientControlAdded;
            c.ControlRemoved += OnClientControlRemoved;
            foreach (Control k in c.Controls) if (k is Form) TabOf((Form)k);
        }

        void OnClientControlAdded(object sender, ControlEventArgs e) { if (e.Control is Form) TabOf((Form)e.Control); }
        void OnClientControlRemoved(object sender, ControlEventArgs e) { if (e.Control is Form) Remove((Form)e.Control); }

        void OnChildActivate(object sender, EventArgs e)
        {
            var f = parent.ActiveMdiChild;
            if (f == null || f.IsDisposed) { RefreshStrip(); return; }
            var t = TabOf(f);
            if (f == lastActive) return;
            lastActive = f;
            RefreshStrip();
            TabActivated?.Invoke(this, new MdiTabEventArgs(t));
        }

        static void Activate(Form f)
        {
            if (f.IsDisposed) return;
            f.BringToFront();
            f.Activate();
        }

        void RefreshStrip()
        {
            if (strip == null || strip.IsDisposed) return;
            var old = new ToolStripItem[strip.Items.Count];
            strip.Items.CopyTo(old, 0);
            strip.Items.Clear();
            foreach (var i in old) i.Dispose();
            var active = parent.ActiveMdiChild;
            var items = new List<ToolStripItem>();
            foreach (var t in tabs)
            {
                var f = t.Form;
                var b = new ToolStripButton(f.Text) { Checked = f == active, Name = "Tab_" + f.Name };
                if (f == active) b.Font = new Font(b.Font, FontStyle.Bold);
                b.Click += (s, e) => Activate(f);
                items.Add(b);
                // The stub only tells None apart from every other location and then puts a ×
                // button after each tab, whereas in Infragistics the location chooses where the
                // close button appears, on the tabs or in the header area.
                if (TabGroupSettings.CloseButtonLocation == TabCloseButtonLocation.None) continue;
                var x = new ToolStripButton("×") { ToolTipText = Resources.Get("TabManagerCloseButton", "Close"), Margin = new Padding(0, 1, 6, 2) };
                x.Click += (s, e) => f.Close();
                items.Add(x);
            }
            if (TabGroupSettings.ShowTabListButton == DefaultableBoolean.True && tabs.Count > 0)
            {
                var list = new ToolStripDropDownButton("") { Alignment = ToolStripItemAlignment.Right, ToolTipText = Resources.Get("TabManagerTabListButton", "Windows") };
                foreach (var t in tabs)
                {
                    var f = t.Form;
                    var mi = new ToolStripMenuItem(f.Text) { Checked = f == active };
                    mi.Click += (s, e) => Activate(f);
                    list.DropDownItems.Add(mi);
                }
                items.Add(list);
            }
            strip.Items.AddRange(items.ToArray());
            strip.Visible = tabs.Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) MdiParent = null;
            base.Dispose(disposing);
        }
    }
}
