using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterG { internal static void Invoke(DataGridView grid, bool value) { grid.RowHeadersVisible = value; } } }
