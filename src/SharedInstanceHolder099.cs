using System.Drawing;
namespace App { internal sealed class SharedInstanceHolder099 { internal static Color Call() { return Color.Red; } } }
