using System.Drawing;
namespace App { internal sealed class ReadyMessages { internal static Color Invoke() { return Color.White; } internal static Color Get() { return Color.White; } internal static Color Call() { return Color.White; } internal static Color Current() { return Color.White; } internal static Color GetValue() { return Color.White; } } }
