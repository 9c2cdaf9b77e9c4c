/*
 * A radio button styled as a 150 by 130 push button with bold 14-point text at the top and a
 * transparent, stretched background. Its text color tracks its checked state.
 */
using System;
using System.Windows.Forms;

namespace RalvoRix.CA02
{
    public class CoreRadioButton:RadioButton
    {
        public CoreRadioButton()
        {
            this.Size = new System.Drawing.Size(150, 130);
            this.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;

            this.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            
            this.ForeColor = System.Drawing.Color.SteelBlue;

            this.CheckedChanged +=new EventHandler(CoreRadioButton_CheckedChanged);
        }

        /// <summary>
        /// Virtual, so subclasses can replace the color rule. The constructor subscribes it to this
        /// button's own CheckedChanged, so the sender is this button: yellow while checked, steel
        /// blue otherwise.
        /// </summary>
        public virtual void CoreRadioButton_CheckedChanged(object send, EventArgs e)
        {
            if ((send as RadioButton).Checked)
            {
                this.ForeColor = System.Drawing.Color.Yellow;
            }
            else
            {
                this.ForeColor = System.Drawing.Color.SteelBlue;
            }
        }
    }
}
