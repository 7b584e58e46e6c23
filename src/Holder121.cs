using System.Windows.Forms;
namespace App { internal sealed class Holder121 { internal static void Call(ScrollableControl.DockPaddingEdges edges, int value) { edges.Right = value; } } }
