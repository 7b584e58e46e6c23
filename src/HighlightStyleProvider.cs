using System.Drawing;
namespace App { internal sealed class HighlightStyleProvider { internal static Color Invoke() { return Color.Green; } } }
