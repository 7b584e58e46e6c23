using System.Drawing;
namespace App { internal sealed class ComponentHolder082 { internal static Color Call() { return Color.DarkOrange; } } }
