using System.Windows.Forms;
namespace App { internal sealed class ColumnResolver { internal static DataGridViewColumn Invoke(DataGridViewColumnCollection columns, string name) { return columns[name]; } internal static DataGridViewColumn Call(DataGridViewColumnCollection columns, string name) { return columns[name]; } } }
