/*
 * Lists DetailInfoHis entries as time and text rows in a details ListView. The list must be filled
 * before the form loads: rows are copied once at Load, in list order, so entries added afterwards
 * do not appear.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 消息历史：状态栏写过的信息及时间。
    /// </summary>
    public class DlgInfoDetail : Form
    {
        public List<OpeDetailInfo> DetailInfoHis = new List<OpeDetailInfo>();
        private ListView lvInfo = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public DlgInfoDetail()
        {
            Text = "消息历史";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(480, 300);
            lvInfo.Columns.Add("时间", 90);
            lvInfo.Columns.Add("信息", 370);
            Controls.Add(lvInfo);
            Load += delegate
            {
                foreach (OpeDetailInfo info in DetailInfoHis)
                    lvInfo.Items.Add(new ListViewItem(new string[] { info.strTime, info.strInfo }));
            };
        }
    }
}
