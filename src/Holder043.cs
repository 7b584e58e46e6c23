using System.Drawing;
namespace App { internal sealed class Holder043 { internal static Bitmap Invoke() { return SystemIcons.Application.ToBitmap(); } } }
