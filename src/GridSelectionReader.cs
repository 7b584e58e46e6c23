using System.Windows.Forms;
namespace App { internal sealed class GridSelectionReader { internal static DataGridViewRow Invoke(DataGridView grid) { return grid.CurrentRow; } } }
