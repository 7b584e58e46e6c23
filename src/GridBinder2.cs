using System.Data;
namespace App { internal sealed class GridBinder2 { internal static void Invoke(DataTable table) { table.AcceptChanges(); } } }
