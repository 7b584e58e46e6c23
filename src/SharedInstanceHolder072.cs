using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder072 { internal static int Invoke(DataGridViewColumnCollection columns) { return columns.Count; } internal static int Invoke(DataGridViewSelectedRowCollection rows) { return rows.Count; } } }
