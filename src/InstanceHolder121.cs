using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder121 { internal static DataGridViewColumnCollection Invoke(DataGridView grid) { return grid.Columns; } internal static DataGridViewColumnCollection Apply(DataGridView grid) { return grid.Columns; } internal static DataGridViewColumnCollection Call(DataGridView grid) { return grid.Columns; } } }
