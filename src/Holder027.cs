using System.Drawing;
namespace App { internal sealed class Holder027 { internal static Bitmap Call() { return Properties.Resources.Optical_Drive1; } internal static Bitmap Invoke() { return Properties.Resources.Optical_Drive1; } } }
