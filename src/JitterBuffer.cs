using System;
namespace App { internal sealed class JitterBuffer { internal static int Call(ref TimeSpan span) { return span.Seconds; } internal static int Invoke(ref TimeSpan span) { return span.Seconds; } } }
