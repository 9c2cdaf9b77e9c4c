// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Font settings of an Appearance; unset values keep the control's own font.</summary>
    public class FontData
    {
        internal event EventHandler Changed;
        DefaultableBoolean bold;
        string name;
        float size;

        /// <summary>
        /// The library's FontData also has Italic, Underline and Strikeout settings, while this
        /// stub keeps only bold, name and size, so any other style comes unchanged from the
        /// control's own font.
        /// </summary>
        public DefaultableBoolean Bold { get { return bold; } set { bold = value; OnChanged(); } }
        public string BoldAsString
        {
            get { return bold.ToString(); }
            set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }
        public string Name { get { return name; } set { name = value; OnChanged(); } }
        public float SizeInPoints { get { return size; } set { size = value; OnChanged(); } }

        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        internal bool IsSet { get { return bold != DefaultableBoolean.Default || !string.IsNullOrEmpty(name) || size > 0; } }

        internal Font Apply(Font baseFont)
        {
            if (!IsSet || baseFont == null) return baseFont;
            var style = baseFont.Style;
            if (bold == DefaultableBoolean.True) style |= FontStyle.Bold;
            else if (bold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
            try { return new Font(string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name, size > 0 ? size : baseFont.SizeInPoints, style, GraphicsUnit.Point); }
            catch (ArgumentException) { return baseFont; }
        }
    }

    /// <summary>Colours, image, alignment and font settings that controls apply to themselves.</summary>
    public class Appearance
    {
        /// <summary>Raised whenever a setting changes, so owners can re-apply it.</summary>
        internal event EventHandler Changed;

        Color backColor = Color.Empty, backColor2 = Color.Empty, borderColor = Color.Empty, borderColor2 = Color.Empty, foreColor = Color.Empty;
        GradientStyle gradientStyle;
        GradientAlignment gradientAlignment;
        TextTrimming textTrimming;
        HAlign hAlign;
        VAlign vAlign;
        Image imageBackground;
        ImageBackgroundStyle imageBackgroundStyle;
        Alpha imageBackgroundAlpha;
        object image;
        readonly FontData fontData = new FontData();

        public Appearance() { fontData.Changed += (s, e) => OnChanged(); }

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Color BorderColor2 { get { return borderColor2; } set { borderColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public GradientStyle BackGradientStyle { get { return gradientStyle; } set { gradientStyle = value; OnChanged(); } }
        public GradientAlignment BackGradientAlignment { get { return gradientAlignment; } set { gradientAlignment = value; OnChanged(); } }
        public TextTrimming TextTrimming { get { return textTrimming; } set { textTrimming = value; OnChanged(); } }
        public HAlign TextHAlign { get { return hAlign; } set { hAlign = value; OnChanged(); } }
        public VAlign TextVAlign { get { return vAlign; } set { vAlign = value; OnChanged(); } }
        public string TextHAlignAsString
        {
            get { return hAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }
        public string TextVAlignAsString
        {
            get { return vAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }
        public Image ImageBackground { get { return imageBackground; } set { imageBackground = value; OnChanged(); } }
        public ImageBackgroundStyle ImageBackgroundStyle { get { return imageBackgroundStyle; } set { imageBackgroundStyle = value; OnChanged(); } }
        public Alpha ImageBackgroundAlpha { get { return imageBackgroundAlpha; } set { imageBackgroundAlpha = value; OnChanged(); } }
        /// <summary>An Image, or an index/key into the owner's image list.</summary>
        public object Image { get { return image; } set { image = value; OnChanged(); } }
        public FontData FontData { get { return fontData; } }

        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        internal Image ImageAsImage { get { return image as Image; } }

        /// <summary>Text alignment for WinForms (unset directions take the given defaults), or null when neither direction is set.</summary>
        internal ContentAlignment? ToContentAlignment(HAlign defaultH, VAlign defaultV)
        {
            if (hAlign == HAlign.Default && vAlign == VAlign.Default) return null;
            HAlign h = hAlign == HAlign.Default ? defaultH : hAlign;
            VAlign v = vAlign == VAlign.Default ? defaultV : vAlign;
            int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : 0;
            int row = v == VAlign.Top ? 0 : v == VAlign.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }

        /// <summary>Applies colours, font and background image to a control (text alignment is left to the owner).</summary>
        internal void ApplyTo(Control c)
        {
            // This stub stores BackColor2, the border colours, the gradient settings, TextTrimming
            // and ImageBackgroundAlpha but never draws them, unlike the library's controls, which
            // paint gradients and borders from those settings themselves.
            if (c == null) return;
            if (!backColor.IsEmpty) { try { c.BackColor = backColor; } catch (ArgumentException) { } }
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
            if (imageBackground != null)
            {
                c.BackgroundImage = imageBackground;
                c.BackgroundImageLayout = imageBackgroundStyle == ImageBackgroundStyle.Tiled ? ImageLayout.Tile
                    : imageBackgroundStyle == ImageBackgroundStyle.Centered ? ImageLayout.Center : ImageLayout.Stretch;
            }
            if (fontData.IsSet) c.Font = fontData.Apply(c.Font);
        }
    }
}
