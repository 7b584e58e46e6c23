using System.Drawing;
namespace App { internal sealed class ExplorerSlot111 { internal static Color Invoke() { return Color.Gold; } } }
