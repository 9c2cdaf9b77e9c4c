/*
 * Reads every file in the Background, ToolLarge, ToolSmall and MenuLarge subfolders of Images into
 * static collections. Each entry is keyed by the file name without extension, so Load must run
 * once before any lookup. Background files become an Icon when the name ends in a lowercase ".ico"
 * and a Bitmap otherwise. The other three folders always give Bitmaps. A missing subfolder adds
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 图片库：主窗体建立前由Load从程序目录的Images下各文件夹读入，键为不带扩展名的文件名。
    /// </summary>
    public static class CoreImageList
    {
        public static Hashtable HA_BACKGROUND_IMAGE = new Hashtable();
        public static Dictionary<string, Image> IL_MAINTOOL_IMAGE_LARGE = new Dictionary<string, Image>();
        public static Dictionary<string, Image> IL_MAINTOOL_IMAGE_SMALL = new Dictionary<string, Image>();
        public static Dictionary<string, Image> IL_MAINMENU_IMAGE_LARGE = new Dictionary<string, Image>();
        public static ImageList NavDEPART_IMAGE = new ImageList();

        public static void Load(string applicationPath)
        {
            string root = Path.Combine(applicationPath, "Images");
            // Values in HA_BACKGROUND_IMAGE are a mix of Icon and Image, so readers must check the
            // type before casting.
            foreach (string file in Files(root, "Background"))
            {
                if (file.EndsWith(".ico"))
                    HA_BACKGROUND_IMAGE[Path.GetFileNameWithoutExtension(file)] = new Icon(file);
                else
                    HA_BACKGROUND_IMAGE[Path.GetFileNameWithoutExtension(file)] = ReadImage(file);
            }
            Fill(IL_MAINTOOL_IMAGE_LARGE, Files(root, "ToolLarge"));
            Fill(IL_MAINTOOL_IMAGE_SMALL, Files(root, "ToolSmall"));
            Fill(IL_MAINMENU_IMAGE_LARGE, Files(root, "MenuLarge"));
        }

        private static string[] Files(string root, string folder)
        {
            string dir = Path.Combine(root, folder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
        }

        /// <summary>
        /// Two files with the same base name, such as "a.png" and "a.bmp", share the key "a", and
        /// whichever is enumerated later replaces the other.
        /// </summary>
        private static void Fill(Dictionary<string, Image> images, string[] files)
        {
            foreach (string file in files)
                images[Path.GetFileNameWithoutExtension(file)] = ReadImage(file);
        }

        private static Image ReadImage(string file)
        {
            // The bytes are read up front and the decoded image is copied into a new Bitmap. The
            // result therefore neither keeps the file open nor depends on the stream disposed
            // here.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(file)))
                return new Bitmap(Image.FromStream(ms));
        }
    }
}
