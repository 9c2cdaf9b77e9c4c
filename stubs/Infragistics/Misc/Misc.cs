// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Office2000, Office2003, Office2007, XP, VisualStudio2005, WindowsVista, Rectangular }
    public enum GroupBoxHeaderPosition
    {
        Default, TopOnBorder, TopInsideBorder, TopOutsideBorder, BottomOnBorder, BottomInsideBorder, BottomOutsideBorder,
        LeftOnBorder, LeftInsideBorder, LeftOutsideBorder, RightOnBorder, RightInsideBorder, RightOutsideBorder
    }
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, RectangularDashed, RectangularDotted, RectangularInset, RectangularRaised, RectangularEtched, RectangularSolidRounded, HeaderSolid }
    public enum GroupBoxVerticalTextOrientation { Default, Horizontal, Stacked, VerticalFacingLeft, VerticalFacingRight }

    /// <summary>Button whose Appearance sets colours, image, font and text alignment.</summary>
    public class UltraButton : Button
    {
        readonly AppearanceHolder appearance;
        bool acceptsFocus = true;

        public UltraButton() { appearance = new AppearanceHolder(ApplyAppearance); }

        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        /// <summary>
        /// ButtonStyle and UseOsThemes are only stored and change nothing on screen here, unlike
        /// Infragistics, where they change how the button is drawn.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        /// <summary>False keeps the button from taking the focus when clicked or tabbed to.</summary>
        public bool AcceptsFocus
        {
            get { return acceptsFocus; }
            set { acceptsFocus = value; SetStyle(ControlStyles.Selectable, value); }
        }

        void ApplyAppearance()
        {
            Appearance a = appearance.Peek;
            if (a == null) return;
            a.ApplyTo(this);
            TextAlign = a.ToContentAlignment(HAlign.Center, VAlign.Middle) ?? ContentAlignment.MiddleCenter;
            if (a.ImageAsImage != null) Image = a.ImageAsImage;
        }
    }

    /// <summary>Label whose Appearance sets colours, image, font and text alignment.</summary>
    public class UltraLabel : Label
    {
        readonly AppearanceHolder appearance;
        public UltraLabel() { appearance = new AppearanceHolder(ApplyAppearance); }
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }

        void ApplyAppearance()
        {
            Appearance a = appearance.Peek;
            if (a == null) return;
            a.ApplyTo(this);
            TextAlign = a.ToContentAlignment(HAlign.Left, VAlign.Top) ?? ContentAlignment.TopLeft;
            if (a.ImageAsImage != null) Image = a.ImageAsImage;
        }
    }

    /// <summary>Panel whose Appearance sets colours and background image.</summary>
    public class UltraPanel : Panel
    {
        readonly AppearanceHolder appearance;
        public UltraPanel() { appearance = new AppearanceHolder(() => { if (appearance.Peek != null) appearance.Peek.ApplyTo(this); }); }
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
    }

    /// <summary>Group box; ViewStyle is kept as a setting.</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public GroupBoxViewStyle ViewStyle { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The content area of an UltraExpandableGroupBox.</summary>
    public class UltraExpandableGroupBoxPanel : Panel { }

    /// <summary>
    /// Box with a clickable header that collapses it to the header alone and expands it back to
    /// ExpandedSize. Left/RightInsideBorder put the header in a vertical strip (on the right/left
    /// side respectively, as the designer layouts of the callers show); other positions put it on top.
    /// </summary>
    public class UltraExpandableGroupBox : Control, ISupportInitialize
    {
        const int StripWidth = 20, TopHeight = 19, Margin3 = 3;
        readonly AppearanceHolder headerAppearance;
        bool expanded = true, resizing;
        Size expandedSize;
        GroupBoxHeaderPosition headerPosition;

        public UltraExpandableGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            headerAppearance = new AppearanceHolder(Invalidate);
        }

        public Appearance HeaderAppearance { get { return headerAppearance.Get(); } set { headerAppearance.Set(value); } }
        public GroupBoxBorderStyle BorderStyle { get; set; }
        /// <summary>Kept as a setting; a vertical header always stacks its characters.</summary>
        public GroupBoxVerticalTextOrientation VerticalTextOrientation { get; set; }
        /// <summary>
        /// ViewStyle and UseOsThemes are only stored here and leave the drawing unchanged, unlike
        /// Infragistics.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public GroupBoxHeaderPosition HeaderPosition
        {
            get { return headerPosition; }
            set { headerPosition = value; PerformLayout(); Invalidate(); }
        }

        /// <summary>Size the box takes when expanded; tracks the size while expanded.</summary>
        public Size ExpandedSize
        {
            get { return expandedSize; }
            set { expandedSize = value; if (expanded && !value.IsEmpty) SetSize(value); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                foreach (Control c in Controls) c.Visible = value;
                if (value) { if (!expandedSize.IsEmpty) SetSize(expandedSize); }
                else SetSize(Vertical ? new Size(StripWidth, Height) : new Size(Width, TopHeight));
                Invalidate();
            }
        }

        bool Vertical { get { return StripOnRight || StripOnLeft; } }
        bool StripOnRight { get { return headerPosition >= GroupBoxHeaderPosition.LeftOnBorder && headerPosition <= GroupBoxHeaderPosition.LeftOutsideBorder; } }
        bool StripOnLeft { get { return headerPosition >= GroupBoxHeaderPosition.RightOnBorder; } }

        Rectangle HeaderRect
        {
            get
            {
                if (StripOnRight) return new Rectangle(Width - StripWidth, 0, StripWidth, Height);
                if (StripOnLeft) return new Rectangle(0, 0, StripWidth, Height);
                return new Rectangle(0, 0, Width, TopHeight);
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                if (StripOnRight) return new Rectangle(Margin3, Margin3, Math.Max(0, Width - StripWidth - Margin3), Math.Max(0, Height - 2 * Margin3));
                if (StripOnLeft) return new Rectangle(StripWidth, Margin3, Math.Max(0, Width - StripWidth - Margin3), Math.Max(0, Height - 2 * Margin3));
                return new Rectangle(Margin3, TopHeight, Math.Max(0, Width - 2 * Margin3), Math.Max(0, Height - TopHeight - Margin3));
            }
        }

        void SetSize(Size s)
        {
            resizing = true;
            try { Size = s; }
            finally { resizing = false; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (expanded && !resizing) expandedSize = Size;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && HeaderRect.Contains(e.Location)) Expanded = !Expanded;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle h = HeaderRect;
            Appearance a = headerAppearance.Peek;
            Color back = a != null && !a.BackColor.IsEmpty ? a.BackColor : SystemColors.ControlDark;
            Color fore = a != null && !a.ForeColor.IsEmpty ? a.ForeColor : SystemColors.ControlText;
            using (var b = new SolidBrush(back)) g.FillRectangle(b, h);
            // Any border style other than None gives the same plain one-pixel rectangle here;
            // Infragistics draws each GroupBoxBorderStyle differently.
            if (BorderStyle != GroupBoxBorderStyle.None)
                using (var p = new Pen(SystemColors.ControlDark)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            // Arrow pointing the way the box will move when clicked.
            string arrow = Vertical ? ((expanded ^ StripOnLeft) ? "«" : "»") : (expanded ? "▲" : "▼");
            string text = arrow + " " + (Text ?? "");
            using (var br = new SolidBrush(fore))
            {
                if (!Vertical)
                {
                    var sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
                    g.DrawString(text, Font, br, new RectangleF(h.X + 4, h.Y, h.Width - 8, h.Height), sf);
                }
                else
                {
                    // Vertical header: one character under the other.
                    float y = h.Y + 4;
                    foreach (char ch in arrow + (Text ?? ""))
                    {
                        SizeF s = g.MeasureString(ch.ToString(), Font);
                        g.DrawString(ch.ToString(), Font, br, h.X + (h.Width - s.Width) / 2, y);
                        y += s.Height;
                    }
                }
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { PerformLayout(); }
    }
}
