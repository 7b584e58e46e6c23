using System.Windows.Forms;
namespace App { internal sealed class ItemCreator { internal static DataGridViewCellStyle Invoke(DataGridViewColumnHeaderCell cell) { return cell.Style; } internal static DataGridViewCellStyle Call(DataGridViewColumnHeaderCell cell) { return cell.Style; } } }
