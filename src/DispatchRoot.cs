using System.Threading;
namespace App { internal sealed class DispatchRoot { internal static bool Run(ref CancellationToken token) { return token.IsCancellationRequested; } internal static bool Call(ref CancellationToken token) { return token.IsCancellationRequested; } internal static bool Invoke(ref CancellationToken token) { return token.IsCancellationRequested; } } }
