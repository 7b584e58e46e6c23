using System.Drawing;
namespace App { internal sealed class ReadyMessages { internal static Color Invoke() { return Color.White; } } }
