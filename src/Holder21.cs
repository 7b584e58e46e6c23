using System.Windows.Forms;
namespace App { internal sealed class Holder21 { internal static int Invoke(DataGridView grid, DataGridViewElementStates states) { return grid.Rows.GetRowCount(states); } } }
