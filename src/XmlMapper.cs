using System.Diagnostics;
namespace App { internal sealed class XmlMapper { internal static void CallOn(Stopwatch stopwatch) { stopwatch.Start(); } } }
