/*
 * Builds a query form at run time from the designer XML named after VIEWKEY. OnLoad loads the
 * design config, lays out query controls in PanelTop and configures ultraGrid1, then lets the base
 * load run. BuildQueryPanel fills queryControls by name. ReadQueryPanel reads it later to copy the
 * user's entries back into the design objects when the config raises GetQueryPanelData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 开发测试窗口：按配置键VIEWKEY读取设计器XML（VIEWKEY + ".xml"），生成查询面板与表格。
    /// </summary>
    public class FrmBaseDev : FrmBase
    {
        public string VIEWKEY = "";
        public string __SysID = "";
        public Panel PanelTop = new Panel();
        public UltraGrid ultraGrid1 = new UltraGrid();
        private Dictionary<string, Control> queryControls = new Dictionary<string, Control>();

        public FrmBaseDev(OpeBase ob, string key)
        {
            this.ob = ob;
            VIEWKEY = key;
            PanelTop.Dock = DockStyle.Top;
            PanelTop.Height = 60;
            ultraGrid1.Name = "ultraGrid1";
            ultraGrid1.Dock = DockStyle.Fill;
            // The Fill grid is added before the Top panel because WinForms docks later-added
            // controls first. In the other order the grid would extend under the panel.
            Controls.Add(ultraGrid1);
            Controls.Add(PanelTop);
        }

        protected override void OnLoad(EventArgs e)
        {
            // All of this runs before base.OnLoad, so handlers of the Load event already find the
            // design config and the built controls.
            MyCoreDesignConfig = new CoreDesignConfig(VIEWKEY + ".xml");
            DesignConfig = VIEWKEY + ".xml";
            MyCoreDesignConfig.GetQueryPanelData += ReadQueryPanel;
            BuildQueryPanel(MyCoreDesignConfig.MyTopQueryDesign.QueryDesign);
            BuildGrid(MyCoreDesignConfig.MyFillGridDesign);
            base.OnLoad(e);
        }

        private void BuildQueryPanel(List<DesignControlBase> design)
        {
            // x is a running offset added to each design's own X, so controls flow left to right.
            // With X=0, a 40-pixel caption and a 100-pixel TextBox, the caption goes at 8 and the
            // box at 52. The next control then starts at its own X plus 164.
            int x = 8;
            foreach (DesignControlBase d in design)
            {
                Control ctl;
                switch (d.ControlType)
                {
                    case ControlTypeBase.TextBoxTool: ctl = new TextBox { Text = d.ControlText }; break;
                    case ControlTypeBase.ComboBoxTool: ctl = new ComboBox { Text = d.ControlText }; break;
                    // The box starts checked only when ControlValue is exactly "True", the same
                    // text ReadQueryPanel writes back from Checked.ToString().
                    case ControlTypeBase.StateButtonTool: ctl = new CheckBox { Text = d.ControlCaption, Checked = d.ControlValue == "True" }; break;
                    // Any other control type is shown as a plain Label with the caption and gets
                    // no separate caption label.
                    default: ctl = new Label { Text = d.ControlCaption, AutoSize = true }; break;
                }
                if (d.ControlType == ControlTypeBase.TextBoxTool || d.ControlType == ControlTypeBase.ComboBoxTool)
                {
                    Label caption = new Label { Text = d.ControlCaption, AutoSize = true, Location = new Point(d.ControlLocation.X + x, d.ControlLocation.Y + 10) };
                    PanelTop.Controls.Add(caption);
                    x += caption.PreferredWidth + 4;
                }
                ctl.Name = d.ControlName;
                ctl.Width = d.ControlWidth;
                ctl.Enabled = d.ControlEnable;
                ctl.Visible = d.ControlVisible;
                ctl.Location = new Point(d.ControlLocation.X + x, d.ControlLocation.Y + 6);
                x += ctl.Width + 12;
                PanelTop.Controls.Add(ctl);
                // A null name is stored under "", and a repeated name replaces the earlier entry,
                // so both designs then resolve to the last control built.
                queryControls[d.ControlName ?? ""] = ctl;
            }
            // 依赖某个选择按钮的控件随其选中状态启用
            foreach (DesignControlBase d in design)
            {
                Control child = queryControls[d.ControlName ?? ""];
                // This pass runs after every control exists, so a parent CheckBox may come later
                // in the list than its child. A parent that is missing or is not a CheckBox leaves
                // the child's designed ControlEnable as it is.
                if (!string.IsNullOrEmpty(d.ControlParent) && queryControls.ContainsKey(d.ControlParent) && queryControls[d.ControlParent] is CheckBox)
                {
                    CheckBox parent = (CheckBox)queryControls[d.ControlParent];
                    // The parent's current state overrides the child's designed ControlEnable, and
                    // the handler keeps the two in step afterwards.
                    child.Enabled = parent.Checked;
                    parent.CheckedChanged += delegate { child.Enabled = parent.Checked; };
                }
            }
        }

        private void BuildGrid(FillGridDesign design)
        {
            // The grid binds to the table named "DataTable1" in the design's DataSet, so every
            // ColumnName in GridDesign is looked up among that table's columns in band 0.
            ultraGrid1.DataSource = design.MyDataSet;
            ultraGrid1.DataMember = "DataTable1";
            foreach (DesignGridBase col in design.GridDesign)
            {
                UltraGridColumn c = ultraGrid1.DisplayLayout.Bands[0].Columns[col.ColumnName];
                c.Header.Caption = col.ColumnCaption;
                c.Width = col.ColumnWidth;
                c.Hidden = !col.ColumnVisible;
                c.Style = col.ColumnCtlType;
            }
        }

        /// <summary>
        /// 主窗体生成的工具条按钮：查询取出查询面板的值，关闭
        /// </summary>
        public override void ToolBar_Click(object sender, string ToolbarKey)
        {
            // Any key other than "Query" and "Close" does nothing.
            switch (ToolbarKey)
            {
                case "Query":
                    GetQueryPanelValue();
                    break;
                case "Close":
                    Close();
                    break;
            }
        }

        /// <summary>
        /// 把查询面板上的当前值写回查询设计器
        /// </summary>
        private void ReadQueryPanel(object sender)
        {
            // sender must be the List<DesignControlBase> of query designs, since the cast throws
            // on anything else.
            foreach (DesignControlBase d in (List<DesignControlBase>)sender)
            {
                Control ctl;
                // Designs with no control under their name are skipped rather than failing.
                if (!queryControls.TryGetValue(d.ControlName ?? "", out ctl)) continue;
                // A CheckBox writes "True" or "False" into ControlValue. A Label leaves its design
                // untouched. TextBox and ComboBox copy their text into both ControlText and
                // ControlValue.
                if (ctl is CheckBox)
                    d.ControlValue = ((CheckBox)ctl).Checked.ToString();
                else if (!(ctl is Label))
                    d.ControlText = d.ControlValue = ctl.Text;
            }
        }
    }
}
