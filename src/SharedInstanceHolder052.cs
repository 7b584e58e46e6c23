using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder052 { internal static int Invoke(DataGridView grid) { return grid.RowCount; } } }
