/*
 * Builds a 60-by-60 radio button that looks like a push button and whose text turns steel blue
 * while it is checked. If the constructor is asked to, the user can also drag the button or
 * stretch it by its edges. The nested ControlMoveResize subscribes to the button's own mouse
 * events and works in screen coordinates: mouse-down records the start position, cursor and size,
 * mouse-move applies the drag delta, and mouse-up clamps the final spot and clears the flags. A
 * separate mouse-up handler snaps the button onto a 60-pixel grid inside its parent and widens the
 * parent when needed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;

namespace RalvoRix.CA06
{
    public class CoreRadioButton: System.Windows.Forms.RadioButton
    {
        /// <summary>
        /// Holds the negated click point from CoreRadioButton_MouseDown; a click at (12, 30) stores
        /// (-12, -30).
        /// </summary>
        private Point mouse_offset=new Point();
        public CoreRadioButton(bool isCanMove)
        {
            
            // The 60-pixel size matches the 60-pixel grid that CoreRadioButton_MouseUp snaps to,
            // so one button fills one cell.
            this.Size = new System.Drawing.Size(60, 60);
            this.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.GraphicsUnit.Point);
            this.ForeColor = System.Drawing.Color.Black;

            // The colour handler is attached in every case; only dragging and resizing depend on
            // isCanMove.
            CheckedChanged += CoreRadioButton_CheckedChanged;


            // The helper is not stored in a field; it stays reachable through the handlers it
            // attaches to this button's mouse events. Passing this twice makes the button both the
            // control that moves and the non-null container that the handlers require.
            if(isCanMove)
            new ControlMoveResize(this, this);
        }


  


        /// <summary>
        /// The sender must be a RadioButton, because the as-cast yields null for anything else and
        /// reading Checked would then throw.
        /// </summary>
        public virtual void CoreRadioButton_CheckedChanged(object send, EventArgs e)
        {
            if ((send as RadioButton).Checked == true)
            {
                this.ForeColor = System.Drawing.Color.SteelBlue;
            }
            else
            {
                this.ForeColor = System.Drawing.Color.Black;
            }


        }

        public virtual void CoreRadioButton_MouseDown(object sender, MouseEventArgs e)
        {
            mouse_offset = new Point(-e.X, -e.Y);
        }


        public virtual void CoreRadioButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Snaps the button to a 60-pixel grid, for the left button only. The screen cursor is
            // converted into the client coordinates of the sender's parent, divided by 60 with
            // integer truncation, and multiplied back, with a 25-pixel top offset. Example: a
            // cursor at (130, 200) gives cell (2, 3) and location (120, 205).
            if (e.Button == MouseButtons.Left)
            {
                Point p = Control.MousePosition;
                p = ((Control)sender).Parent.PointToClient(p);
                int x = p.X / 60;
                int y = p.Y / 60;
                // Column 0 is never used. Any point in the first 60 pixels lands in column 1 at x
                // = 60, and so does any point from -59 to -1, because integer division truncates
                // toward zero.
                if (x == 0)
                {
                    x = 1;

                }
                Point q = new Point(x * 60, y * 60 + 25);
                // Dropping the button back into its current cell leaves everything untouched, and
                // the parent is not refreshed.
                if (this.Location == q)
                {
                    return;

                }
                // Rows above 10 are refused with a message and the button does not move. A point
                // with Y of 660 gives row 11 and is rejected, while 659 gives row 10 and is
                // accepted.
                if (y > 10)//往下边看太远了
                {
                    MessageBox.Show("超出范围！");
                    return;

                }

                // The parent must reach past the right edge of the target column. For column 5 it
                // is widened to 360 if it is narrower, and it is never shrunk.
                if ((x + 1) * 60 > this.Parent.Width)
                {
                    this.Parent.Width = (x + 1) * 60;


                }
                this.Location = q;
                this.Location = new Point(x * 60, y * 60+25);

                // Refresh repaints the parent at once, so the spot the button left is redrawn.
                this.Parent.Refresh();

            }
        }

        /// <summary>
        /// Turns mouse gestures on one control into moves or edge resizes, and only the left button
        /// starts either. Which of the two happens depends on the cursor shape that MouseMove set
        /// before the press, so MouseMove must have run over an edge before MouseDown can choose a
        /// resize.
        /// </summary>
        public class ControlMoveResize
        {
            /// <summary>
            /// Control position and screen cursor position captured at mouse-down; every later move
            /// or resize is measured from these, not from the previous event.
            /// </summary>
            Point pCtrlLastCoordinate = new Point(0, 0);
            /// <summary>
            /// Screen-space drag delta from the last MouseMove. MouseUp reads it to tell a plain
            /// click (0, 0) from a drag, then resets it so the next click starts at zero.
            /// </summary>
            Point pCursorOffset = new Point(0, 0);
            Point pCursorLastCoordinate = new Point(0, 0);

            private bool IsMoving;
            private bool IsChangeSize;


            private Control ctrl;
            private CoreRadioButton Containe;

            /// <summary>
            /// Edge flags. At most one is set per press, tested in the order left, then right, then
            /// bottom.
            /// </summary>
            private bool XL;
            private bool XR;
            private bool YD;
            private int xleft;
            private int xright;
            private int yup;
            private int width;
            private int height;

            public ControlMoveResize(CoreRadioButton c,CoreRadioButton parentContain)
            {
                ctrl = c;
                // Each press takes the size again, so a resize adds the drag delta to the size at
                // mouse-down.
                this.width = c.Width;
                this.height = c.Height;
                Containe = parentContain;
                ctrl.MouseDown += new MouseEventHandler(MouseDown);
                ctrl.MouseMove += new MouseEventHandler(MouseMove);
                ctrl.MouseUp += new MouseEventHandler(MouseUp);

                this.XL = false;
                this.XR = false;
                this.YD = false;
            }


            private void MouseDown(object sender, MouseEventArgs e)
            {
                // Without a container every handler returns at once, so the helper does nothing.
                if (Containe == null)
                    return;

                if (e.Button == MouseButtons.Left)
                {
                    this.pCtrlLastCoordinate.X = this.ctrl.Left;
                    this.pCtrlLastCoordinate.Y = this.ctrl.Top;
                    this.pCursorLastCoordinate.X = Cursor.Position.X;
                    this.pCursorLastCoordinate.Y = Cursor.Position.Y;
                    this.width = ctrl.Width;
                    this.height = ctrl.Height;

                    // The Cross cursor means the pointer was on an edge at the last MouseMove.
                    // IsChangeSize is set before the edge tests, so a press that matches none of
                    // the three still counts as a resize but changes nothing while dragging.
                    if (ctrl.Cursor == Cursors.Cross)
                    {
                        this.IsChangeSize = true;
                        if (e.X == 0)
                        { this.XL = true; return; }
                        if (e.X == ctrl.Width - 1)
                        { this.XR = true; return; }
                        if (e.Y == ctrl.Height - 1)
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
                // An edge is the leftmost column, the rightmost column (Width - 1) or the bottom
                // row (Height - 1) of the client area; the top row is not an edge. The cursor
                // shape is updated on every move, even when there is no container.
                if (e.X == 0 || e.X == ctrl.Width - 1 || e.Y == ctrl.Height - 1)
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
                    // Screen coordinates are used because client coordinates would shift as the
                    // control moves under the pointer. Example: a start Left of 120 and a cursor
                    // moved +15 give Left 135.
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

                        // A left-edge resize grows the width by as much as the cursor moves left
                        // and shifts the control by the same amount, so the right edge stays in
                        // place. Example: width 60 with the cursor moved -10 gives width 70 and a
                        // Left 10 pixels smaller. Top also follows the vertical cursor delta.
                        if (XL)
                        { xleft = pCurpos.X - pCursorLastCoordinate.X; ctrl.Size = new Size(width - xleft, ctrl.Size.Height); this.pCursorOffset.X = pCurpos.X - pCursorLastCoordinate.X; this.pCursorOffset.Y = pCurpos.Y - pCursorLastCoordinate.Y; ctrl.Left = this.pCtrlLastCoordinate.X + this.pCursorOffset.X; ctrl.Top = this.pCtrlLastCoordinate.Y + this.pCursorOffset.Y; ctrl.Invalidate(); return; }
                        // Right and bottom resizes change only the size; Left and Top are put back
                        // at their mouse-down values.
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
                    // A press and release with no movement just ends the move and leaves the
                    // button where it was.
                    if (this.pCursorOffset.X == 0 && this.pCursorOffset.Y == 0) { IsMoving = false; return; }
                    // The control is pulled back to 0 only when it has left the parent's left side
                    // entirely. Example: Left 10, offset -100 and Width 60 give -30, so Left
                    // becomes 0. The same rule applies to Top.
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
                // A resize needs no final placement because MouseMove already applied it; release
                // only clears the offset and flags for the next press.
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
        /// Plain string properties grouped under a custom category in the designer's property grid.
        /// </summary>
        [Category("自定义属性")]
        public string AssemblyName { get; set; }

        [Category("自定义属性")]
        public string ClassName { get; set; }
    }
}
