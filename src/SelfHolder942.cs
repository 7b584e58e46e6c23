using System.Windows.Forms;
namespace App { internal sealed class SelfHolder942 { internal static void Invoke(DataGridView grid, bool value) { grid.AllowUserToOrderColumns = value; } } }
