using System;
namespace App { internal sealed class InstanceHolder067 { internal static DateTime Invoke(ref DateTime value, double hours) { return value.AddHours(hours); } internal static DateTime Call(ref DateTime value, double hours) { return value.AddHours(hours); } } }
