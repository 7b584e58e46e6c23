using System.Windows.Forms;
namespace App { internal sealed class StaticHolder091 { internal static DataGridViewCellStyle Invoke(DataGridViewColumn column) { return column.DefaultCellStyle; } internal static DataGridViewCellStyle Call(DataGridViewColumn column) { return column.DefaultCellStyle; } } }
