/*
 * A borderless popup that slides up from below the primary screen's working area at its right
 * edge, waits, then slides down and closes. One timer drives it through the state field. Set it up
 * with SetBackgroundBitmap, SetCloseBitmap and the title and content rectangles, then call Show
 * with texts and timings. Close disposes a form shown this way, so each notification needs a new
 * instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 托盘提示窗：带皮肤的无边框窗体，从屏幕右下角升起，停留后隐藏。
    /// </summary>
    public class TaskbarNotifier : Form
    {
        public Rectangle TitleRectangle;
        public Rectangle ContentRectangle;
        public bool CloseClickable = true;
        public bool TitleClickable;
        public bool ContentClickable;
        public bool EnableSelectionRectangle;
        public bool KeepVisibleOnMousOver;
        public bool IsIsMouseOverPopup;
        public bool ReShowOnMouseOver;

        private Image closeImage;
        private Point closeLocation;
        private string titleText = "";
        private string contentText = "";
        private int state; // 0 隐藏 1 出现 2 停留 3 消失
        /// <summary>
        /// showStep and hideStep are pixels moved per 10 ms tick, and stayMs becomes the timer
        /// interval for the pause.
        /// </summary>
        private int showStep, hideStep, stayMs;
        private Timer timer = new Timer();

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, 160);
            timer.Tick += OnTimer;
        }

        public void SetBackgroundBitmap(Image image, Color transparencyColor)
        {
            // The form takes the image's size, so TitleRectangle, ContentRectangle and the close
            // position are all in that image's pixel coordinates.
            BackgroundImage = image;
            Size = image.Size;
            TransparencyKey = transparencyColor;
        }

        public void SetCloseBitmap(Image image, Color transparencyColor, Point position)
        {
            // Working on a copy leaves the caller's image unchanged, and MakeTransparent turns
            // every pixel of transparencyColor fully transparent when OnPaint draws it.
            Bitmap bmp = new Bitmap(image);
            bmp.MakeTransparent(transparencyColor);
            closeImage = bmp;
            closeLocation = position;
        }

        public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
        {
            titleText = title;
            contentText = content;
            // This value becomes a Timer interval later, so it must be at least 1.
            stayMs = timeToStay;
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            // The move is spread over the given milliseconds at one step per 10 ms tick. Height
            // 160 and timeToShow 500 give 160*10/500 = 3 pixels per tick. Times under 10 count as
            // 10, which moves the whole height in one tick, and the step is never below 1.
            showStep = Math.Max(1, Height * 10 / Math.Max(10, timeToShow));
            hideStep = Math.Max(1, Height * 10 / Math.Max(10, timeToHide));
            // The popup starts just below the working area, flush with its right edge.
            Location = new Point(wa.Right - Width, wa.Bottom);
            state = 1;
            timer.Interval = 10;
            base.Show();
            timer.Start();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            int bottom = Screen.PrimaryScreen.WorkingArea.Bottom;
            if (state == 1)
            {
                // Clamping to bottom - Height makes the last step stop exactly flush, even when
                // Height is not a multiple of showStep.
                Top = Math.Max(bottom - Height, Top - showStep);
                if (Top <= bottom - Height) { state = 2; timer.Interval = stayMs; }
            }
            else if (state == 2)
            {
                // While the cursor is over the form the tick returns without changing state, so
                // the check repeats every stayMs until the cursor leaves.
                if (KeepVisibleOnMousOver && Bounds.Contains(Cursor.Position)) return;
                state = 3;
                timer.Interval = 10;
            }
            else if (state == 3)
            {
                Top += hideStep;
                // Once Top reaches the working-area bottom, the form lies entirely below it and is
                // closed.
                if (Top >= bottom) { timer.Stop(); Close(); }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (closeImage != null) e.Graphics.DrawImage(closeImage, closeLocation);
            // The title is drawn bold, and both texts wrap inside their rectangles. Rectangles
            // left at their empty default show no text.
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, titleText, bold, TitleRectangle, Color.Black, TextFormatFlags.WordBreak);
            TextRenderer.DrawText(e.Graphics, contentText, Font, ContentRectangle, Color.Black, TextFormatFlags.WordBreak);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release counts only inside the close image's own rectangle, and only when
            // CloseClickable is true and a close image was set.
            if (CloseClickable && closeImage != null && new Rectangle(closeLocation, closeImage.Size).Contains(e.Location))
            {
                timer.Stop();
                Close();
            }
        }
    }
}
