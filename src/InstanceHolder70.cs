using System.Drawing;
namespace App { internal sealed class InstanceHolder70 { internal static Color Invoke() { return Color.Goldenrod; } } }
