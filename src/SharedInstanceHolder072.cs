using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder072 { internal static int Invoke(DataGridViewColumnCollection columns) { return columns.Count; } } }
