// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007, OneNote }
    public enum PanelStyle { Text, AutoStatusText, Button, StateButton, ControlContainer, Date, Time, Progress, KeyState, MDIList, CursorPosition, Marquee }
    public enum PanelSizingMode { Default, Fixed, Adjustable, Automatic, Spring }

    public delegate void PanelEventHandler(object sender, PanelEventArgs e);

    public class PanelEventArgs : EventArgs
    {
        public PanelEventArgs(UltraStatusPanel panel) { Panel = panel; }
        public UltraStatusPanel Panel { get; }
    }

    /// <summary>One panel of the status bar; shown as a status label, a button, a hosted control or a clock.</summary>
    public class UltraStatusPanel : IKeyedSubObject
    {
        internal UltraStatusBar bar;
        internal ToolStripItem item;
        internal Panel host;
        internal int kind = -1;
        readonly AppearanceHolder appearance;
        string key, text = "", format;
        int width = 100, minWidth;
        PanelStyle style;
        PanelSizingMode sizing;
        UIElementBorderStyle border;
        Control control;

        public UltraStatusPanel() { appearance = new AppearanceHolder(Changed); }

        void Changed() { bar?.UpdateItems(); }

        public string Key { get { return key; } set { key = value; } }
        public object Tag { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public int MinWidth { get { return minWidth; } set { minWidth = value; Changed(); } }
        public PanelStyle Style { get { return style; } set { style = value; Changed(); } }
        /// <summary>Format of the Date and Time panels.</summary>
        public string DateTimeFormat { get { return format; } set { format = value; Changed(); } }
        public PanelSizingMode SizingMode { get { return sizing; } set { sizing = value; Changed(); } }
        public UIElementBorderStyle BorderStyle { get { return border; } set { border = value; Changed(); } }
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        internal Appearance AppearancePeek { get { return appearance.Peek; } }
        /// <summary>The control shown by a ControlContainer panel.</summary>
        public Control Control { get { return control; } set { control = value; Changed(); } }

        internal bool IsClock { get { return style == PanelStyle.Date || style == PanelStyle.Time; } }
        internal string ClockText
        {
            get
            {
                string f = string.IsNullOrEmpty(format) ? (style == PanelStyle.Date ? "d" : "t") : format;
                try { return DateTime.Now.ToString(f); } catch (FormatException) { return DateTime.Now.ToString(); }
            }
        }
    }

    public class UltraStatusPanelsCollection : OwnedKeyedCollection<UltraStatusPanel>
    {
        readonly UltraStatusBar bar;
        internal UltraStatusPanelsCollection(UltraStatusBar bar) { this.bar = bar; }
        internal override void Attach(UltraStatusPanel item, bool add)
        {
            if (!add) UltraStatusBar.DropItem(item);
            item.bar = add ? bar : null;
            bar.UpdateItems();
        }
    }

    /// <summary>Status bar of keyed panels (keys case-insensitive), docked at the bottom.</summary>
    public class UltraStatusBar : Panel
    {
        readonly StatusStrip strip;
        readonly Timer clock = new Timer { Interval = 1000 };

        public UltraStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 23;
            strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false, ShowItemToolTips = true };
            Controls.Add(strip);
            Panels = new UltraStatusPanelsCollection(this);
            clock.Tick += (s, e) => { foreach (var p in Panels.List) if (p.IsClock && p.item != null) p.item.Text = p.ClockText; };
        }

        public UltraStatusPanelsCollection Panels { get; }
        /// <summary>
        /// Stored but never read in this stub, so these have no visible effect, unlike
        /// Infragistics, where they change how the bar and its panels are drawn.
        /// </summary>
        public UIElementBorderStyle BorderStylePanel { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public event PanelEventHandler ButtonClick;

        internal static void DropItem(UltraStatusPanel p)
        {
            if (p.item == null) return;
            if (p.host != null && p.Control != null && p.Control.Parent == p.host) p.host.Controls.Remove(p.Control);
            p.item.Dispose();
            p.item = null;
            p.host = null;
            p.kind = -1;
        }

        internal void UpdateItems()
        {
            if (IsDisposed) return;
            var wanted = new List<ToolStripItem>();
            bool clockNeeded = false;
            foreach (var p in Panels.List)
            {
                Apply(p);
                wanted.Add(p.item);
                clockNeeded |= p.IsClock;
            }
            bool same = strip.Items.Count == wanted.Count;
            for (int i = 0; same && i < wanted.Count; i++) same = strip.Items[i] == wanted[i];
            if (!same)
            {
                strip.SuspendLayout();
                strip.Items.Clear();
                strip.Items.AddRange(wanted.ToArray());
                strip.ResumeLayout(true);
            }
            else strip.PerformLayout();   // Apply reset the sizes: the spring panel must not cover the panels after it
            clock.Enabled = clockNeeded;
        }

        void Apply(UltraStatusPanel p)
        {
            // Only Button and ControlContainer get their own kind of item here; every other style,
            // Progress, KeyState, MDIList and Marquee among them, becomes a plain status label
            // showing Text or the clock, whereas Infragistics gives those styles their own
            // display, such as a progress bar for Progress.
            int kind = p.Style == PanelStyle.Button ? 1 : p.Style == PanelStyle.ControlContainer ? 2 : 0;
            if (p.kind != kind)
            {
                DropItem(p);
                p.kind = kind;
                if (kind == 1)
                {
                    var b = new ToolStripButton();
                    b.Click += (s, e) => ButtonClick?.Invoke(this, new PanelEventArgs(p));
                    p.item = b;
                }
                else if (kind == 2)
                {
                    p.host = new Panel();
                    p.item = new ToolStripControlHost(p.host);
                }
                else p.item = new ToolStripStatusLabel();
            }
            var it = p.item;
            var a = p.AppearancePeek;
            int w = Math.Max(p.Width, p.MinWidth);
            it.AutoSize = false;
            it.Size = new Size(w, 20);
            it.Name = p.Key;
            var img = (a == null ? null : a.Image as Image) ?? (a == null ? null : a.ImageBackground);
            var h = a == null ? HAlign.Default : a.TextHAlign;
            var align = h == HAlign.Center ? ContentAlignment.MiddleCenter : h == HAlign.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (kind == 2)
            {
                p.host.Size = it.Size;
                var c = p.Control;
                if (c != null && c.Parent != p.host)
                {
                    if (c.Parent != null) c.Parent.Controls.Remove(c);
                    c.Dock = DockStyle.Fill;
                    p.host.Controls.Add(c);
                }
                return;
            }
            it.Text = p.IsClock ? p.ClockText : p.Text;
            it.Image = img;
            it.TextAlign = align;
            if (kind == 1)
            {
                it.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text : p.Text.Length == 0 ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                it.ToolTipText = p.Text;
                return;
            }
            var l = (ToolStripStatusLabel)it;
            // Only Spring is honoured; every other sizing mode keeps the fixed Width here, so
            // Automatic panels do not size to their content and Adjustable panels cannot be
            // resized by the user as they can in Infragistics.
            l.Spring = p.SizingMode == PanelSizingMode.Spring;
            // Every border style other than None draws the same sunken border in this stub, while
            // Infragistics draws the style that was chosen.
            l.BorderSides = p.BorderStyle == UIElementBorderStyle.None ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
            l.BorderStyle = Border3DStyle.SunkenOuter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) clock.Dispose();
            base.Dispose(disposing);
        }
    }
}
