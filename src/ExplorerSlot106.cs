using System.Drawing;
namespace App { internal sealed class ExplorerSlot106 { internal static Color Invoke() { return Color.LightSlateGray; } internal static Color Call() { return Color.LightSlateGray; } internal static Color Get() { return Color.LightSlateGray; } internal static Color InvokeStatic() { return Color.LightSlateGray; } } }
