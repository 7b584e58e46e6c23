using System.Drawing;
namespace App { internal sealed class AlternateColorPalette2 { internal static Color Call() { return Color.Firebrick; } internal static Color Create() { return Color.Firebrick; } internal static Color Invoke() { return Color.Firebrick; } internal static Color InvokeStatic() { return Color.Firebrick; } } }
