using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterF { internal static void Invoke(DataGridView grid, bool value) { grid.ColumnHeadersVisible = value; } } }
