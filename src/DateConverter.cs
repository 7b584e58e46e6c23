using System;
namespace App { internal sealed class DateConverter { internal static DateTime Invoke(ref DateTime value) { return value.ToUniversalTime(); } } }
