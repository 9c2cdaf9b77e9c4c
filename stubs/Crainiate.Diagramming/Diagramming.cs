// Stand-in for the outside library Crainiate.Diagramming (customised build with PaintUnit), written from the callers' needs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Crainiate.Diagramming.Forms;
using RalvoRix.CA;

namespace RalvoRix.CA
{
    /// <summary>A drawable unit on the diagram. Subclasses (the app's NavButton) override Paint.</summary>
    public class PaintUnit
    {
        public virtual Point Location { get; set; }
        public virtual Size Size { get; set; }
        public virtual Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
            set { Location = value.Location; Size = value.Size; }
        }

        /// <summary>Paints in diagram coordinates (the diagram applies scrolling and zoom).</summary>
        public virtual void Paint(Graphics g)
        {
            using (Pen pen = new Pen(Color.Gray)) g.DrawRectangle(pen, Bounds);
        }

        /// <summary>p is in diagram coordinates.</summary>
        public virtual bool Contains(Point p) { return Bounds.Contains(p); }
    }
}

namespace Crainiate.Diagramming
{
    public enum Themes { Default, Fancy }

    public enum MarkerStyle { None, Arrow }

    public class Marker
    {
        public Marker() : this(MarkerStyle.None) { }
        public Marker(MarkerStyle style) { Style = style; }
        public MarkerStyle Style { get; set; }
    }

    public class Arrow : Marker
    {
        public Arrow() : base(MarkerStyle.Arrow) { }
    }

    /// <summary>One end of a link.</summary>
    public class Origin
    {
        public PointF Location { get; set; }
        public Marker Marker { get; set; } = new Marker(MarkerStyle.None);
    }

    public class Link
    {
        public string Key { get; private set; }
        public void SetKey(string key) { Key = key; }
        public Origin Start { get; } = new Origin();
        public Origin End { get; } = new Origin();
        public bool AllowMove { get; set; } = true;
        public bool DrawShadow { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public float LineWidth { get; set; } = 1f;
    }

    public class Model
    {
        public List<Link> Lines { get; } = new List<Link>();

        /// <summary>Restyles the lines: Fancy gives them a dark blue, wider pen.</summary>
        public void ApplyTheme(Themes theme)
        {
            foreach (Link l in Lines)
            {
                l.LineColor = theme == Themes.Fancy ? Color.FromArgb(40, 70, 130) : Color.Black;
                l.LineWidth = theme == Themes.Fancy ? 2f : 1f;
            }
        }
    }

    /// <summary>
    /// Scrollable drawing surface: paints the model's lines and the paint units (in that order,
    /// units on top) and hit-tests them. Diagram coordinates = (client point - scroll position) / zoom.
    /// </summary>
    public class Diagram : UserControl
    {
        protected List<PaintUnit> paintUnits = new List<PaintUnit>();
        private Paging paging = new Paging();
        private float zoom = 100f;
        private Size gridSize = new Size(20, 20);

        public Diagram()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            AutoScroll = true;
        }

        public Model Model { get; } = new Model();
        public object DragElement { get; set; }
        public bool DrawGrid { get; set; }
        public Color GridColor { get; set; } = Color.LightGray;
        public Size GridSize { get => gridSize; set { gridSize = value; Invalidate(); } }
        public Paging Paging { get => paging; set { paging = value ?? new Paging(); Invalidate(); } }

        /// <summary>Zoom in percent (100 = actual size).</summary>
        public float Zoom
        {
            get => zoom;
            set { if (value > 0f) { zoom = value; UpdateExtent(); Invalidate(); } }
        }

        /// <summary>Removes all lines and paint units.</summary>
        public void Clear()
        {
            Model.Lines.Clear();
            paintUnits.Clear();
            DragElement = null;
            Invalidate();
        }

        /// <summary>Ends any interaction in progress (hover, mouse capture).</summary>
        public void StopEdit()
        {
            DragElement = null;
            Capture = false;
            Cursor = Cursors.Default;
        }

        public override void Refresh()
        {
            UpdateExtent();
            base.Refresh();
        }

        /// <summary>The topmost PaintUnit under the client point, else a Link near it, else null.</summary>
        public object GetItemAtPoint(Point location)
        {
            PointF d = ToDiagram(location);
            Point p = Point.Round(d);
            for (int i = paintUnits.Count - 1; i >= 0; i--)
                if (paintUnits[i] != null && paintUnits[i].Contains(p)) return paintUnits[i];
            float tolerance = 4f * 100f / zoom;
            for (int i = Model.Lines.Count - 1; i >= 0; i--)
            {
                Link l = Model.Lines[i];
                if (DistanceToSegment(d, l.Start.Location, l.End.Location) <= tolerance + l.LineWidth / 2) return l;
            }
            return null;
        }

        protected PointF ToDiagram(Point client)
        {
            float z = zoom / 100f;
            return new PointF((client.X - AutoScrollPosition.X) / z, (client.Y - AutoScrollPosition.Y) / z);
        }

