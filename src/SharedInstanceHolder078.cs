using System.Drawing;
namespace App { internal sealed class SharedInstanceHolder078 { internal static Color Invoke() { return Color.LightGreen; } } }
