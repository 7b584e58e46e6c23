using System;
namespace App { internal sealed class NetworkProbe2 { internal static bool Call(TimeSpan first, TimeSpan second) { return first.Equals(second); } } }
