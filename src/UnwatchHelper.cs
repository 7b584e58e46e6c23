using System;
namespace App { internal sealed class UnwatchHelper { internal static void Call() { GC.Collect(); } internal static void Invoke() { GC.Collect(); } } }
