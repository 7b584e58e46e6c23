using System.Drawing;
namespace App { internal sealed class InstanceHolder017 { internal static Color Invoke() { return Color.CornflowerBlue; } internal static Color Call() { return Color.CornflowerBlue; } } }
