using System.Collections;
using System.Data;
namespace App { internal sealed class SingletonHolder120 { internal static IEnumerator Call(DataRowCollection rows) { return rows.GetEnumerator(); } internal static IEnumerator Call(DataColumnCollection columns) { return columns.GetEnumerator(); } } }
