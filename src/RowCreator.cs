using System.Data;
namespace App { internal sealed class RowCreator { internal static DataRow Invoke(DataTable table) { return table.NewRow(); } internal static DataRow Call(DataTable table) { return table.NewRow(); } internal static DataRow NewRow(DataTable table) { return table.NewRow(); } } }
