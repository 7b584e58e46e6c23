using System.Drawing;
namespace App { internal sealed class ColorFactory { internal static Color Create() { return Color.Orange; } internal static Color Invoke() { return Color.Orange; } internal static Color Get() { return Color.Orange; } internal static Color Call() { return Color.Orange; } } }
