using System.Drawing;
namespace App { internal sealed class SelfHolder452 { internal static Color Invoke() { return Color.White; } } }
