using Interop.MSUtil;
namespace App { internal sealed class IconSet { internal static void Invoke(ILogRecordset recordset) { recordset.moveNext(); } } }
