using System.Drawing;
namespace App { internal sealed class SharedInstanceHolder050 { internal static Color Call() { return SystemColors.Control; } } }
