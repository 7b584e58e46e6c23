using System;
using System.Diagnostics;
namespace App { internal sealed class SocketHolder { internal static TimeSpan CallOn(Stopwatch stopwatch) { return stopwatch.Elapsed; } } }
