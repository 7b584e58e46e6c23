using System;
namespace App { internal sealed class InstanceHolder112 { internal static DateTime Call(ref DateTime time, TimeSpan span) { return time.Add(span); } } }
