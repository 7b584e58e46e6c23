using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterA { internal static void Invoke(DataGridView grid, bool value) { grid.AllowUserToAddRows = value; } } }
