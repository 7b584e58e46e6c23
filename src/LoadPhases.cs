using System.Threading;
namespace App { internal sealed class LoadPhases { internal static CancellationTokenSource TokenSource; internal static CancellationTokenSource Idle; internal static CancellationTokenSource Default; } }
