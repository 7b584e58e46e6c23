using System.Windows.Forms;
namespace App { internal sealed class CellEventBinder { internal static void Invoke(DataGridView grid, DataGridViewCellEventHandler handler) { grid.CellClick += handler; } } }
