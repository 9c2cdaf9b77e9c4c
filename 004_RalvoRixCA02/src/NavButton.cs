/*
 * Hand-drawn navigation tile rather than a control: a PaintUnit that Paint draws onto a supplied
 * Graphics. The constructor fixes the name, border pen and font, and starts the tile at 80x80. It
 * takes its image from the large main-menu image set when the key is found. An empty or unknown
 * key leaves no image, so only the caption and border are drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using RalvoRix.CA;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 导航页上的按钮：图片在上、标题在下，灰色边框；不可用时显示为灰色。
    /// </summary>
    public class NavButton : PaintUnit
    {
        private string itemName;
        private Pen border;
        private Font font;

        public string ItemKey = "";
        public string ItemType = "";
        public Image ItemImage;
        public bool IsAllowMove;
        public bool Enable = true;
        public object Tag;

        public NavButton(string itemName, string imageKey, Point location, Pen border, Font font)
        {
            this.itemName = itemName;
            this.border = border;
            this.font = font;
            Location = location;
            Size = new Size(80, 80);
            if (!string.IsNullOrEmpty(imageKey) && CoreImageList.IL_MAINMENU_IMAGE_LARGE.ContainsKey(imageKey))
                ItemImage = CoreImageList.IL_MAINMENU_IMAGE_LARGE[imageKey];
        }

        public string ItemName
        {
            get { return itemName; }
        }

        public Size ItemSize
        {
            set { Size = value; }
        }

        public override void Paint(Graphics g)
        {
            Rectangle r = Bounds;
            int textHeight = font.Height + 4;
            if (ItemImage != null)
            {
                // The image is a square that fits above the text with 4-pixel margins and is never
                // smaller than 8. At 80x80 with a 17-pixel font, textHeight is 21 and side is
                // min(72, 51) = 51, placed (80-51)/2 = 14 pixels in.
                int side = System.Math.Max(8, System.Math.Min(r.Width - 8, r.Height - textHeight - 8));
                Rectangle img = new Rectangle(r.X + (r.Width - side) / 2, r.Y + 4, side, side);
                if (Enable)
                    g.DrawImage(ItemImage, img);
                else
                    ControlPaint.DrawImageDisabled(g, ItemImage, img.X, img.Y, Color.Transparent);
            }
            TextRenderer.DrawText(g, itemName, font, new Rectangle(r.X, r.Bottom - textHeight, r.Width, textHeight),
                Enable ? Color.Black : Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            g.DrawRectangle(border, r);
        }
    }
}
