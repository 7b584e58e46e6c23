using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder88 { internal static DataGridViewRow Apply(DataGridView grid) { return grid.CurrentRow; } } }
