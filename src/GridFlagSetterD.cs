using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterD { internal static void Invoke(DataGridView grid, bool value) { grid.AllowUserToResizeRows = value; } } }
