using System.Drawing;
namespace App { internal sealed class InstanceHolder1242 { internal static Color Invoke() { return Color.Silver; } } }
