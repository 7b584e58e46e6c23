using System.Drawing;
namespace App { internal sealed class FailureValueFactory { internal static Color Call() { return Color.LightCoral; } internal static Color GetColor() { return Color.LightCoral; } internal static Color Invoke() { return Color.LightCoral; } } }
