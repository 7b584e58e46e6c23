using System.Drawing;
namespace App { internal sealed class BackColorSource { internal static Color Invoke() { return Color.DarkBlue; } internal static Color Call() { return Color.DarkBlue; } internal static Color InvokeStatic() { return Color.DarkBlue; } } }
