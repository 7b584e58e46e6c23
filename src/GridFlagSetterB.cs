using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterB { internal static void Invoke(DataGridView grid, bool value) { grid.EnableHeadersVisualStyles = value; } } }
