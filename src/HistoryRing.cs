using System.Windows.Forms;
namespace App { internal sealed class HistoryRing { internal static void Call(ScrollableControl.DockPaddingEdges edges, int value) { edges.Bottom = value; } } }
