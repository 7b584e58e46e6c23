using System;
namespace App { internal sealed class SelfHolder042 { internal static int Call(ref TimeSpan span) { return span.Minutes; } internal static int Invoke(ref TimeSpan span) { return span.Minutes; } } }
