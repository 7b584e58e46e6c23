using System.Data;
namespace App { internal sealed class InstanceHolder31 { internal static object Call(DataRow row, DataColumn column) { return row[column]; } } }
