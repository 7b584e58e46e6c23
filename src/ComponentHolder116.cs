using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder116 { internal static void Invoke(DataGridView grid, DataGridViewCellStyle style) { grid.ColumnHeadersDefaultCellStyle = style; } } }
