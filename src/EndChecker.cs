using Interop.MSUtil;
namespace App { internal sealed class EndChecker { internal static bool Invoke(ILogRecordset recordset) { return recordset.atEnd(); } } }
