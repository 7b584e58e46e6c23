using System;
namespace App { internal sealed class InstanceHolder95 { internal static DateTime Call(ref DateTime time, long days) { return time.AddDays(days); } internal static DateTime Invoke(ref DateTime time, long days) { return time.AddDays(days); } } }
