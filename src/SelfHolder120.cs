using System.Windows.Forms;
namespace App { internal sealed class SelfHolder120 { internal static void Invoke(DataGridView grid, DataGridViewCellEventHandler handler) { grid.CellContentClick += handler; } } }
