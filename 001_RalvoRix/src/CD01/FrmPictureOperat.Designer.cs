namespace RalvoRix.CD01
{
    partial class FrmPictureOperat
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox picHead;
        private System.Windows.Forms.Panel panelCapture;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && picHead.Image != null)
            {
                picHead.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picHead = new System.Windows.Forms.PictureBox();
            this.panelCapture = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
            this.SuspendLayout();
            // 
            // picHead
            // 
            this.picHead.BackColor = System.Drawing.Color.Transparent;
            this.picHead.Location = new System.Drawing.Point(6, 2);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(349, 289);
            this.picHead.TabIndex = 100;
            this.picHead.TabStop = false;
            // 
            // panelCapture
            // 
            this.panelCapture.BackColor = System.Drawing.Color.Transparent;
            this.panelCapture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCapture.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.panelCapture.ForeColor = System.Drawing.SystemColors.Control;
            this.panelCapture.Location = new System.Drawing.Point(112, 43);
            this.panelCapture.Name = "panelCapture";
            this.panelCapture.Size = new System.Drawing.Size(124, 152);
            this.panelCapture.TabIndex = 0;
            this.panelCapture.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCapture_Paint);
            this.panelCapture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelCapture_MouseMove);
            this.panelCapture.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelCapture_MouseDoubleClick);
            this.panelCapture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelCapture_MouseDown);
            // 
            // FrmPictureOperat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(356, 292);
            this.Controls.Add(this.panelCapture);
            this.Controls.Add(this.picHead);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmPictureOperat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "头像截图";
            this.Load += new System.EventHandler(this.PictureOperatFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
