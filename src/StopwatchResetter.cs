using System.Diagnostics;
namespace App { internal sealed class StopwatchResetter { internal static void CallOn(Stopwatch stopwatch) { stopwatch.Reset(); } } }
