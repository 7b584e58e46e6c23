using System.Data;
namespace App { internal sealed class InstanceHolder08 { internal static DataRowCollection Invoke(DataTable table) { return table.Rows; } internal static DataRowCollection Call(DataTable table) { return table.Rows; } internal static DataRowCollection GetRows(DataTable table) { return table.Rows; } } }
