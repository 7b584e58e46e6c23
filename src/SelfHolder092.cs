using System;
namespace App { internal sealed class SelfHolder092 { internal static DateTime Invoke(ref DateTime value, double days) { return value.AddDays(days); } } }
