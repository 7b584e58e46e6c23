using System.Drawing;
namespace App { internal sealed class AscendingSortProvider { internal static Color Get() { return Color.Blue; } internal static Color Call() { return Color.Blue; } internal static Color Create() { return Color.Blue; } internal static Color Invoke() { return Color.Blue; } internal static Color InvokeStatic() { return Color.Blue; } } }
