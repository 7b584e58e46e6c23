using System.Drawing;
namespace App { internal sealed class SelectionForeColorSource { internal static Color Invoke() { return Color.Black; } } }
