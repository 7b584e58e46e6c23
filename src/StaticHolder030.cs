using System.Data;
namespace App { internal sealed class StaticHolder030 { internal static DataColumnCollection Invoke(DataTable table) { return table.Columns; } internal static DataColumnCollection Call(DataTable table) { return table.Columns; } } }
