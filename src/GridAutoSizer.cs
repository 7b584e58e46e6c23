using System.Windows.Forms;
namespace App { internal sealed class GridAutoSizer { internal static void Invoke(DataGridView grid, DataGridViewAutoSizeRowsMode mode) { grid.AutoSizeRowsMode = mode; } internal static void Call(DataGridView grid, DataGridViewAutoSizeRowsMode mode) { grid.AutoSizeRowsMode = mode; } } }
