using System.Drawing;
namespace App { internal sealed class InstanceHolder117 { internal static Bitmap Call() { return Properties.Resources.Hard_Drive1; } internal static Bitmap Invoke() { return Properties.Resources.Hard_Drive1; } } }
