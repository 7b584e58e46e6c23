using System.Drawing;
namespace App { internal sealed class ChannelHolder { internal static Color Invoke() { return Color.LightBlue; } } }
