using System.Drawing;
namespace App { internal sealed class InstanceHolder55 { internal static Color Call() { return Color.LightGreen; } internal static Color Create() { return Color.LightGreen; } internal static Color GetColor() { return Color.LightGreen; } internal static Color Invoke() { return Color.LightGreen; } internal static Color Get() { return Color.LightGreen; } } }
