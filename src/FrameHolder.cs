using System.Windows.Forms;
namespace App { internal sealed class FrameHolder { internal static void Invoke(DataGridView grid, bool value) { grid.ReadOnly = value; } } }
