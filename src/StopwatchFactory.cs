using System.Diagnostics;
namespace App { internal sealed class StopwatchFactory { internal static Stopwatch Call() { return Stopwatch.StartNew(); } } }
