using System.Drawing;
namespace App { internal sealed class SecondaryHighlight { internal static Color Get() { return Color.Blue; } } }
