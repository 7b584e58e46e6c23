using System.Windows.Forms;
namespace App { internal sealed class SelectedItemGetter { internal static DataGridViewColumn Invoke(DataGridView grid) { return grid.SortedColumn; } internal static DataGridViewColumn Call(DataGridView grid) { return grid.SortedColumn; } } }
