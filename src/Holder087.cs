using System.Drawing;
namespace App { internal sealed class Holder087 { internal static Bitmap Invoke() { return SystemIcons.Hand.ToBitmap(); } } }
