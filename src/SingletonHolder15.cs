using System.Drawing;
namespace App { internal sealed class SingletonHolder15 { internal static Color Invoke() { return Color.Blue; } } }
