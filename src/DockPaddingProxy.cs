using System.Windows.Forms;
namespace App { internal sealed class DockPaddingProxy { internal static ScrollableControl.DockPaddingEdges Invoke(ScrollableControl control) { return control.DockPadding; } } }
