using System.Drawing;
namespace App { internal sealed class FontFactory { internal static Font Invoke(string family, float size, FontStyle style) { return new Font(family, size, style); } } }
