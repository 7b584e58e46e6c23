using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder069 { internal static void Call(ScrollableControl.DockPaddingEdges edges, int value) { edges.Top = value; } } }
