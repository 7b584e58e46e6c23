using System.Drawing;
namespace App { internal sealed class ListControl { internal static Color Invoke() { return SystemColors.Control; } } }
