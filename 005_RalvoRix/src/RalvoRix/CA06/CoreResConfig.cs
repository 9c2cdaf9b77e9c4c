/*
 * Holds fixed relative paths of the client's config files, a form key and an HTTP remoting address
 * template. It also has two properties that draw the tray-popup images in code. Each read of an
 * image property allocates a new Bitmap that then belongs to the caller.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 客户端资源配置常量：文件路径均接在程序目录之后，故以分隔符开头。
    /// </summary>
    public static class CoreResConfig
    {
        public const string SYSTEM_COMMCONFIG = "\\Config\\CommunicationConfig.xml";
        public const string SYSTEM_OPTION = "\\Config\\SystemOption.xml";
        public const string SYSTEM_DESIGNCONFIG = "\\Design\\";
        public const string SYSTEM_VSTYLE = "\\Config\\ControlStyle.xml";
        public const string TABLE_CA02_BASE = "\\Config\\BaseTable.xml";
        public const string STYLE_FILE_NAME = "\\Config\\Style.xml";
        public const string MAIN_Favorites = "\\Config\\Favorites.xml";
        public const string MAIN_RIGHTMENU = "\\Config\\RightMenu.xml";
        public const string USERNAMEAUTOCOMP = "\\Config\\UserNameAutoComplete.txt";
        public const string FORM_NAVIGATION_KEY = "RalvoRix.CA02.FrmNavigation";
        /// <summary>
        /// 通讯地址模板：IP替换为"地址:端口"，ServerName替换为服务名
        /// </summary>
        public const string COMM_STRING = "http://IP/ServerName/remoting/HessianRemoting";

        /// <summary>
        /// 托盘提示背景（品红为透明色）
        /// </summary>
        public static Image skin3
        {
            get
            {
                // If this image is given to TaskbarNotifier.SetBackgroundBitmap, the form takes on
                // this 300x160 size.
                Bitmap bmp = new Bitmap(300, 160);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Everything left in this color outside the panel turns see-through wherever
                    // the same color is used as a transparency key.
                    g.Clear(Color.FromArgb(255, 0, 255));
                    // The panel spans x 60 to 296 and y 50 to 156, so it and its outline stay 4
                    // pixels inside the right and bottom edges of the 300x160 bitmap.
                    Rectangle r = new Rectangle(60, 50, 236, 106);
                    using (LinearGradientBrush b = new LinearGradientBrush(r, Color.White, Color.LightSteelBlue, LinearGradientMode.Vertical))
                        g.FillRectangle(b, r);
                    g.DrawRectangle(Pens.SteelBlue, r);
                }
                return bmp;
            }
        }

        /// <summary>
        /// 托盘提示关闭按钮
        /// </summary>
        public static Image close
        {
            get
            {
                // The two 1-pixel diagonals from (3,3) to (10,10) and from (10,3) to (3,10) form
                // an X centered in the 14x14 square. It sits on the same magenta background that
                // SetCloseBitmap can make transparent.
                Bitmap bmp = new Bitmap(14, 14);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(255, 0, 255));
                    g.DrawLine(Pens.DimGray, 3, 3, 10, 10);
                    g.DrawLine(Pens.DimGray, 10, 3, 3, 10);
                }
                return bmp;
            }
        }
    }
}
