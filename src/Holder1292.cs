using Interop.MSUtil;
namespace App { internal sealed class Holder1292 { internal static ILogRecord Invoke(ILogRecordset recordset) { return recordset.getRecord(); } } }
