using System.Windows.Forms;
namespace App { internal sealed class GridFlagSetterJ { internal static void Invoke(DataGridView grid, bool value) { grid.ShowEditingIcon = value; } } }
