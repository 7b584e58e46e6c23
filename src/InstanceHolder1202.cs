using System;
using System.Diagnostics;
namespace App { internal sealed class InstanceHolder1202 { internal static void Invoke(Process process, EventHandler handler) { process.Exited += handler; } } }
