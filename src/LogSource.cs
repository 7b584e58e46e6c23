using Interop.MSUtil;
namespace App { internal sealed class LogSource { internal static ILogRecord LogRecord; } }
