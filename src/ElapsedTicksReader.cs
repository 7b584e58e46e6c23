using System.Diagnostics;
namespace App { internal sealed class ElapsedTicksReader { internal static long CallOn(Stopwatch stopwatch) { return stopwatch.ElapsedTicks; } } }
