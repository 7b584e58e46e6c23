using System;
namespace App { internal sealed class UniversalTimeConverter { internal static DateTime Call(ref DateTime time) { return time.ToUniversalTime(); } } }
