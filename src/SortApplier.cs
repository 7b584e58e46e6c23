using System.ComponentModel;
using System.Windows.Forms;
namespace App { internal sealed class SortApplier { internal static void Invoke(DataGridView grid, DataGridViewColumn column, ListSortDirection direction) { grid.Sort(column, direction); } internal static void Call(DataGridView grid, DataGridViewColumn column, ListSortDirection direction) { grid.Sort(column, direction); } } }
