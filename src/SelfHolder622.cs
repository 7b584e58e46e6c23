using System.Data;
namespace App { internal sealed class SelfHolder622 { internal static DataColumn Call(DataColumnCollection columns, int index) { return columns[index]; } } }
