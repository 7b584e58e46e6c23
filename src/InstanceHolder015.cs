using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder015 { internal static DataGridViewColumnHeaderCell Invoke(DataGridViewColumn column) { return column.HeaderCell; } internal static DataGridViewColumnHeaderCell Call(DataGridViewColumn column) { return column.HeaderCell; } } }
