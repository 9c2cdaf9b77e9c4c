/*
 * Edits one security policy in a modal dialog. On Load, property mode copies the given bean into
 * the controls, clamping each number to its control's range; add mode leaves the designer
 * defaults. On OK, a blank name stops the save. Otherwise GetSecurity reads the controls into a
 * new bean and SaveSecurity sends it to the server through the OpeBase instance. Only a successful
 * save closes the form with OK, while the cancel button closes it with Cancel through its
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalvoRix.CA06;
using RalvoRix.SD01;

namespace RalvoRix.CD01
{
    /// <summary>
    /// 安全策略配置窗口（新建/属性）。保存时新建一个SecurityBean发给服务端，传入的bean（列表行的Tag）不被修改；
    /// 保存成功返回DialogResult.OK。
    /// </summary>
    public class FrmSecurityConfig : Form
    {
        #region 设计器生成

        private Label lbSecurityID;
        private TextBox txtSecurityID;
        private Label lbSecurityName;
        private TextBox txtSecurityName;
        private Label lbDescription;
        private TextBox txtDescription;
        private Label lbPassWordMinLength;
        private NumericUpDown nudPassWordMinLength;
        private Label lbUserNameMinLength;
        private NumericUpDown nudUserNameMinLength;
        private Label lbPassWordModifyTime;
        private NumericUpDown nudPassWordModifyTime;
        private Label lbPassWordSomeTimes;
        private NumericUpDown nudPassWordSomeTimes;
        private Label lbPassWordErrorLockLimit;
        private NumericUpDown nudPassWordErrorLockLimit;
        private Label lbPassWordErrorLockCyde;
        private NumericUpDown nudPassWordErrorLockCyde;
        private CheckBox chkPassWordFirstLogin;
        private CheckBox chkPassWordLifeTime;
        private CheckBox chkPassWordNumChar;
        private CheckBox chkUserReLogin;
        private CheckBox chkSecurityEnabled;
        private Button btnOk;
        private Button btnCancle;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbSecurityID = new Label();
            this.txtSecurityID = new TextBox();
            this.lbSecurityName = new Label();
            this.txtSecurityName = new TextBox();
            this.lbDescription = new Label();
            this.txtDescription = new TextBox();
            this.lbPassWordMinLength = new Label();
            this.nudPassWordMinLength = new NumericUpDown();
            this.lbUserNameMinLength = new Label();
            this.nudUserNameMinLength = new NumericUpDown();
            this.lbPassWordModifyTime = new Label();
            this.nudPassWordModifyTime = new NumericUpDown();
            this.lbPassWordSomeTimes = new Label();
            this.nudPassWordSomeTimes = new NumericUpDown();
            this.lbPassWordErrorLockLimit = new Label();
            this.nudPassWordErrorLockLimit = new NumericUpDown();
            this.lbPassWordErrorLockCyde = new Label();
            this.nudPassWordErrorLockCyde = new NumericUpDown();
            this.chkPassWordFirstLogin = new CheckBox();
            this.chkPassWordLifeTime = new CheckBox();
            this.chkPassWordNumChar = new CheckBox();
            this.chkUserReLogin = new CheckBox();
            this.chkSecurityEnabled = new CheckBox();
            this.btnOk = new Button();
            this.btnCancle = new Button();
            ((ISupportInitialize)(this.nudPassWordMinLength)).BeginInit();
            ((ISupportInitialize)(this.nudUserNameMinLength)).BeginInit();
            ((ISupportInitialize)(this.nudPassWordModifyTime)).BeginInit();
            ((ISupportInitialize)(this.nudPassWordSomeTimes)).BeginInit();
            ((ISupportInitialize)(this.nudPassWordErrorLockLimit)).BeginInit();
            ((ISupportInitialize)(this.nudPassWordErrorLockCyde)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSecurityID
            // 
            this.lbSecurityID.Location = new Point(20, 18);
            this.lbSecurityID.Name = "lbSecurityID";
            this.lbSecurityID.Size = new Size(130, 20);
            this.lbSecurityID.Text = "策略编号";
            // 
            // txtSecurityID
            // 
            this.txtSecurityID.Location = new Point(155, 15);
            this.txtSecurityID.Name = "txtSecurityID";
            this.txtSecurityID.ReadOnly = true;
            this.txtSecurityID.Size = new Size(230, 21);
            this.txtSecurityID.TabStop = false;
            // 
            // lbSecurityName
            // 
            this.lbSecurityName.Location = new Point(20, 46);
            this.lbSecurityName.Name = "lbSecurityName";
            this.lbSecurityName.Size = new Size(130, 20);
            this.lbSecurityName.Text = "策略名";
            // 
            // txtSecurityName
            // 
            this.txtSecurityName.Location = new Point(155, 43);
            this.txtSecurityName.MaxLength = 100;
            this.txtSecurityName.Name = "txtSecurityName";
            this.txtSecurityName.Size = new Size(230, 21);
            this.txtSecurityName.TabIndex = 0;
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new Point(20, 74);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(130, 20);
            this.lbDescription.Text = "描述";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(155, 71);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(230, 48);
            this.txtDescription.TabIndex = 1;
            // 
            // lbPassWordMinLength
            // 
            this.lbPassWordMinLength.Location = new Point(20, 130);
            this.lbPassWordMinLength.Name = "lbPassWordMinLength";
            this.lbPassWordMinLength.Size = new Size(130, 20);
            this.lbPassWordMinLength.Text = "密码最小长度";
            // 
            // nudPassWordMinLength
            // 
            this.nudPassWordMinLength.Location = new Point(155, 127);
            this.nudPassWordMinLength.Name = "nudPassWordMinLength";
            this.nudPassWordMinLength.Size = new Size(80, 21);
            this.nudPassWordMinLength.TabIndex = 2;
            // 
            // lbUserNameMinLength
            // 
            this.lbUserNameMinLength.Location = new Point(20, 158);
            this.lbUserNameMinLength.Name = "lbUserNameMinLength";
            this.lbUserNameMinLength.Size = new Size(130, 20);
            this.lbUserNameMinLength.Text = "用户名最小长度";
            // 
            // nudUserNameMinLength
            // 
            this.nudUserNameMinLength.Location = new Point(155, 155);
            this.nudUserNameMinLength.Name = "nudUserNameMinLength";
            this.nudUserNameMinLength.Size = new Size(80, 21);
            this.nudUserNameMinLength.TabIndex = 3;
            // 
            // lbPassWordModifyTime
            // 
            this.lbPassWordModifyTime.Location = new Point(20, 186);
            this.lbPassWordModifyTime.Name = "lbPassWordModifyTime";
            this.lbPassWordModifyTime.Size = new Size(130, 20);
            this.lbPassWordModifyTime.Text = "密码修改周期(天)";
            // 
            // nudPassWordModifyTime
            // 
            this.nudPassWordModifyTime.Location = new Point(155, 183);
            this.nudPassWordModifyTime.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPassWordModifyTime.Name = "nudPassWordModifyTime";
            this.nudPassWordModifyTime.Size = new Size(80, 21);
            this.nudPassWordModifyTime.TabIndex = 4;
            // 
            // lbPassWordSomeTimes
            // 
            this.lbPassWordSomeTimes.Location = new Point(20, 214);
            this.lbPassWordSomeTimes.Name = "lbPassWordSomeTimes";
            this.lbPassWordSomeTimes.Size = new Size(130, 20);
            this.lbPassWordSomeTimes.Text = "密码不可重复次数";
            // 
            // nudPassWordSomeTimes
            // 
            this.nudPassWordSomeTimes.Location = new Point(155, 211);
            this.nudPassWordSomeTimes.Name = "nudPassWordSomeTimes";
            this.nudPassWordSomeTimes.Size = new Size(80, 21);
            this.nudPassWordSomeTimes.TabIndex = 5;
            // 
            // lbPassWordErrorLockLimit
            // 
            this.lbPassWordErrorLockLimit.Location = new Point(20, 242);
            this.lbPassWordErrorLockLimit.Name = "lbPassWordErrorLockLimit";
            this.lbPassWordErrorLockLimit.Size = new Size(130, 20);
            this.lbPassWordErrorLockLimit.Text = "密码错误锁定次数";
            // 
            // nudPassWordErrorLockLimit
            // 
            this.nudPassWordErrorLockLimit.Location = new Point(155, 239);
            this.nudPassWordErrorLockLimit.Name = "nudPassWordErrorLockLimit";
            this.nudPassWordErrorLockLimit.Size = new Size(80, 21);
            this.nudPassWordErrorLockLimit.TabIndex = 6;
            // 
            // lbPassWordErrorLockCyde
            // 
            this.lbPassWordErrorLockCyde.Location = new Point(20, 270);
            this.lbPassWordErrorLockCyde.Name = "lbPassWordErrorLockCyde";
            this.lbPassWordErrorLockCyde.Size = new Size(130, 20);
            this.lbPassWordErrorLockCyde.Text = "锁定时长(分钟)";
            // 
            // nudPassWordErrorLockCyde
            // 
            this.nudPassWordErrorLockCyde.Location = new Point(155, 267);
            this.nudPassWordErrorLockCyde.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPassWordErrorLockCyde.Name = "nudPassWordErrorLockCyde";
            this.nudPassWordErrorLockCyde.Size = new Size(80, 21);
            this.nudPassWordErrorLockCyde.TabIndex = 7;
            // 
            // chkPassWordFirstLogin
            // 
            this.chkPassWordFirstLogin.Location = new Point(20, 300);
            this.chkPassWordFirstLogin.Name = "chkPassWordFirstLogin";
            this.chkPassWordFirstLogin.Size = new Size(180, 22);
            this.chkPassWordFirstLogin.TabIndex = 8;
            this.chkPassWordFirstLogin.Text = "首次登录须修改密码";
            // 
            // chkPassWordLifeTime
            // 
            this.chkPassWordLifeTime.Location = new Point(205, 300);
            this.chkPassWordLifeTime.Name = "chkPassWordLifeTime";
            this.chkPassWordLifeTime.Size = new Size(180, 22);
            this.chkPassWordLifeTime.TabIndex = 9;
            this.chkPassWordLifeTime.Text = "启用密码有效期";
            // 
            // chkPassWordNumChar
            // 
            this.chkPassWordNumChar.Location = new Point(20, 326);
            this.chkPassWordNumChar.Name = "chkPassWordNumChar";
            this.chkPassWordNumChar.Size = new Size(180, 22);
            this.chkPassWordNumChar.TabIndex = 10;
            this.chkPassWordNumChar.Text = "密码须含数字和字母";
            // 
            // chkUserReLogin
            // 
            this.chkUserReLogin.Location = new Point(205, 326);
            this.chkUserReLogin.Name = "chkUserReLogin";
            this.chkUserReLogin.Size = new Size(180, 22);
            this.chkUserReLogin.TabIndex = 11;
            this.chkUserReLogin.Text = "禁止用户重复登录";
            // 
            // chkSecurityEnabled
            // 
            this.chkSecurityEnabled.Location = new Point(20, 352);
            this.chkSecurityEnabled.Name = "chkSecurityEnabled";
            this.chkSecurityEnabled.Size = new Size(180, 22);
            this.chkSecurityEnabled.TabIndex = 12;
            this.chkSecurityEnabled.Text = "启用该策略";
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(220, 388);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.DialogResult = DialogResult.Cancel;
            this.btnCancle.Location = new Point(310, 388);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(75, 23);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // FrmSecurityConfig
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancle;
            this.ClientSize = new Size(405, 425);
            this.Controls.AddRange(new Control[] {
                this.lbSecurityID, this.txtSecurityID, this.lbSecurityName, this.txtSecurityName,
                this.lbDescription, this.txtDescription, this.lbPassWordMinLength, this.nudPassWordMinLength,
                this.lbUserNameMinLength, this.nudUserNameMinLength, this.lbPassWordModifyTime, this.nudPassWordModifyTime,
                this.lbPassWordSomeTimes, this.nudPassWordSomeTimes, this.lbPassWordErrorLockLimit, this.nudPassWordErrorLockLimit,
                this.lbPassWordErrorLockCyde, this.nudPassWordErrorLockCyde, this.chkPassWordFirstLogin, this.chkPassWordLifeTime,
                this.chkPassWordNumChar, this.chkUserReLogin, this.chkSecurityEnabled, this.btnOk, this.btnCancle});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSecurityConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "安全策略";
            this.Load += new EventHandler(this.FrmSecurityConfig_Load);
            ((ISupportInitialize)(this.nudPassWordMinLength)).EndInit();
            ((ISupportInitialize)(this.nudUserNameMinLength)).EndInit();
            ((ISupportInitialize)(this.nudPassWordModifyTime)).EndInit();
            ((ISupportInitialize)(this.nudPassWordSomeTimes)).EndInit();
            ((ISupportInitialize)(this.nudPassWordErrorLockLimit)).EndInit();
            ((ISupportInitialize)(this.nudPassWordErrorLockCyde)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 变量及构造方法
        /// <summary>
        /// Only Add is tested for, so any other value behaves as property mode.
        /// </summary>
        private FrmOperate _Operate;//新建？属性？
        /// <summary>
        /// Starts as an empty bean, so property mode with a null bean reads from an empty one.
        /// </summary>
        private SecurityBean _Security = new SecurityBean();//属性时为选中的策略
        private OpeBase ob = null;//后台服务类实例

        //新建.
        public FrmSecurityConfig(FrmOperate op, OpeBase ob)
        {
            InitializeComponent();
            this._Operate = op;
            this.ob = ob;
        }

        //属性.
        public FrmSecurityConfig(FrmOperate op, SecurityBean bean, OpeBase ob)
            : this(op, ob)
        {
            if (bean != null)
                this._Security = bean;
        }
        #endregion

        #region 事件
        //页面加载事件.
        private void FrmSecurityConfig_Load(object sender, EventArgs e)
        {
            this.Text = this._Operate == FrmOperate.Add ? "新建安全策略" : "安全策略属性";
            if (this._Operate == FrmOperate.Add)
                return;

            SecurityBean s = this._Security;
            this.txtSecurityID.Text = s.getSecurityID();
            this.txtSecurityName.Text = s.getSecurityName();
            this.txtDescription.Text = s.getDescription();
            // Limit is needed because setting Value outside Minimum..Maximum throws. The four
            // boxes without a set Maximum keep the NumericUpDown default of 0 to 100, so a stored
            // length of 150 shows as 100.
            this.nudPassWordMinLength.Value = Limit(this.nudPassWordMinLength, s.getPassWordMinLength());
            this.nudUserNameMinLength.Value = Limit(this.nudUserNameMinLength, s.getUserNameMinLength());
            this.nudPassWordModifyTime.Value = Limit(this.nudPassWordModifyTime, s.getPassWordModifyTime());
            this.nudPassWordSomeTimes.Value = Limit(this.nudPassWordSomeTimes, s.getPassWordSomeTimes());
            this.nudPassWordErrorLockLimit.Value = Limit(this.nudPassWordErrorLockLimit, s.getPassWordErrorLockLimit());
            this.nudPassWordErrorLockCyde.Value = Limit(this.nudPassWordErrorLockCyde, s.getPassWordErrorLockCyde());
            this.chkPassWordFirstLogin.Checked = s.isPassWordFirstLogin();
            this.chkPassWordLifeTime.Checked = s.isPassWordLifeTime();
            this.chkPassWordNumChar.Checked = s.isPassWordNumChar();
            this.chkUserReLogin.Checked = s.isUserReLogin();
            this.chkSecurityEnabled.Checked = s.getSecurityEnabled();
        }

        //确定：保存安全策略.
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the name is required; the numbers are already kept in range by Num.
            if (this.txtSecurityName.Text.Trim().Length == 0)
            {
                MessageUtil.ShowTips("策略名不能为空！");
                this.txtSecurityName.Focus();
                return;
            }

            // On failure SaveSecurity has already shown the message, and the dialog stays open for
            // another try.
            if (this.SaveSecurity())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        #region 方法
        //控件中的值放入新的安全策略（新建时编号为空，由服务端生成）.
        private SecurityBean GetSecurity()
        {
            DateTime now = DateTime.Now;
            SecurityBean s = new SecurityBean();
            // Property mode sends the ID of the passed-in bean unchanged.
            s.setSecurityID(this._Operate == FrmOperate.Add ? "" : this._Security.getSecurityID());
            s.setSecurityName(this.txtSecurityName.Text.Trim());
            s.setDescription(this.txtDescription.Text.Trim());
            // The creation time is kept from the bean unless this is add mode or the bean holds
            // the default DateTime (year 1); in that case both timestamps take the same now.
            s.setCreateTime(this._Operate == FrmOperate.Add || this._Security.getCreateTime() == new DateTime() ? now : this._Security.getCreateTime());
            s.setModifyTime(now);
            s.setPassWordMinLength(Num(this.nudPassWordMinLength));
            s.setUserNameMinLength(Num(this.nudUserNameMinLength));
            s.setPassWordModifyTime(Num(this.nudPassWordModifyTime));
            s.setPassWordSomeTimes(Num(this.nudPassWordSomeTimes));
            s.setPassWordErrorLockLimit(Num(this.nudPassWordErrorLockLimit));
            s.setPassWordErrorLockCyde(Num(this.nudPassWordErrorLockCyde));
            s.setPassWordFirstLogin(this.chkPassWordFirstLogin.Checked);
            s.setPassWordLifeTime(this.chkPassWordLifeTime.Checked);
            s.setPassWordNumChar(this.chkPassWordNumChar.Checked);
            s.setUserReLogin(this.chkUserReLogin.Checked);
            s.setSecurityEnabled(this.chkSecurityEnabled.Checked);
            return s;
        }

        //保存安全策略，失败时提示服务端返回的信息.
        private bool SaveSecurity()
        {
            try
            {
                CoreClientParam p = new CoreClientParam();
                p.ServerName = "RalvoRix.SD01.Security";
                p.MethodName = "SaveSecurity";
                p.ServerParams = new object[] { this.GetSecurity() };
                p.IfShowErrMsg = false;

                p = this.ob.ExecuteNonQuery(p, CoreInvokeType.Internal);
                // A negative code or non-empty ReturnInfo counts as failure; an exception from the
                // call goes to the catch below with its own message.
                if (p.ReturnCode < 0 || p.ReturnInfo != "")
                {
                    MessageUtil.ShowTips("保存安全策略失败! \n" + p.ReturnInfo);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageUtil.ShowTips("保存安全策略失败! \n" + ex.Message);
                return false;
            }
        }

        //数值限制在控件的范围内.
        private static decimal Limit(NumericUpDown nud, decimal value)
        {
            // Example: a box with Maximum 9999 given 12000 returns 9999, and -5 returns the
            // Minimum, 0 by default.
            return Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        //数字框中输入的数（Mono下只按一个键时Value还没有更新，按显示的文字取值）.
        private static int Num(NumericUpDown nud)
        {
            decimal value;
            // Text that doesn't parse, such as an empty box, falls back to Value. Parsed text is
            // clamped too, so typing 20000 in a 9999 box yields 9999, and the cast to int drops
            // any fraction.
            return (int)Limit(nud, decimal.TryParse(nud.Text, out value) ? value : nud.Value);
        }
        #endregion
    }
}
