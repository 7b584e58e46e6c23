using System.Windows.Forms;
namespace App { internal sealed class SelfHolder692 { internal static bool Apply(DataGridViewColumnCollection columns, string name) { return columns.Contains(name); } } }
