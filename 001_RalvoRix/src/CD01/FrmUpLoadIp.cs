/*
 * Dialog that edits the stored upload server address: on load it splits CD01_Constant.uploadip
 * into four octet editors and a port editor, and OK rebuilds the "a.b.c.d:port" string, saves it
 * via SaveUpLoadIP and closes with OK.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace RalvoRix.CD01
{
    public partial class FrmUpLoadIP : Form
    {
        public FrmUpLoadIP()
        {
            InitializeComponent();           
        }

        #region init 

        private void FrmUpLoadIP_Load(object sender, EventArgs e)
        {
            string[] IpList;
            IpList = CD01_Constant.uploadip.Split(':');
            mtbIP1.Text = IpList[0].Split('.')[0];
            mtbIP2.Text = IpList[0].Split('.')[1];
            mtbIP3.Text = IpList[0].Split('.')[2];
            mtbIP4.Text = IpList[0].Split('.')[3];
            mtbPort.Text = IpList[1];
        }
        #endregion


        #region action

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Octets are read from Value, but the port comes from the trimmed Text.
            CD01_Constant.uploadip = mtbIP1.Value.ToString() + "." + mtbIP2.Value.ToString() + "."
                + mtbIP3.Value.ToString() + "." + mtbIP4.Value.ToString() + ":" + mtbPort.Text.Trim();
            CD01_Constant.SaveUpLoadIP();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
