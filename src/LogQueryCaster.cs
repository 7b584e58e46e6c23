using Interop.MSUtil;
namespace App { internal sealed class LogQueryCaster { internal static LogQueryClass Cast(object value) { return (LogQueryClass)value; } } }
