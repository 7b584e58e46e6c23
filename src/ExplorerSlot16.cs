using System.Windows.Forms;
namespace App { internal sealed class ExplorerSlot16 { internal static void Invoke(DataGridViewColumn column, DataGridViewCellStyle style) { column.DefaultCellStyle = style; } } }
