using System.Drawing;
namespace App { internal sealed class ByteRegistry { internal static Color Invoke() { return Color.Gainsboro; } internal static Color Call() { return Color.Gainsboro; } internal static Color Create() { return Color.Gainsboro; } } }
