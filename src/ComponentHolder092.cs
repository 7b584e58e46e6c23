using System.Drawing;
namespace App { internal sealed class ComponentHolder092 { internal static Color Invoke() { return Color.LightSteelBlue; } } }
