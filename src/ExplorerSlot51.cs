using System;
namespace App { internal sealed class ExplorerSlot51 { internal static EventArgs InvokeStatic() { return EventArgs.Empty; } } }
