using System.Threading;
namespace App { internal sealed class Tasks2 { internal static bool Invoke(CancellationTokenSource source) { return source.IsCancellationRequested; } } }
