using System.Drawing;
namespace App { internal sealed class SelectionBackColorSource { internal static Color Invoke() { return Color.DarkGray; } } }
