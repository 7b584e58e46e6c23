using System.Drawing;
namespace App { internal sealed class AlternateColorPalette2 { internal static Color Invoke() { return Color.Red; } internal static Color Call() { return Color.Red; } internal static Color Create() { return Color.Red; } internal static Color InvokeStatic() { return Color.Red; } } }
