using System;
namespace App { internal sealed class InstanceHolder054 { internal static string Call(ref DateTime value, string format) { return value.ToString(format); } internal static string Invoke(ref DateTime value, string format) { return value.ToString(format); } internal static string Get(ref DateTime value, string format) { return value.ToString(format); } } }
