using System.Drawing;
namespace App { internal sealed class InstanceHolder117 { internal static Bitmap Invoke() { return SystemIcons.Error.ToBitmap(); } } }
