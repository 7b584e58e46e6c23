using System.Drawing;
namespace App { internal sealed class ErrorTable { internal static Color Call() { return Color.LightYellow; } internal static Color Invoke() { return Color.LightYellow; } } }
