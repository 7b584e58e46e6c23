using System.Drawing;
namespace App { internal sealed class TertiaryHighlight { internal static Color Get() { return Color.DarkGreen; } } }
