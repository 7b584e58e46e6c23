using Interop.MSUtil;
namespace App { internal sealed class TabControl2 { internal static object Invoke(ILogRecord record, object index) { return record.getValue(index); } } }
