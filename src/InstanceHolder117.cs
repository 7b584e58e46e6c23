using System.Drawing;
namespace App { internal sealed class InstanceHolder117 { internal static Bitmap Invoke() { return SystemIcons.Error.ToBitmap(); } internal static Bitmap Call() { return SystemIcons.Error.ToBitmap(); } } }
