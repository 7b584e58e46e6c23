using System.Windows.Forms;
namespace App { internal sealed class RowAccessor { internal static DataGridViewColumn Invoke(DataGridViewColumnCollection columns, int index) { return columns[index]; } internal static DataGridViewColumn Call(DataGridViewColumnCollection columns, int index) { return columns[index]; } } }
