using System.Drawing;
namespace App { internal sealed class HighlightColorHolder { internal static Color Call() { return Color.DarkGreen; } } }
