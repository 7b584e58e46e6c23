using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder141 { internal static DataGridViewCellStyle Invoke(DataGridView grid) { return grid.AlternatingRowsDefaultCellStyle; } } }
