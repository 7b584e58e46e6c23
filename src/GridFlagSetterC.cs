using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterC { internal static void Invoke(DataGridView grid, bool value) { grid.AllowUserToResizeColumns = value; } } }
