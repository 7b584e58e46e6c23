using System.Drawing;
namespace App { internal sealed class InstanceHolder135 { internal static Color Invoke() { return Color.Wheat; } } }
