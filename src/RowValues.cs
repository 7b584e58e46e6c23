using System.Data;
namespace App { internal sealed class RowValues { internal static void Invoke(DataRow row, string columnName, object value) { row[columnName] = value; } internal static void Call(DataRow row, string columnName, object value) { row[columnName] = value; } internal static void SetValue(DataRow row, string columnName, object value) { row[columnName] = value; } } }
