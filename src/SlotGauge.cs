using System;
namespace App { internal sealed class SlotGauge { internal static DateTime Invoke(ref DateTime value) { return value.ToLocalTime(); } internal static DateTime Call(ref DateTime value) { return value.ToLocalTime(); } internal static DateTime Convert(ref DateTime value) { return value.ToLocalTime(); } } }
