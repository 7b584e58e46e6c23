using System.Windows.Forms;
namespace App { internal sealed class Holder05 { internal static SortOrder Invoke(DataGridView grid) { return grid.SortOrder; } } }
