using System;
namespace App { internal sealed class InstanceHolder067 { internal static DateTime Call(ref DateTime time, double hours) { return time.AddHours(hours); } } }
