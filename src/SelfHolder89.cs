using System.Threading;
namespace App { internal sealed class SelfHolder89 { internal static bool Invoke(CancellationTokenSource source) { return source.IsCancellationRequested; } } }
