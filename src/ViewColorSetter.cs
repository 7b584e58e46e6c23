using System.Drawing;
using System.Windows.Forms;
namespace App { internal sealed class ViewColorSetter { internal static void Invoke(PropertyGrid grid, Color color) { grid.ViewBackColor = color; } } }
