using System.Windows.Forms;
namespace App { internal sealed class AutoSizeModeSetter { internal static void Invoke(DataGridView grid, DataGridViewAutoSizeColumnsMode mode) { grid.AutoSizeColumnsMode = mode; } } }
