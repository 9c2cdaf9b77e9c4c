/*
 * Builds one shared 16x16, 32-bit ImageList of four glyphs the first time it is read, drawing them
 * in code rather than loading files. Glyph draws either a folder shape or a page shape in the
 * given colour. The order of the four Add calls fixes the indexes that tree nodes use.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CoreBpm.Resource.Runtime
{
    /// <summary>
    /// 主菜单树图标：0 系统，1 一级菜单，2 文件夹，3 窗口。
    /// </summary>
    public static class MainFormImageList
    {
        private static ImageList ilMainTree;

        public static ImageList ILMainTree
        {
            get
            {
                // The list is created once and then reused, so every tree that uses it sees the
                // same images.
                if (ilMainTree == null)
                {
                    ilMainTree = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
                    ilMainTree.Images.Add(Glyph(Color.SteelBlue, true));
                    ilMainTree.Images.Add(Glyph(Color.SeaGreen, true));
                    ilMainTree.Images.Add(Glyph(Color.Goldenrod, true));
                    ilMainTree.Images.Add(Glyph(Color.SlateGray, false));
                }
                return ilMainTree;
            }
        }

        private static Bitmap Glyph(Color color, bool folder)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(color))
            {
                if (folder)
                {
                    g.FillRectangle(brush, 1, 3, 6, 3);
                    g.FillRectangle(brush, 1, 5, 14, 9);
                }
                else
                {
                    g.FillRectangle(Brushes.White, 2, 1, 12, 14);
                    // DrawRectangle covers width+1 by height+1 pixels, so 11x13 exactly outlines
                    // the 12x14 white sheet filled above.
                    g.DrawRectangle(new Pen(color), 2, 1, 11, 13);
                    g.FillRectangle(brush, 2, 1, 12, 3);
                }
            }
            return bmp;
        }
    }
}

namespace CoreBpmRes
{
}
