using System.Drawing;
namespace App { internal sealed class Holder022 { internal static Color Invoke() { return Color.LightGray; } } }
