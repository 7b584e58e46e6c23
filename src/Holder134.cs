using Interop.MSUtil;
namespace App { internal sealed class Holder134 { internal static ILogRecordset Invoke(LogQueryClass query, string text, object inputFormat) { return query.Execute(text, inputFormat); } } }
