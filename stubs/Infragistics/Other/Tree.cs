// Stand-in for the Infragistics library, written from the callers' needs.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>Tree control (callers only refer to the type's name).</summary>
    public class UltraTree : TreeView { }
}
