using System.Windows.Forms;
namespace App { internal sealed class SelfHolder30 { internal static DataGridViewRowCollection Invoke(DataGridView grid) { return grid.Rows; } internal static DataGridViewRowCollection Call(DataGridView grid) { return grid.Rows; } } }
