using System.Threading;
namespace App { internal sealed class DispatchRoot { internal static bool Run(ref CancellationToken token) { return token.IsCancellationRequested; } } }
