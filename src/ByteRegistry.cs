using System.Drawing;
namespace App { internal sealed class ByteRegistry { internal static Color Invoke() { return Color.Gainsboro; } } }
