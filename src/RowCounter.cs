using System.Data;
namespace App { internal sealed class RowCounter { internal static int Call(DataColumnCollection columns) { return columns.Count; } internal static int Invoke(DataRowCollection rows) { return rows.Count; } } }
