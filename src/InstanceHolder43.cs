using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder43 { internal static void Invoke(DataGridViewRow row, bool value) { row.Selected = value; } } }
