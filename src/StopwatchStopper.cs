using System.Diagnostics;
namespace App { internal sealed class StopwatchStopper { internal static void CallOn(Stopwatch stopwatch) { stopwatch.Stop(); } } }
