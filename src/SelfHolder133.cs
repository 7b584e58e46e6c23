using System.Windows.Forms;
namespace App { internal sealed class SelfHolder133 { internal static void Invoke(DataGridView grid, ScrollBars scrollBars) { grid.ScrollBars = scrollBars; } } }
