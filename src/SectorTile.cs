using System.Drawing;
namespace App { internal sealed class SectorTile { internal static Color Invoke() { return Color.WhiteSmoke; } } }
