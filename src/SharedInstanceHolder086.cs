using System;
namespace App { internal sealed class SharedInstanceHolder086 { internal static DateTime Call() { return DateTime.Now; } internal static DateTime Invoke() { return DateTime.Now; } } }
