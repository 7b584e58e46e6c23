using System.Windows.Forms;
namespace App { internal sealed class GridDataSourceSetter { internal static void Invoke(DataGridView grid, BindingSource source) { grid.DataSource = source; } internal static void Call(DataGridView grid, BindingSource source) { grid.DataSource = source; } internal static void Invoke(DataGridView grid, object source) { grid.DataSource = source; } } }
