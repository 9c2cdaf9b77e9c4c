/*
 * Four operation modes with fixed values; None, being zero, is the enum's default.
 */
using System.Windows.Forms;
using RalvoRix.CA06;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace RalvoRix.CD01
{
    public enum FrmOperate
    {
        None = 0,
        Add = 1,
        Delete = 2,
        Update = 3,
    }
}
