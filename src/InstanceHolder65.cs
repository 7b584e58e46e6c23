using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder65 { internal static DataGridViewCellStyle Invoke(DataGridView grid) { return grid.RowsDefaultCellStyle; } } }
