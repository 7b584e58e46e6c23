using System.Windows.Forms;
namespace App { internal sealed class CellAccessor { internal static DataGridViewCell Apply(DataGridViewCellCollection cells, string columnName) { return cells[columnName]; } internal static DataGridViewCell Invoke(DataGridViewCellCollection cells, string columnName) { return cells[columnName]; } } }
