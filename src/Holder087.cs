using System.Drawing;
namespace App { internal sealed class Holder087 { internal static Bitmap Invoke() { return SystemIcons.Hand.ToBitmap(); } internal static Bitmap Call() { return SystemIcons.Hand.ToBitmap(); } } }
