using System.Data;
namespace App { internal sealed class ExplorerSlot27 { internal static DataTable Invoke(string tableName) { return new DataTable(tableName); } } }
