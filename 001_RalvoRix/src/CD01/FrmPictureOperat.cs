using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalvoRix.CD01
{
    /// <summary>
    /// 用户图片操作窗口（拖拚，裁剪图片）
    /// </summary>
    public partial class FrmPictureOperat : System.Windows.Forms.Form
    {


        #region "PICTURE_OPERAT定义"
        //定义拖动据位位置

        int imgHeadWidth = 124; //剪切图像宽度
        int imgHeadHeight = 152; //剪切图像高度
        public Image resultImage = null; //返回的图像

        Point mouseDownPoint; //鼠标按下的点
        string tempPath = "";

        #endregion

        public FrmPictureOperat(string path)
        {
            InitializeComponent();
            tempPath = path;
        }

        private void PictureOperatFrm_Load(object sender, EventArgs e)
        {
            InitializeContext();

            LoadImage();
        }

        private void InitializeContext()
        {
            string str = "124,152";

            string[] dataString = str.Split(',');
            if (dataString != null && dataString.Length == 2)
            {
                imgHeadWidth = Int32.Parse(dataString[0]);
                imgHeadHeight = Int32.Parse(dataString[1]);

                // The two extra pixels leave room for the single-pixel border on each side.
                this.panelCapture.Width = imgHeadWidth + 2;
                this.panelCapture.Height = imgHeadHeight + 2;
            }

            picHead.SendToBack();
            panelCapture.BackColor = Color.Transparent;
            // Parenting the frame to the picture makes its location relative to the picture, which
            // the capture offset relies on.
            panelCapture.Parent = picHead;
            panelCapture.BringToFront();
        }


        private void LoadImage()
        {
            Image image = Image.FromFile(tempPath);

            picHead.Height = image.Height;
            picHead.Width = image.Width;
            picHead.Image = image;
            picHead.SendToBack();

            bool frameShrunk = false;
            //如果原图高度宽度小于裁刀，设置高度
            if (picHead.Height <= this.panelCapture.Height)
            {
                // Shrinks the frame to one pixel less than a small image, e.g. a 100-pixel-high
                // image gives a 99-pixel frame and moves it to the picture's origin.
                this.panelCapture.Height = picHead.Height - 1;
                frameShrunk = true;
            }
            if (picHead.Width <= panelCapture.Width)
            {
                panelCapture.Width = picHead.Width - 1;
                frameShrunk = true;
            }
            if (frameShrunk)
            {
                panelCapture.Location = Point.Empty;
            }
        }

        #region "按钮事件"


        //鼠标按下时
        private void panelCapture_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPoint = Cursor.Position;
        }

        //鼠标移动时
        private void panelCapture_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves by the screen-cursor delta since the last event, then resets the anchor,
                // so each step is incremental; the frame is not clamped to the picture.
                int xMove = Cursor.Position.X - mouseDownPoint.X;
                int yMove = Cursor.Position.Y - mouseDownPoint.Y;

                this.panelCapture.Location = new Point(panelCapture.Location.X + xMove, panelCapture.Location.Y + yMove);
                mouseDownPoint = Cursor.Position;
            }
        }

        private void panelCapture_Paint(object sender, PaintEventArgs e)
        {

        }


        //裁剪图像方法
        private void panelCapture_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //裁剪窗体时隐藏裁刀
            panelCapture.Visible = false;
            // The frame is hidden and the picture under it repainted before capture so the frame
            // is not copied into the result; the finally block shows it again on failure too.
            picHead.Update();
            CaptureHead();
        }

        private void CaptureHead()
        {

            try
            {
                // The bitmap keeps the configured 124x152 size even when the frame was shrunk for
                // a small image; then only the inside of the shrunk frame is copied into it.
                Bitmap bmpImage = new Bitmap(imgHeadWidth, imgHeadHeight);

                using (Graphics g = Graphics.FromImage(bmpImage))
                {
                    // The capture reads screen pixels, so the source point is the screen position of
                    // the inside of the frame, whatever the window's border, title bar and scrolling.
                    Point pointImgSize = panelCapture.PointToScreen(Point.Empty); //图像位置
                    Point pointSoureSize = new Point(0, 0); //目标起点
                    Size sizeOfBmp = panelCapture.ClientSize; //图片尺寸

                    //复制屏幕上的位图
                    g.CopyFromScreen(pointImgSize, pointSoureSize, sizeOfBmp);

                    IntPtr ptr = g.GetHdc();
                    g.ReleaseHdc(ptr);
                }
                this.resultImage = bmpImage;

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                MessageBox.Show("未知异常！");
            }
            finally
            {
                this.panelCapture.Visible = true;

            }
        }

        #endregion


    }



}
