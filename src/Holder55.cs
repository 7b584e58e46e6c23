using System.Drawing;
namespace App { internal sealed class Holder55 { internal static Color Call() { return Color.Red; } } }
