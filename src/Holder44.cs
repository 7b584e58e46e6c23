using System.Threading;
namespace App { internal sealed class Holder44 { internal static CancellationTokenSource TokenSource; internal static CancellationTokenSource Default; } }
