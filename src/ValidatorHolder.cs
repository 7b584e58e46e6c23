using System.Windows.Forms;
namespace App { internal sealed class ValidatorHolder { internal static void Invoke(DataGridView grid, DataGridViewCellEventHandler handler) { grid.CellDoubleClick += handler; } } }
