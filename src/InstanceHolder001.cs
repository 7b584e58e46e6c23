using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder001 { internal static void Call(ScrollableControl.DockPaddingEdges edges, int value) { edges.Left = value; } } }
