using System.Drawing;
namespace App { internal sealed class ChannelHolder { internal static Color Invoke() { return Color.LightBlue; } internal static Color Call() { return Color.LightBlue; } internal static Color GetColor() { return Color.LightBlue; } } }
