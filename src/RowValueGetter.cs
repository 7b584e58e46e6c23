using System.Data;
namespace App { internal sealed class RowValueGetter { internal static object Invoke(DataRow row, string columnName) { return row[columnName]; } } }
