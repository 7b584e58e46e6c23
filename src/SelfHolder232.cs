using System.Windows.Forms;
namespace App { internal sealed class SelfHolder232 { internal static void Invoke(DataGridView grid, bool value) { grid.ShowCellToolTips = value; } } }
