using System.Drawing;
namespace App { internal sealed class XmlCursor { internal static Color Call() { return Color.Purple; } } }
