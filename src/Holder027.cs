using System.Drawing;
namespace App { internal sealed class Holder027 { internal static Bitmap Invoke() { return SystemIcons.Information.ToBitmap(); } internal static Bitmap Call() { return SystemIcons.Information.ToBitmap(); } } }
