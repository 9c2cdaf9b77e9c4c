// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListBar
{
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(Item item) { Item = item; }
        public Item Item { get; private set; }
    }
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    /// <summary>
    /// Vertical bar listing the items of its groups: each item shows its LargeImageList icon with the
    /// text below. Clicking an item selects it and raises ItemSelected.
    /// </summary>
    public class UltraListBar : Control
    {
        const int HeaderHeight = 22, Pad = 6;
        readonly GroupsCollection groups;
        readonly AppearanceHolder appearance;
        bool groupHeadersVisible = true;
        ImageList largeImageList;
        Item selected;

        public event ItemEventHandler ItemSelected;

        public UltraListBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            groups = new GroupsCollection(this);
            appearance = new AppearanceHolder(() => { if (appearance.Peek != null) appearance.Peek.ApplyTo(this); Invalidate(); });
        }

        public GroupsCollection Groups { get { return groups; } }
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public bool GroupHeadersVisible { get { return groupHeadersVisible; } set { groupHeadersVisible = value; Invalidate(); } }
        public ImageList LargeImageList { get { return largeImageList; } set { largeImageList = value; Invalidate(); } }

        int ItemHeight
        {
            get { return (largeImageList != null ? largeImageList.ImageSize.Height : 32) + Font.Height + 3 * Pad; }
        }

        /// <summary>Visits each header and item with its bounds.</summary>
        void Walk(Action<Group, Rectangle> header, Action<Item, Rectangle> item)
        {
            // Items are stacked one after another with no scrolling, so those past the bottom edge
            // are cut off, unlike Infragistics, whose list bar scrolls.
            int y = 0;
            foreach (Group g in groups)
            {
                if (groupHeadersVisible)
                {
                    header?.Invoke(g, new Rectangle(0, y, Width, HeaderHeight));
                    y += HeaderHeight;
                }
                foreach (Item it in g.Items)
                {
                    item(it, new Rectangle(0, y, Width, ItemHeight));
                    y += ItemHeight;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter };
            Walk((grp, r) =>
            {
                g.FillRectangle(SystemBrushes.Control, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(g, grp.Text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }, (it, r) =>
            {
                if (it == selected)
                    using (var b = new SolidBrush(Color.FromArgb(255, 231, 162))) g.FillRectangle(b, Rectangle.Inflate(r, -2, -1));
                int imgH = largeImageList != null ? largeImageList.ImageSize.Height : 32;
                if (largeImageList != null && it.LargeImageIndex >= 0 && it.LargeImageIndex < largeImageList.Images.Count)
                    g.DrawImage(largeImageList.Images[it.LargeImageIndex], r.X + (r.Width - largeImageList.ImageSize.Width) / 2, r.Y + Pad,
                        largeImageList.ImageSize.Width, imgH);
                using (var b = new SolidBrush(ForeColor))
                    g.DrawString(it.Text ?? "", Font, b, new RectangleF(r.X, r.Y + Pad + imgH + Pad / 2, r.Width, Font.Height + 2), center);
            });
            // Any border style other than None draws the same plain rectangle here; Infragistics
            // draws each UIElementBorderStyle in its own way.
            if (BorderStyle != UIElementBorderStyle.None)
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            Item hit = null;
            // Only items are hit-tested, so a click on a group header does nothing here, whereas
            // in Infragistics a header click opens that group.
            Walk(null, (it, r) => { if (r.Contains(e.Location)) hit = it; });
            if (hit == null) return;
            selected = hit;
            Invalidate();
            ItemSelected?.Invoke(this, new ItemEventArgs(hit));
        }
    }

    public class GroupsCollection : KeyedListBase<Group>
    {
        readonly UltraListBar owner;
        internal GroupsCollection(UltraListBar owner) { this.owner = owner; }

        public Group Add(Group g) { g.ListBar = owner; List.Add(g); owner.Invalidate(); return g; }
        public void AddRange(Group[] range) { foreach (Group g in range) { g.ListBar = owner; List.Add(g); } owner.Invalidate(); }
    }

    /// <summary>A group of items, optionally shown under a header with its Text.</summary>
    public class Group : IKeyedSubObject
    {
        readonly ItemsCollection items;

        public Group() { items = new ItemsCollection(this); }
        /// <param name="expanded">Whether the group starts expanded (all groups are shown expanded).</param>
        public Group(bool expanded) : this() { Expanded = expanded; }

        internal UltraListBar ListBar;
        public bool Expanded { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public ItemsCollection Items { get { return items; } }
    }

    public class ItemsCollection : KeyedListBase<Item>
    {
        readonly Group group;
        internal ItemsCollection(Group group) { this.group = group; }

        public Item Add(Item item) { item.Group = group; List.Add(item); group.ListBar?.Invalidate(); return item; }
        public void AddRange(Item[] range) { foreach (Item i in range) { i.Group = group; List.Add(i); } group.ListBar?.Invalidate(); }
    }

    /// <summary>An entry of a group; Index is its position within the group.</summary>
    public class Item : IKeyedSubObject
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public Group Group { get; internal set; }
        public int Index { get { return Group == null ? -1 : Group.Items.IndexOf(this); } }
    }
}
