using System.Drawing;
namespace App { internal sealed class ColorComparer { internal static bool Invoke(Color first, Color second) { return first == second; } } }
