using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder1252 { internal static void Invoke(DataGridView grid, bool value) { grid.MultiSelect = value; } } }
