using System.Threading;
namespace App { internal sealed class CancelThrow { internal static void Run(ref CancellationToken token) { token.ThrowIfCancellationRequested(); } internal static void Call(ref CancellationToken token) { token.ThrowIfCancellationRequested(); } internal static void Invoke(ref CancellationToken token) { token.ThrowIfCancellationRequested(); } } }
