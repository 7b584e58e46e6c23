using System.Drawing;
namespace App { internal sealed class Holder087 { internal static Bitmap Call() { return Properties.Resources.Network_Drive1; } internal static Bitmap Invoke() { return Properties.Resources.Network_Drive1; } } }
