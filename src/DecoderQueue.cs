using System.Drawing;
namespace App { internal sealed class DecoderQueue { internal static Color Invoke() { return Color.LightGray; } } }
