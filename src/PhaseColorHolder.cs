using System.Drawing;
namespace App { internal sealed class PhaseColorHolder { internal static Color Invoke() { return Color.Khaki; } } }
