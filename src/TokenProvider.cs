using System.Threading;
namespace App { internal sealed class TokenProvider { internal static CancellationToken Invoke(CancellationTokenSource source) { return source.Token; } } }
