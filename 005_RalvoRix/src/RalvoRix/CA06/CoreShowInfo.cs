/*
 * Builds an 80-by-80 tile that shows a picture above a caption, with properties that read and
 * write the picture and the caption text directly. When the tile is movable, the nested
 * ControlMoveResize listens to the picture box's mouse events but moves and resizes the whole
 * tile. It uses screen-space deltas captured at mouse-down and cleared at mouse-up. A separate
 * mouse-up handler snaps the tile to a grid 48 pixels wide and 32 pixels tall inside its parent,
 * widening the parent when the target column lies past its right edge.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 图片+标题自定义控件
    /// </summary>
    public partial class CoreShowInfo : UserControl
    {
        /// <summary>
        /// Holds the negated click point from CoreShowInfo_MouseDown; a click at (5, 9) stores (-5,
        /// -9).
        /// </summary>
        Point mouse_offset = new Point();
        public CoreShowInfo(bool isCanMove)
        {
            // InitializeComponent must run first, because it creates picShow and adds it to this
            // control. The drag helper relies on that to find the tile as the picture box's
            // parent. The 80-by-80 size then replaces the designer size.
            InitializeComponent();
            this.Size = new System.Drawing.Size(80, 80);
            this.BackColor = Color.Transparent;
            // The handlers go on the picture box because it fills the tile above the caption and
            // so receives the clicks there.
            if (isCanMove)
                new ControlMoveResize(this.picShow, this);
        }

        private string textlbl = "";

        /// <summary>
        /// Returns the inner picture box itself, so callers can change it or hook its events
        /// directly.
        /// </summary>
        public PictureBox picbox
        {
            get { return this.picShow; }
        }
        /// <summary>
        /// Imagepic and Textlbl store nothing of their own; they read and write the picture box
        /// image and the label text.
        /// </summary>
        public Image Imagepic
        {
            get
            {
                return this.picShow.Image;
            }
            set
            {
                this.picShow.Image = value;
            }
        }

        public string Textlbl
        {
            get
            {
                return lblText.Text;
            }
            set
            {

                lblText.Text = value;
            }
        }

        public virtual void CoreShowInfo_MouseDown(object sender, MouseEventArgs e)
        {
            mouse_offset = new Point(-e.X, -e.Y);
        }


        /// <summary>
        /// Grid snap: the screen cursor is converted to the client coordinates of the sender's
        /// parent. The column is X / 48 and the row is Y / 32 by integer division, and the tile
        /// lands at (column * 48, row * 32 + 25). Example: point (100, 70) gives column 2, row 2
        /// and location (96, 89).
        /// </summary>
        public virtual void CoreShowInfo_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point p = Control.MousePosition;
                p = ((Control)sender).Parent.PointToClient(p);
                int x = p.X / 48;
                int y = p.Y / 32;
                // Column 0 is mapped to column 1, so the tile never sits closer than 48 pixels to
                // the parent's left side.
                if (x == 0)
                {
                    x = 1;

                }
                Point q = new Point(x * 48, y * 32 + 25);
                if (this.Location == q)
                {
                    return;

                }
                // Rows beyond 15 are refused with a message; a Y of 512 gives row 16 and no move.
                if (y > 15)//往下边看太远了
                {
                    MessageBox.Show("超出范围！");
                    return;

                }

                // Widens the parent to the right edge of the target column, for example to 240 for
                // column 4, and never narrows it.
                if ((x + 1) * 48 > this.Parent.Width)
                {
                    this.Parent.Width = (x + 1) * 48;


                }
                this.Location = q;
                this.Location = new Point(x * 48, y * 32 + 25);

                this.Parent.Refresh();

            }
        }

        /// <summary>
        /// Moves and resizes the tile that owns a picture box. The edge tests use the picture box
        /// (the sender), while the cursor shape, position and size belong to the tile. The bottom
        /// edge is therefore the picture box's bottom, just above the docked caption.
        /// </summary>
        public class ControlMoveResize
        {
            Point pCtrlLastCoordinate = new Point(0, 0);
            Point pCursorOffset = new Point(0, 0);
            Point pCursorLastCoordinate = new Point(0, 0);

            private bool IsMoving;
            private bool IsChangeSize;


            private Control ctrl;
            private CoreShowInfo Containe;

            private bool XL;
            private bool XR;
            private bool YD;
            private int xleft;
            private int xright;
            private int yup;
            private int width;
            private int height;

            public ControlMoveResize(PictureBox c, CoreShowInfo parentContain)
            {
                // The tile is found as the picture box's parent, so the picture box must already
                // have been added to it.
                this.ctrl = c.Parent;
                // Each press takes the tile's size again, so a resize adds the drag delta to the
                // size of the whole tile at mouse-down.
                this.width = c.Width;
                this.height = c.Height;
                Containe = parentContain;
                c.MouseDown += new MouseEventHandler(MouseDown);
                c.MouseMove += new MouseEventHandler(MouseMove);
                c.MouseUp += new MouseEventHandler(MouseUp);

                this.XL = false;
                this.XR = false;
                this.YD = false;
            }


            private void MouseDown(object sender, MouseEventArgs e)
            {
                if (Containe == null)
                    return;

                if (e.Button == MouseButtons.Left)
                {
                    // Position and size are taken from the tile, not the picture box, at each left
                    // press.
                    this.pCtrlLastCoordinate.X = this.ctrl.Left;
                    this.pCtrlLastCoordinate.Y = this.ctrl.Top;
                    this.pCursorLastCoordinate.X = Cursor.Position.X;
                    this.pCursorLastCoordinate.Y = Cursor.Position.Y;
                    this.width = ctrl.Width;
                    this.height = ctrl.Height;

                    // MouseMove sets the Cross cursor on the tile; the picture box shows it too
                    // unless the picture box has its own cursor set.
                    if (ctrl.Cursor == Cursors.Cross)
                    {
                        this.IsChangeSize = true;
                        if (e.X == 0)
                        { this.XL = true; return; }
                        if (e.X == ((Control)sender).Width - 1)
                        { this.XR = true; return; }
                        if (e.Y == ((Control)sender).Height - 1)
                        { this.YD = true; return; }
                    }
                    else
                    {
                        this.IsMoving = true;
                    }
                }
            }

            private void MouseMove(object sender, MouseEventArgs e)
            {
                // The edges are the left column, the right column and the bottom row of the
                // picture box's client area, measured with the sender's size.
                if (e.X == 0 || e.X == ((Control)sender).Width - 1 || e.Y == ((Control)sender).Height - 1)
                {
                    ctrl.Cursor = Cursors.Cross;
                }
                else
                {
                    ctrl.Cursor = Cursors.Hand;
                }

                if (Containe == null)
                    return;

                if (e.Button == MouseButtons.Left)
                {
                    // A move adds the screen-space cursor delta since mouse-down to the tile's
                    // starting position.
                    if (this.IsMoving == true)
                    {
                        Point pCurpos;
                        pCurpos = new Point(Cursor.Position.X, Cursor.Position.Y);
                        this.pCursorOffset.X = pCurpos.X - pCursorLastCoordinate.X;
                        this.pCursorOffset.Y = pCurpos.Y - pCursorLastCoordinate.Y;
                        this.ctrl.Left = this.pCtrlLastCoordinate.X + this.pCursorOffset.X;
                        this.ctrl.Top = this.pCtrlLastCoordinate.Y + this.pCursorOffset.Y;
                    }
                    if (this.IsChangeSize == true)
                    {
                        Point pCurpos;
                        pCurpos = new Point(Cursor.Position.X, Cursor.Position.Y);

                        // A left-edge resize widens the tile by the leftward cursor travel and
                        // shifts it by the same amount. Right and bottom resizes change only the
                        // width or height and restore the starting position.
                        if (XL)
                        { xleft = pCurpos.X - pCursorLastCoordinate.X; ctrl.Size = new Size(width - xleft, ctrl.Size.Height); this.pCursorOffset.X = pCurpos.X - pCursorLastCoordinate.X; this.pCursorOffset.Y = pCurpos.Y - pCursorLastCoordinate.Y; ctrl.Left = this.pCtrlLastCoordinate.X + this.pCursorOffset.X; ctrl.Top = this.pCtrlLastCoordinate.Y + this.pCursorOffset.Y; ctrl.Invalidate(); return; }
                        if (XR)
                        { xright = pCurpos.X - pCursorLastCoordinate.X; ctrl.Size = new Size(width + xright, ctrl.Size.Height); this.pCursorOffset.X = pCurpos.X - pCursorLastCoordinate.X; this.pCursorOffset.Y = pCurpos.Y - pCursorLastCoordinate.Y; ctrl.Left = this.pCtrlLastCoordinate.X; ctrl.Top = this.pCtrlLastCoordinate.Y; ctrl.Invalidate(); return; }
                        if (YD)
                        { yup = pCurpos.Y - pCursorLastCoordinate.Y; ctrl.Size = new Size(ctrl.Width, height + yup); this.pCursorOffset.X = pCurpos.X - pCursorLastCoordinate.X; this.pCursorOffset.Y = pCurpos.Y - pCursorLastCoordinate.Y; ctrl.Left = this.pCtrlLastCoordinate.X; ctrl.Top = this.pCtrlLastCoordinate.Y; ctrl.Invalidate(); }
                    }
                }
            }

            private void MouseUp(object sender, MouseEventArgs e)
            {
                if (Containe == null)
                    return;

                if (this.IsMoving == true)
                {
                    // A release without movement ends the move with no change.
                    if (this.pCursorOffset.X == 0 && this.pCursorOffset.Y == 0) { IsMoving = false; return; }
                    // The tile is clamped to 0 only if its right edge would be at or left of the
                    // parent's origin. Otherwise it stays at the start position plus the offset.
                    // Top follows the same rule using the bottom edge.
                    if (this.pCtrlLastCoordinate.X + this.pCursorOffset.X + ctrl.Width > 0)
                        this.ctrl.Left = this.pCtrlLastCoordinate.X + this.pCursorOffset.X;
                    else
                        this.ctrl.Left = 0;
                    if (this.pCtrlLastCoordinate.Y + this.pCursorOffset.Y + ctrl.Height > 0)
                        this.ctrl.Top = this.pCtrlLastCoordinate.Y + this.pCursorOffset.Y;
                    else
                        this.ctrl.Top = 0;

                    this.pCursorOffset.X = 0;
                    this.pCursorOffset.Y = 0;
                    IsMoving = false;
                }
                // The resize already took effect during MouseMove; release only clears the offset
                // and the edge flags.
                if (IsChangeSize == true)
                {
                    this.pCursorOffset.X = 0;
                    this.pCursorOffset.Y = 0;
                    IsChangeSize = false;
                    XL = false;
                    XR = false;
                    YD = false;

                }
            }

        }


        /// <summary>
        /// A plain string grouped under a custom designer category.
        /// </summary>
        [Category("自定义属性")]
        public string  Imagekey { get; set; }
    }
}
