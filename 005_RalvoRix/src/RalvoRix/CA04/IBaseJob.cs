/*
 * Contract with three members: set cell appearance in one band's column by a condition on up to
 * two values, attach a key-value list to a grid column, and apply a style file to a control.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace RalvoRix.CA04
{
    /// <summary>
    /// 控件插件（RalvoRix.CA03.CoreControlBase）接口
    /// </summary>
    public interface IBaseJob
    {
        void SetConditionValueAppearance(UltraGrid ultraGrid, int bandsIndex, string columnName,
            Infragistics.Win.ConditionOperator conditionOperator, Infragistics.Win.LogicalOperator logicalOp,
            object conditionValue1, object conditionValue2, Color backColor, Color foreColor);
        void setValuelist(UltraGrid grid, string columnName, Dictionary<string, string> value);
        void SetControlStyle(Control control, string styleFilePath);
    }
}
