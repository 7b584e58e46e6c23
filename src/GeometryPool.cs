using System.Drawing;
namespace App { internal sealed class GeometryPool { internal static Color Invoke() { return Color.Red; } } }
