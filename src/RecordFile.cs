using System.Windows.Forms;
namespace App { internal sealed class RecordFile { internal static int Invoke(DataGridViewRowCollection rows) { return rows.Count; } internal static int Call(DataGridViewRowCollection rows) { return rows.Count; } } }
