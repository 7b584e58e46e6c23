using System;
namespace App { internal sealed class ExplorerSlot117 { internal static void Call() { GC.WaitForPendingFinalizers(); } internal static void Invoke() { GC.WaitForPendingFinalizers(); } } }