        /// <summary>Sets the scrollable area to cover all content (and the page when paging is on).</summary>
        protected void UpdateExtent()
        {
            float r = 0, b = 0;
            foreach (PaintUnit u in paintUnits)
                if (u != null) { r = Math.Max(r, u.Bounds.Right); b = Math.Max(b, u.Bounds.Bottom); }
            foreach (Link l in Model.Lines)
            {
                r = Math.Max(r, Math.Max(l.Start.Location.X, l.End.Location.X));
                b = Math.Max(b, Math.Max(l.Start.Location.Y, l.End.Location.Y));
            }
            if (paging.Enabled) { r = Math.Max(r, PageRect.Right + paging.Padding.Width); b = Math.Max(b, PageRect.Bottom + paging.Padding.Height); }
            float z = zoom / 100f;
            Size want = new Size((int)Math.Ceiling((r + 20) * z), (int)Math.Ceiling((b + 20) * z));
            if (want != AutoScrollMinSize) AutoScrollMinSize = want;
        }

        private RectangleF PageRect => new RectangleF(paging.Padding.Width, paging.Padding.Height, paging.PageSize.Width, paging.PageSize.Height);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            GraphicsState state = g.Save();
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            float z = zoom / 100f;
            g.ScaleTransform(z, z);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (paging.Enabled)
            {
                RectangleF all = new RectangleF(0, 0, Math.Max(ClientSize.Width, AutoScrollMinSize.Width) / z, Math.Max(ClientSize.Height, AutoScrollMinSize.Height) / z);
                using (Brush ws = new SolidBrush(paging.WorkspaceColor)) g.FillRectangle(ws, all);
                using (Brush page = new SolidBrush(BackColor)) g.FillRectangle(page, PageRect);
            }
            if (DrawGrid && gridSize.Width > 1 && gridSize.Height > 1 && GridColor.A > 0)
            {
                RectangleF clip = g.ClipBounds;
                using (Pen grid = new Pen(GridColor))
                {
                    for (float x = (float)Math.Floor(clip.Left / gridSize.Width) * gridSize.Width; x <= clip.Right; x += gridSize.Width) g.DrawLine(grid, x, clip.Top, x, clip.Bottom);
                    for (float y = (float)Math.Floor(clip.Top / gridSize.Height) * gridSize.Height; y <= clip.Bottom; y += gridSize.Height) g.DrawLine(grid, clip.Left, y, clip.Right, y);
                }
            }
            foreach (Link l in Model.Lines) PaintLink(g, l);
            foreach (PaintUnit u in paintUnits)
            {
                if (u == null) continue;
                GraphicsState s = g.Save();
                try { u.Paint(g); } finally { g.Restore(s); }
            }
            g.Restore(state);
        }

        private static void PaintLink(Graphics g, Link l)
        {
            if (l.DrawShadow)
                using (Pen shadow = new Pen(Color.FromArgb(60, Color.Black), l.LineWidth))
                    DrawLink(g, shadow, l, new SizeF(2, 2));
            using (Pen pen = new Pen(l.LineColor, l.LineWidth)) DrawLink(g, pen, l, SizeF.Empty);
        }

        private static void DrawLink(Graphics g, Pen pen, Link l, SizeF offset)
        {
            PointF a = l.Start.Location + offset, b = l.End.Location + offset;
            g.DrawLine(pen, a, b);
            if (l.End.Marker != null && l.End.Marker.Style == MarkerStyle.Arrow) DrawArrowHead(g, pen, a, b);
            if (l.Start.Marker != null && l.Start.Marker.Style == MarkerStyle.Arrow) DrawArrowHead(g, pen, b, a);
        }

        /// <summary>Filled arrow head with its tip at 'tip', pointing away from 'from'.</summary>
        private static void DrawArrowHead(Graphics g, Pen pen, PointF from, PointF tip)
        {
            float dx = tip.X - from.X, dy = tip.Y - from.Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
            if (len < 0.5f) return;
            dx /= len; dy /= len;
            float size = 8f + pen.Width * 2f, half = size / 2.2f;
            PointF back = new PointF(tip.X - dx * size, tip.Y - dy * size);
            PointF[] head = { tip, new PointF(back.X - dy * half, back.Y + dx * half), new PointF(back.X + dy * half, back.Y - dx * half) };
            using (Brush brush = new SolidBrush(pen.Color)) g.FillPolygon(brush, head);
        }

        private static float DistanceToSegment(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            float t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            float ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(ex * ex + ey * ey);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus(); // so the wheel scrolls the diagram
            base.OnMouseDown(e);
        }

        /// <summary>Shows a hand over paint units.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Cursor want = GetItemAtPoint(e.Location) is PaintUnit ? Cursors.Hand : Cursors.Default;
            if (Cursor != want) Cursor = want;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }
    }
}

namespace Crainiate.Diagramming.Forms
{
    public class Margin
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    /// <summary>When enabled the diagram shows a page of PageSize, offset by Padding, on WorkspaceColor.</summary>
    public class Paging
    {
        public bool Enabled { get; set; }
        public Margin Margin { get; set; } = new Margin();
        public SizeF Padding { get; set; } = new SizeF(40f, 40f);
        public int Page { get; set; } = 1;
        public SizeF PageSize { get; set; } = new SizeF(793.7008f, 1122.52f);
        public Color WorkspaceColor { get; set; } = SystemColors.AppWorkspace;
    }
}

namespace Crainiate.Diagramming.Data
{
    // Imported by NavPanle.cs; nothing in it is used. A namespace needs a type to be visible to other assemblies.
    internal static class NamespacePlaceholder { }
}
