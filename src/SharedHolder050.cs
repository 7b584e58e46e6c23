using System.Windows.Forms;
namespace App { internal sealed class SharedHolder050 { internal static DataGridViewCellStyle Invoke(DataGridView grid) { return grid.DefaultCellStyle; } } }
