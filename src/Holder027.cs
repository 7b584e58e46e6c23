using System.Drawing;
namespace App { internal sealed class Holder027 { internal static Bitmap Invoke() { return SystemIcons.Information.ToBitmap(); } } }
