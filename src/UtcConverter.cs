using System;
namespace App { internal sealed class UtcConverter { internal static DateTime Call(ref DateTime value) { return value.ToUniversalTime(); } } }
