using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class ForeColorSetter { internal static void Invoke(PropertyGrid grid, Color color) { grid.ViewForeColor = color; } } }
