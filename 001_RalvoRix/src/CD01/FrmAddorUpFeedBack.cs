/*
 * Shows a dialog that adds a feedback problem record, edits one, records how one was handled, or
 * displays one read-only. The caller sets _DialogType, _QtypeDataTable and _UserDataTable before
 * showing the form, and sets _ugr for every mode except adding. On load, InitCBo fills the combo
 * boxes and then Init enables controls for the mode; the edit and view modes also copy the row's
 * cells into the controls. Add, update and submit each pack the controls into a CoreFeedBackBean
 * with a positional SQL string and send both through ob.ExecuteNonQuery to
 * "RalvoRix.SD01.CoreFeedBack". On return code 0 the values are mirrored into the grid row and the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinTree;
using RalvoRix.CA06;
using System.Data.OleDb;

namespace RalvoRix.CD01
{
	/// <summary>
	/// FrmAddorUpFeedBack 的摘要说明。
	/// </summary>
	public class FrmAddorUpFeedBack : RalvoRix.CA06.FrmBase
	{
		#region 设计器生成

		 
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFsubject;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFid;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cboFstate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboFurg;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtFname;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cboFtype;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Deadline date; the only date combo the designer leaves editable.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uccFsdate;
		private System.Windows.Forms.ComboBox cboFdealname;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtFcontent;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtFdealnotes;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btnCancle;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnupdate;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uccDealDate;
		private System.Windows.Forms.Label label13;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uccupdate;
		private System.Windows.Forms.Label label12;
		private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo uccFdate;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Read-only field showing the solve time, which btnSubmit_Click computes as days from the
		/// discovery date to the handling time.
		/// </summary>
		private System.Windows.Forms.TextBox txtFsovletime;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button btnSubmit;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The InitializeComponent shown never assigns components, so it stays null and
				// this check is what keeps Dispose from throwing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddorUpFeedBack));
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.txtFsovletime = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.uccDealDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.label13 = new System.Windows.Forms.Label();
			this.uccupdate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.label12 = new System.Windows.Forms.Label();
			this.uccFdate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.label11 = new System.Windows.Forms.Label();
			this.txtFdealnotes = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cboFdealname = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtFcontent = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.uccFsdate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.label7 = new System.Windows.Forms.Label();
			this.cboFstate = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboFurg = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtFname = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboFtype = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFsubject = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFid = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnSubmit = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnupdate = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btnCancle = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uccDealDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uccupdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uccFdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uccFsdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.txtFsovletime);
			this.ultraGroupBox1.Controls.Add(this.label14);
			this.ultraGroupBox1.Controls.Add(this.uccDealDate);
			this.ultraGroupBox1.Controls.Add(this.label13);
			this.ultraGroupBox1.Controls.Add(this.uccupdate);
			this.ultraGroupBox1.Controls.Add(this.label12);
			this.ultraGroupBox1.Controls.Add(this.uccFdate);
			this.ultraGroupBox1.Controls.Add(this.label11);
			this.ultraGroupBox1.Controls.Add(this.txtFdealnotes);
			this.ultraGroupBox1.Controls.Add(this.label10);
			this.ultraGroupBox1.Controls.Add(this.cboFdealname);
			this.ultraGroupBox1.Controls.Add(this.label9);
			this.ultraGroupBox1.Controls.Add(this.txtFcontent);
			this.ultraGroupBox1.Controls.Add(this.label8);
			this.ultraGroupBox1.Controls.Add(this.uccFsdate);
			this.ultraGroupBox1.Controls.Add(this.label7);
			this.ultraGroupBox1.Controls.Add(this.cboFstate);
			this.ultraGroupBox1.Controls.Add(this.label6);
			this.ultraGroupBox1.Controls.Add(this.cboFurg);
			this.ultraGroupBox1.Controls.Add(this.label5);
			this.ultraGroupBox1.Controls.Add(this.txtFname);
			this.ultraGroupBox1.Controls.Add(this.label4);
			this.ultraGroupBox1.Controls.Add(this.cboFtype);
			this.ultraGroupBox1.Controls.Add(this.label3);
			this.ultraGroupBox1.Controls.Add(this.txtFsubject);
			this.ultraGroupBox1.Controls.Add(this.label2);
			this.ultraGroupBox1.Controls.Add(this.txtFid);
			this.ultraGroupBox1.Controls.Add(this.label1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(1, -3);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(591, 295);
			this.ultraGroupBox1.TabIndex = 0;
			this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// txtFsovletime
			// 
			this.txtFsovletime.Location = new System.Drawing.Point(467, 128);
			this.txtFsovletime.Name = "txtFsovletime";
			this.txtFsovletime.ReadOnly = true;
			this.txtFsovletime.Size = new System.Drawing.Size(102, 21);
			this.txtFsovletime.TabIndex = 27;
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(401, 128);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(60, 19);
			this.label14.TabIndex = 26;
			this.label14.Text = "解决周期";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uccDealDate
			// 
			this.uccDealDate.DateButtons.AddRange(new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton[] {
            new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton()});
			this.uccDealDate.Format = "yyyy年MM月dd日";
			this.uccDealDate.Location = new System.Drawing.Point(294, 125);
			this.uccDealDate.Name = "uccDealDate";
			this.uccDealDate.NonAutoSizeHeight = 21;
            this.uccDealDate.ReadOnly = true;
			this.uccDealDate.Size = new System.Drawing.Size(96, 21);
			this.uccDealDate.TabIndex = 25;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(228, 127);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 19);
			this.label13.TabIndex = 24;
			this.label13.Text = "处理日期";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uccupdate
			// 
			this.uccupdate.DateButtons.AddRange(new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton[] {
            new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton()});
			this.uccupdate.Format = "yyyy年MM月dd日";
			this.uccupdate.Location = new System.Drawing.Point(116, 126);
			this.uccupdate.Name = "uccupdate";
			this.uccupdate.NonAutoSizeHeight = 21;
            this.uccupdate.ReadOnly = true;
			this.uccupdate.Size = new System.Drawing.Size(96, 21);
			this.uccupdate.TabIndex = 23;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(19, 126);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(86, 19);
			this.label12.TabIndex = 22;
			this.label12.Text = "问题修改日期";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uccFdate
			// 
			this.uccFdate.DateButtons.AddRange(new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton[] {
            new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton()});
			this.uccFdate.Format = "yyyy年MM月dd日";
			this.uccFdate.Location = new System.Drawing.Point(470, 95);
			this.uccFdate.Name = "uccFdate";
			this.uccFdate.NonAutoSizeHeight = 21;
            this.uccFdate.ReadOnly = true;
			this.uccFdate.Size = new System.Drawing.Size(99, 21);
			this.uccFdate.TabIndex = 21;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(401, 98);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 19);
			this.label11.TabIndex = 20;
			this.label11.Text = "发现日期";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFdealnotes
			// 
			this.txtFdealnotes.Location = new System.Drawing.Point(115, 221);
			this.txtFdealnotes.Multiline = true;
			this.txtFdealnotes.Name = "txtFdealnotes";
			this.txtFdealnotes.Size = new System.Drawing.Size(454, 48);
			this.txtFdealnotes.TabIndex = 19;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(19, 221);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(86, 19);
			this.label10.TabIndex = 18;
			this.label10.Text = "处理备注";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFdealname
			// 
			this.cboFdealname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFdealname.FormattingEnabled = true;
			this.cboFdealname.Location = new System.Drawing.Point(294, 95);
			this.cboFdealname.Name = "cboFdealname";
			this.cboFdealname.Size = new System.Drawing.Size(96, 20);
			this.cboFdealname.TabIndex = 17;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(228, 97);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 19);
			this.label9.TabIndex = 16;
			this.label9.Text = "处理人";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFcontent
			// 
			this.txtFcontent.Location = new System.Drawing.Point(115, 163);
			this.txtFcontent.Multiline = true;
			this.txtFcontent.Name = "txtFcontent";
			this.txtFcontent.Size = new System.Drawing.Size(454, 43);
			this.txtFcontent.TabIndex = 15;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(19, 163);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(86, 19);
			this.label8.TabIndex = 14;
			this.label8.Text = "问题描述";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uccFsdate
			// 
			this.uccFsdate.DateButtons.AddRange(new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton[] {
            new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton()});
			this.uccFsdate.Format = "yyyy年MM月dd日";
			this.uccFsdate.Location = new System.Drawing.Point(116, 96);
			this.uccFsdate.Name = "uccFsdate";
			this.uccFsdate.NonAutoSizeHeight = 21;
			this.uccFsdate.Size = new System.Drawing.Size(96, 21);
			this.uccFsdate.TabIndex = 13;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(19, 95);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(86, 19);
			this.label7.TabIndex = 12;
			this.label7.Text = "解决期限";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFstate
			// 
			this.cboFstate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFstate.FormattingEnabled = true;
			this.cboFstate.Location = new System.Drawing.Point(469, 59);
			this.cboFstate.Name = "cboFstate";
			this.cboFstate.Size = new System.Drawing.Size(100, 20);
			this.cboFstate.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(400, 59);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 19);
			this.label6.TabIndex = 10;
			this.label6.Text = "处理状态";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFurg
			// 
			this.cboFurg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFurg.FormattingEnabled = true;
			this.cboFurg.Location = new System.Drawing.Point(294, 58);
			this.cboFurg.Name = "cboFurg";
			this.cboFurg.Size = new System.Drawing.Size(96, 20);
			this.cboFurg.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(228, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 19);
			this.label5.TabIndex = 8;
			this.label5.Text = "紧急程度";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFname
			// 
			this.txtFname.Location = new System.Drawing.Point(115, 58);
			this.txtFname.Name = "txtFname";
			this.txtFname.Size = new System.Drawing.Size(97, 21);
			this.txtFname.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(19, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 19);
			this.label4.TabIndex = 6;
			this.label4.Text = "问题发现人";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFtype
			// 
			this.cboFtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFtype.FormattingEnabled = true;
			this.cboFtype.Location = new System.Drawing.Point(467, 21);
			this.cboFtype.Name = "cboFtype";
			this.cboFtype.Size = new System.Drawing.Size(102, 20);
			this.cboFtype.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(401, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 19);
			this.label3.TabIndex = 4;
			this.label3.Text = "问题类型";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFsubject
			// 
			this.txtFsubject.Location = new System.Drawing.Point(294, 20);
			this.txtFsubject.Name = "txtFsubject";
			this.txtFsubject.Size = new System.Drawing.Size(96, 21);
			this.txtFsubject.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(228, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 19);
			this.label2.TabIndex = 2;
			this.label2.Text = "问题主题";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFid
			// 
			this.txtFid.Location = new System.Drawing.Point(115, 20);
			this.txtFid.Name = "txtFid";
			this.txtFid.Size = new System.Drawing.Size(97, 21);
			this.txtFid.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(19, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "问题ID";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.btnSubmit);
			this.ultraGroupBox2.Controls.Add(this.btndel);
			this.ultraGroupBox2.Controls.Add(this.btnupdate);
			this.ultraGroupBox2.Controls.Add(this.btnadd);
			this.ultraGroupBox2.Controls.Add(this.btnCancle);
			this.ultraGroupBox2.Location = new System.Drawing.Point(1, 292);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(584, 66);
			this.ultraGroupBox2.TabIndex = 1;
			this.ultraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new System.Drawing.Point(337, 13);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(75, 23);
			this.btnSubmit.TabIndex = 4;
			this.btnSubmit.Text = "提交";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// btndel
			// 
			this.btndel.Location = new System.Drawing.Point(30, 13);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(75, 23);
			this.btndel.TabIndex = 3;
			this.btndel.Text = "删除";
			this.btndel.UseVisualStyleBackColor = true;
			// 
			// btnupdate
			// 
			this.btnupdate.Location = new System.Drawing.Point(357, 13);
			this.btnupdate.Name = "btnupdate";
			this.btnupdate.Size = new System.Drawing.Size(75, 23);
			this.btnupdate.TabIndex = 2;
			this.btnupdate.Text = "修改";
			this.btnupdate.UseVisualStyleBackColor = true;
			this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
			// 
			// btnadd
			// 
			this.btnadd.Location = new System.Drawing.Point(375, 13);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(75, 23);
			this.btnadd.TabIndex = 1;
			this.btnadd.Text = "新增";
			this.btnadd.UseVisualStyleBackColor = true;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btnCancle
			// 
			this.btnCancle.Location = new System.Drawing.Point(467, 13);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new System.Drawing.Size(75, 23);
			this.btnCancle.TabIndex = 0;
			this.btnCancle.Text = "取消";
			this.btnCancle.UseVisualStyleBackColor = true;
			this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
			// 
			// FrmAddorUpFeedBack
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(589, 356);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.ultraGroupBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmAddorUpFeedBack";
			this.Text = "操作";
			this.Load += new System.EventHandler(this.FrmAddorUpFeedBack_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uccDealDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uccupdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uccFdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uccFsdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region 变量及构造方法
		// 对话框类型
		public enum DialogType
		{
			/// <summary>
			/// Init fills a new ID and the current user and hides delete, update and submit,
			/// leaving only add and cancel.
			/// </summary>
			AddQuery,			// 添加问题
			/// <summary>
			/// Loads the row; ID, finder and handling notes are locked, and update is the save
			/// button.
			/// </summary>
			EditQQuery,          // 编辑问题QQ问题
			/// <summary>
			/// Handling mode: only the state combo and handling notes stay editable and submit is
			/// the save button; a row whose state is "关闭" locks those too.
			/// </summary>
			EditSQuery,   // 编辑系统问题SQuery
			/// <summary>
			/// Every field is read-only and every action button is hidden; only cancel remains.
			/// </summary>
			LookQuery           // 查看问题
		}
		/// <summary>
		/// Read once by Init during Load, so it must be set before the form is shown; left unset it
		/// is AddQuery, the enum's zero value.
		/// </summary>
		public FrmAddorUpFeedBack.DialogType _DialogType;//判断正在执行的操作。添加？修改？
		/// <summary>
		/// Set by the constructor; each save goes through its ExecuteNonQuery.
		/// </summary>
		private OpeBase ob = null;//后台服务类实例
		public DataTable _FeedbackDataTable = null;//用于存储不受系统分页限制的数据
		/// <summary>
		/// Must be non-null with a QNAME column before Load, since InitCBo iterates it without a
		/// check.
		/// </summary>
		public DataTable _QtypeDataTable = null;//用于存储QQ问题类型
		/// <summary>
		/// Must be non-null with a USERNAME column before Load.
		/// </summary>
		public DataTable _UserDataTable = null;//用于存储用户

		/// <summary>
		/// The source row for the edit and view modes; after a successful add it is replaced by the
		/// newly added row.
		/// </summary>
		public Infragistics.Win.UltraWinGrid.UltraGridRow _ugr;//定义一个行实例，用于新增后刷新显示数据
		public FrmAddorUpFeedBack(OpeBase ob)
		{
			
			// ob is stored before the controls are built, so it is available to any handler.
			this.ob=ob;
			InitializeComponent();
		}

		
		#endregion
		#region 菜单事件
		/// <summary>
		/// 窗体加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmAddorUpFeedBack_Load(object sender, System.EventArgs e)
		{
			// The combos must be filled before Init, because Writedata selects combo entries by
			// their text and can only match items that already exist.
			InitCBo();
			Init();
		}
		/// <summary>
		/// 初始化复合框
		/// </summary>
		private void InitCBo()
		{
			foreach(DataRow dr in _QtypeDataTable.Rows)
			{
				cboFtype.Items.Add(dr["QNAME"].ToString());
			}
			// With an empty type table no item is selected, and SelectedItem stays null.
			if(cboFtype.Items.Count>0)
				cboFtype.SelectedIndex=0;
			// "未指定" is inserted at index 0 so the handler list has a default even when there are
			// no users.
			cboFdealname.Items.Add("未指定");
			foreach(DataRow dr in _UserDataTable.Rows)
			{
				cboFdealname.Items.Add(dr["USERNAME"].ToString());
			}
			cboFdealname.SelectedIndex=0;
			// Index 0, "未处理", is the state btnSubmit_Click rejects, so new records start in the
			// state that submit will not accept.
			cboFstate.Items.Add("未处理");
			cboFstate.Items.Add("处理中");
			cboFstate.Items.Add("已处理");
			cboFstate.Items.Add("关闭");
			cboFstate.SelectedIndex=0;
			cboFurg.Items.Add("一般");
			cboFurg.Items.Add("中度");
			cboFurg.Items.Add("严重");
			cboFurg.SelectedIndex=0;
		}
		/// <summary>
		/// 初始化窗体，根据对话框类型
		/// </summary>
		private void Init()
		{
			switch (_DialogType)
			{
				case FrmAddorUpFeedBack.DialogType.AddQuery:
					// Reset again here because InitCBo already set it; the add path relies on a
					// known starting state.
					cboFstate.SelectedIndex=0;
                    cboFstate.Enabled = true;
					txtFdealnotes.ReadOnly=true;
					btndel.Visible=false;
					btnupdate.Visible=false;
					btnSubmit.Visible=false;
					txtFname.ReadOnly=true;
					txtFname.Text=UserInfo.GetUserName();
					// The new ID comes from the clock (see CreateID) and cannot be edited.
					txtFid.Text=CreateID();
					txtFid.ReadOnly=true;
					break;
				case FrmAddorUpFeedBack.DialogType.EditQQuery:
					Writedata();
					txtFname.ReadOnly=true;
					txtFid.ReadOnly=true;
					txtFdealnotes.ReadOnly=true;
					btnadd.Visible=false;
					btnSubmit.Visible=false;
					break;
				case FrmAddorUpFeedBack.DialogType.EditSQuery:
					Writedata();
					// Compares the row's display text, not the combo, so a record already closed
					// in the grid cannot be resubmitted from this dialog.
					if(_ugr.Cells["FSTATE"].Text.Trim().Equals("关闭"))
					{
						cboFstate.Enabled=false;
						btnSubmit.Enabled=false;
						txtFdealnotes.ReadOnly=true;
					}
					txtFid.ReadOnly=true;
					txtFsubject.ReadOnly=true;
					cboFtype.Enabled=false;
					txtFname.ReadOnly=true;
					cboFurg.Enabled=false;
					uccFsdate.ReadOnly=true;
					cboFdealname.Enabled=false;
					uccFdate.ReadOnly=true;
					uccupdate.ReadOnly=true;
					uccDealDate.ReadOnly=true;	
					txtFsovletime.ReadOnly=true;
					txtFcontent.ReadOnly=true;
					btnadd.Visible=false;
					btndel.Visible=false;
					btnupdate.Visible=false;
					break;
				case FrmAddorUpFeedBack.DialogType.LookQuery:
					Writedata();
					txtFid.ReadOnly=true;
					txtFsubject.ReadOnly=true;
					cboFtype.Enabled=false;
					txtFname.ReadOnly=true;
					cboFurg.Enabled=false;
					cboFstate.Enabled=false;
					uccFsdate.ReadOnly=true;
					cboFdealname.Enabled=false;
					uccFdate.ReadOnly=true;
					uccupdate.ReadOnly=true;
					uccDealDate.ReadOnly=true;
					txtFsovletime.ReadOnly=true;
					txtFcontent.ReadOnly=true;
					txtFdealnotes.ReadOnly=true;
					btnadd.Visible=false;
					btndel.Visible=false;
					btnSubmit.Visible=false;
					btnupdate.Visible=false;
					break;
			}
		}
	/// <summary>
	/// 从变表格中写入数据到文本框中
	/// </summary>
		private void Writedata()
		{
			// Every value is read from the cell's display text and trimmed; date cells are handed
			// to the calendar combos as strings.
			txtFid.Text=_ugr.Cells["FID"].Text.Trim();
			txtFsubject.Text=_ugr.Cells["FSUBJECT"].Text.Trim();
			cboFtype.SelectedItem=_ugr.Cells["FTYPE"].Text.Trim();
			txtFname.Text=_ugr.Cells["FNAME"].Text.Trim();
			txtFcontent.Text=_ugr.Cells["FCONTENT"].Text.Trim();
			cboFurg.SelectedItem=_ugr.Cells["FURGENCY"].Text.Trim();
			cboFstate.SelectedItem=_ugr.Cells["FSTATE"].Text.Trim();
			uccFsdate.Value=_ugr.Cells["FSDATE"].Text.Trim();
			cboFdealname.SelectedItem=_ugr.Cells["FDEALNAME"].Text.Trim();
			uccFdate.Value=_ugr.Cells["FDATE"].Text.Trim();
			uccupdate.Value=_ugr.Cells["FUPDATE"].Text.Trim();
			uccDealDate.Value=_ugr.Cells["FDEALDATE"].Text.Trim();
			txtFsovletime.Text=_ugr.Cells["FSOLVETIME"].Text.Trim();
			txtFdealnotes.Text=_ugr.Cells["FDEALNOTES"].Text.Trim();
		}
		/// <summary>
		/// 新增按钮的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// Twelve column names and twelve placeholders, paired by position; FDEALNOTES and
			// FSOLVETIME are not inserted.
			string sql="insert into CORE_APP_FeedBack (FID,FSUBJECT,FTYPE,FNAME,FDATE,FUPDATE,FSDATE,Furgency,FCONTENT,FSTATE,FDEALNAME,FDEALDATE)" +
				"values(?,?,?,?,?,?,?,?,?,?,?,?)";
			//判断如果ID、话题或内容为空，则不允许提交。
			if (txtFid.Text.Trim().Equals(""))
			{
				MessageBox.Show("ID不能为空！");
			}
			else if(txtFsubject.Text.Trim().Equals(""))
			{
				MessageBox.Show("问题名称不能为空！");
			}
			else if(txtFcontent.Text.Trim().Equals(""))
			{
				MessageBox.Show("问题描述不能为空！");
			}
			else
			{
				//实例化反馈表的实体类
				RalvoRix.SD01.CoreFeedBackBean bean=new RalvoRix.SD01.CoreFeedBackBean();
				//取当前时间
				DateTime now=DateTime.Now;
				//将日期转换为DateTime型
				DateTime sdate=DateTime.Parse(uccFsdate.Value.ToString());
				bean.setFID(txtFid.Text.Trim());
				bean.setFSUBJECT(txtFsubject.Text.Trim());
				// The finder is the logged-in user, the same value Init put in txtFname.
				bean.setFNAME(UserInfo.GetUserName().Trim());
				bean.setFTYPE(cboFtype.SelectedItem.ToString().Trim());
				// Discovery, modification and handling dates are all the same instant on insert.
				bean.setFDATE(now);//发现日期
				bean.setFUPDATE(now);//默认发现日期
				bean.setFCONTENT(txtFcontent.Text.Trim());
				bean.setFSTATE(cboFstate.SelectedItem.ToString().Trim());
				bean.setFDEALNAME(cboFdealname.SelectedItem.ToString().Trim());
				bean.setFDEALDATE(now);
				bean.setFSDATE(sdate);//解决问题的期限
				bean.setFURGENCY(cboFurg.SelectedItem.ToString().Trim());
				//实例化后台服务类参数实体类
				CoreClientParam ccp=new CoreClientParam();
				//添加后台处理类的类名
				ccp.ServerName="RalvoRix.SD01.CoreFeedBack";
				//添加后台处理类的方法名
				ccp.MethodName="insFeedBack";
				//添加后台处理类的方法所需的参数
				ccp.ServerParams=new object[]{sql,bean};
				//调用远程方法并获取返回值
				ccp = ob.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
				//判断方法返回状态
				if (ccp.ReturnCode == 0)
				{
					FrmFeedBack f=new FrmFeedBack();
					//因为该继承类没有引用UltraWinGrid.dll文件，所以先引用一个继承自该类的窗体的表格属性，然后整体添加一行数据
					_ugr=f.ultraGrid1.DisplayLayout.Bands[0].AddNew();
					_ugr.Cells["FID"].Value=bean.getFID();
					_ugr.Cells["FSUBJECT"].Value=bean.getFSUBJECT();
					_ugr.Cells["FNAME"].Value=bean.getFNAME();
					_ugr.Cells["FTYPE"].Value=bean.getFTYPE();
					_ugr.Cells["FDATE"].Value=bean.getFDATE();
					_ugr.Cells["FUPDATE"].Value=bean.getFUPDATE();
					_ugr.Cells["FCONTENT"].Value=bean.getFCONTENT();
					_ugr.Cells["FSTATE"].Value=bean.getFSTATE();
					_ugr.Cells["FDEALNAME"].Value=bean.getFDEALNAME();
					_ugr.Cells["FDEALDATE"].Value=bean.getFDEALDATE();
					_ugr.Cells["FSDATE"].Value=bean.getFSDATE();
					_ugr.Cells["FURGENCY"].Value=bean.getFURGENCY();
					MessageBox.Show("添加数据成功");
					// Success also sets DialogResult.Cancel, the same result the cancel button
					// gives.
					DialogResult=DialogResult.Cancel;
					this.Close();
					// Update runs after Close and commits the row's pending cell values to its
					// data source.
					_ugr.Update();
					_ugr.Activated=true;
				}			
			}
		}
		/// <summary>
		/// 修改按钮的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnupdate_Click(object sender, System.EventArgs e)
		{
			//写修改sql语句
			string sql="update CORE_APP_FeedBack set Fsubject=?,FTYPE=?,Fname=?,Fdate=?,FUPDATE=?,FSDATE=?,FURGENCY=?,Fcontent=?,Fstate=?,Fdealname=?,Fdealdate=?,Fdealnotes=?,Fsolvetime=? where Fid=?";
			if (txtFid.Text.Trim().Equals(""))
			{
				MessageBox.Show("ID不能为空！");
			}
			else if(txtFsubject.Text.Trim().Equals(""))
			{
				MessageBox.Show("问题名称不能为空！");
			}
			else if(txtFcontent.Text.Trim().Equals(""))
			{
				MessageBox.Show("问题描述不能为空！");
			}
			else
			{
				DateTime now=DateTime.Now;
				RalvoRix.SD01.CoreFeedBackBean bean=new RalvoRix.SD01.CoreFeedBackBean();
				// ID, finder, handling date, notes and solve time come from the grid row, not from
				// the controls, so this button cannot change them.
				bean.setFID(_ugr.Cells["FID"].Text.Trim());
				bean.setFSUBJECT(txtFsubject.Text.Trim());
				//修改后在表格上反映出变化
				_ugr.Cells["FSUBJECT"].Value=txtFsubject.Text.Trim();
				bean.setFTYPE(cboFtype.SelectedItem.ToString().Trim());
				_ugr.Cells["FTYPE"].Value=cboFtype.SelectedItem.ToString().Trim();
				bean.setFNAME(_ugr.Cells["FNAME"].Text.Trim());
				// The discovery date is read back from its read-only combo, so it is saved
				// unchanged.
				DateTime fdate=DateTime.Parse(uccFdate.Value.ToString());
				bean.setFDATE(fdate);
				bean.setFUPDATE(now);
				_ugr.Cells["FUPDATE"].Value=now;
				DateTime fsdate=DateTime.Parse(uccFsdate.Value.ToString());
				bean.setFSDATE(fsdate);
				_ugr.Cells["FSDATE"].Value=fsdate;
				bean.setFURGENCY(cboFurg.SelectedItem.ToString().Trim());
				_ugr.Cells["FURGENCY"].Value=cboFurg.SelectedItem.ToString().Trim();
				bean.setFCONTENT(txtFcontent.Text.Trim());
				_ugr.Cells["FCONTENT"].Value=txtFcontent.Text.Trim();
				bean.setFSTATE(cboFstate.SelectedItem.ToString().Trim());
				_ugr.Cells["FSTATE"].Value=cboFstate.SelectedItem.ToString().Trim();
				// Requires the row's FDEALDATE text to be a parseable date, otherwise
				// DateTime.Parse throws before anything is sent.
				DateTime fdealdate=DateTime.Parse(_ugr.Cells["FDEALDATE"].Text.Trim());
				bean.setFDEALNAME(cboFdealname.SelectedItem.ToString().Trim());
				_ugr.Cells["FDEALNAME"].Value=cboFdealname.SelectedItem.ToString().Trim();
				bean.setFDEALDATE(fdealdate);
				bean.setFDEALNOTES(_ugr.Cells["FDEALNOTES"].Text.Trim());
				bean.setFSOLVETIME(_ugr.Cells["FSOLVETIME"].Text.Trim());
				
				CoreClientParam ccp=new CoreClientParam();
				ccp.ServerName="RalvoRix.SD01.CoreFeedBack";
				ccp.MethodName="updFeedBack";
				ccp.ServerParams=new object[]{sql,bean};
				//调用远程方法处理数据
				ccp = ob.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
				//判断远程方法处理返回值
				if (ccp.ReturnCode != 0)
				{
					_ugr.Refresh();
				}
				else
				{
					MessageBox.Show("数据修改成功！");
					_ugr.Update();
					DialogResult=DialogResult.Cancel;
					this.Close();
				}
			}
		}
	//关闭按钮事件
		private void btnCancle_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			this.Close();
		}
		//处理提交按钮的事件
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			//写sql语句
			string sql="update CORE_APP_FeedBack set Fsubject=?,FTYPE=?,Fname=?,Fdate=?,FUPDATE=?,FSDATE=?,FURGENCY=?,Fcontent=?,Fstate=?,Fdealname=?,Fdealdate=?,Fdealnotes=?,Fsolvetime=? where Fid=?";
			// A handling submit must move the state off "未处理" and include handling notes.
			if (cboFstate.SelectedItem.ToString().Equals("未处理"))
			{
				MessageBox.Show("请修改处理状态!");
			}
			else if(txtFdealnotes.Text.Trim().Equals(""))
			{
				MessageBox.Show("请填写处理描述！");
			}
			else
			{
				DateTime now=DateTime.Now;
				RalvoRix.SD01.CoreFeedBackBean bean=new RalvoRix.SD01.CoreFeedBackBean();
				bean.setFID(_ugr.Cells["FID"].Text.Trim());
				bean.setFSUBJECT(txtFsubject.Text.Trim());
				bean.setFTYPE(cboFtype.SelectedItem.ToString().Trim());
				// The finder is kept from the row; only the handler below becomes the current
				// user.
				bean.setFNAME(_ugr.Cells["FNAME"].Text.Trim());
				DateTime fdate=DateTime.Parse(uccFdate.Value.ToString());
				bean.setFDATE(fdate);
				// The modification date is kept as loaded rather than set to now, unlike
				// btnupdate_Click.
				DateTime fupdate=DateTime.Parse(uccupdate.Value.ToString());
				bean.setFUPDATE(fupdate);
				DateTime fsdate=DateTime.Parse(uccFsdate.Value.ToString());
				bean.setFSDATE(fsdate);
				bean.setFURGENCY(cboFurg.SelectedItem.ToString().Trim());
				bean.setFCONTENT(txtFcontent.Text.Trim());
				bean.setFSTATE(cboFstate.SelectedItem.ToString().Trim());
				_ugr.Cells["FSTATE"].Value=cboFstate.SelectedItem.ToString().Trim();
				
				// Fractional days from discovery to now; a record found 2 days and 12 hours
				// earlier gives "2.5".
				string solvetime=(now-fdate).TotalDays.ToString();
				// Whoever submits becomes the handler, with the handling date set to now.
				bean.setFDEALNAME(UserInfo.GetUserName().Trim());
				bean.setFDEALDATE(now);
				bean.setFDEALNOTES(txtFdealnotes.Text.Trim());
				_ugr.Cells["FDEALNOTES"].Value=txtFdealnotes.Text.Trim();
				// The solve time is set only on the first submit with state "已处理"; a later submit,
				// such as one to "关闭", keeps the stored value.
				if(cboFstate.SelectedItem.ToString().Equals("已处理") && _ugr.Cells["FSOLVETIME"].Text.Trim().Equals(""))
				{
					bean.setFSOLVETIME(solvetime);
				}
				else
				{
					bean.setFSOLVETIME(_ugr.Cells["FSOLVETIME"].Text.Trim());	
				}
				// The handler, handling date and solve time are mirrored into the grid before the
				// server call, like the state and notes above.
				_ugr.Cells["FDEALNAME"].Value=bean.getFDEALNAME();
				_ugr.Cells["FDEALDATE"].Value=now;
				_ugr.Cells["FSOLVETIME"].Value=bean.getFSOLVETIME();
				CoreClientParam ccp=new CoreClientParam();
				ccp.ServerName="RalvoRix.SD01.CoreFeedBack";
				ccp.MethodName="updFeedBack";
				ccp.ServerParams=new object[]{sql,bean};
				//调用远程方法处理数据
				ccp = ob.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
				//判断远程方法处理返回值
				if (ccp.ReturnCode != 0)
				{
					_ugr.Refresh();
				}
				else
				{
					MessageBox.Show("数据提交成功！");
					_ugr.Update();
					DialogResult=DialogResult.Cancel;
					this.Close();
				}
			}
		}
		/// <summary>
		/// 创建ID
		/// </summary>
		private string CreateID()
		{
			// Twelve digits from two-digit year down to seconds on a 24-hour clock, so two adds
			// within the same second get the same ID.
			return DateTime.Now.ToString("yyMMddHHmmss");
		}
		#endregion

	}
}
