using System.Drawing;
namespace App { internal sealed class AscendingSortProvider { internal static Color Get() { return Color.Blue; } } }
