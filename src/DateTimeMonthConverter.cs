using System;
namespace App { internal sealed class DateTimeMonthConverter { internal static int Call(ref DateTime value) { return value.Month; } } }
