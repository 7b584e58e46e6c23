using System.Drawing;
namespace App { internal sealed class Holder113 { internal static Color Invoke() { return Color.SlateGray; } } }
