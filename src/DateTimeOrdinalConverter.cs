using System;
namespace App { internal sealed class DateTimeOrdinalConverter { internal static int Invoke(ref DateTime value) { return value.Day; } internal static int Call(ref DateTime value) { return value.Day; } } }
