using System;
namespace App { internal sealed class DateTimeOrdinalConverter { internal static int Call(ref DateTime value) { return value.Year; } } }
