namespace RalvoRix.CD01
{
    partial class FrmUpLoadIP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.mtbIP4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.mtbIP3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.mtbIP2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.mtbIP1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.mtbPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "上传服务器IP";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(130, 71);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(216, 71);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // mtbIP4
            // 
            this.mtbIP4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP4.Location = new System.Drawing.Point(203, 34);
            this.mtbIP4.MaskInput = "nnn";
            this.mtbIP4.MaxValue = 255;
            this.mtbIP4.MinValue = 0;
            this.mtbIP4.Name = "mtbIP4";
            this.mtbIP4.PromptChar = ' ';
            this.mtbIP4.Size = new System.Drawing.Size(27, 19);
            this.mtbIP4.TabIndex = 14;
            this.mtbIP4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mtbIP3
            // 
            this.mtbIP3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP3.Location = new System.Drawing.Point(170, 34);
            this.mtbIP3.MaskInput = "nnn";
            this.mtbIP3.MaxValue = 255;
            this.mtbIP3.MinValue = 0;
            this.mtbIP3.Name = "mtbIP3";
            this.mtbIP3.PromptChar = ' ';
            this.mtbIP3.Size = new System.Drawing.Size(27, 19);
            this.mtbIP3.TabIndex = 13;
            this.mtbIP3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mtbIP2
            // 
            this.mtbIP2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP2.Location = new System.Drawing.Point(137, 34);
            this.mtbIP2.MaskInput = "nnn";
            this.mtbIP2.MaxValue = 255;
            this.mtbIP2.MinValue = 0;
            this.mtbIP2.Name = "mtbIP2";
            this.mtbIP2.PromptChar = ' ';
            this.mtbIP2.Size = new System.Drawing.Size(27, 19);
            this.mtbIP2.TabIndex = 12;
            this.mtbIP2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraLabel6
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.Appearance = appearance1;
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Location = new System.Drawing.Point(197, 39);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel6.TabIndex = 19;
            this.ultraLabel6.Text = ".";
            // 
            // ultraLabel5
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.Appearance = appearance2;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(163, 38);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel5.TabIndex = 18;
            this.ultraLabel5.Text = ".";
            // 
            // mtbIP1
            // 
            this.mtbIP1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbIP1.Location = new System.Drawing.Point(104, 34);
            this.mtbIP1.MaskInput = "nnn";
            this.mtbIP1.MaxValue = 255;
            this.mtbIP1.MinValue = 0;
            this.mtbIP1.Name = "mtbIP1";
            this.mtbIP1.PromptChar = ' ';
            this.mtbIP1.Size = new System.Drawing.Size(27, 19);
            this.mtbIP1.TabIndex = 11;
            this.mtbIP1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraLabel4
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.Appearance = appearance3;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(130, 39);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(11, 14);
            this.ultraLabel4.TabIndex = 16;
            this.ultraLabel4.Text = ".";
            // 
            // mtbPort
            // 
            this.mtbPort.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mtbPort.Location = new System.Drawing.Point(268, 34);
            this.mtbPort.MaskInput = "nnnnn";
            this.mtbPort.MaxValue = 65535;
            this.mtbPort.MinValue = 0;
            this.mtbPort.Name = "mtbPort";
            this.mtbPort.PromptChar = ' ';
            this.mtbPort.Size = new System.Drawing.Size(41, 19);
            this.mtbPort.TabIndex = 15;
            this.mtbPort.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(237, 37);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(29, 16);
            this.ultraLabel3.TabIndex = 17;
            this.ultraLabel3.Text = "端口";
            // 
            // FrmUpLoadIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 108);
            this.Controls.Add(this.mtbIP4);
            this.Controls.Add(this.mtbIP3);
            this.Controls.Add(this.mtbIP2);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.mtbIP1);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.mtbPort);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmUpLoadIP";
            this.Text = "服务器设置";
            this.Load += new System.EventHandler(this.FrmUpLoadIP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbIP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mtbPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbIP1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor mtbPort;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    }
}
