using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder044 { internal static void Invoke(DataGridView grid, bool value) { grid.AllowUserToDeleteRows = value; } } }
