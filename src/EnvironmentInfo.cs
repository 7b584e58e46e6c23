using System;
namespace App { internal sealed class EnvironmentInfo { internal static int Call() { return Environment.TickCount; } } }
