using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder116 { internal static DataGridViewCellStyle Invoke(DataGridView grid) { return grid.RowHeadersDefaultCellStyle; } } }
