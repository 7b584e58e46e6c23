using System.Drawing;
namespace App { internal sealed class ExplorerSlot22 { internal static Bitmap Invoke() { return SystemIcons.Shield.ToBitmap(); } } }
