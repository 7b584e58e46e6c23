using System;
namespace App { internal sealed class RouterHolder { internal static void Call(ref DateTime value, int day, int month, int year, int hour, int minute, int second) { value = new DateTime(year, month, day, hour, minute, second); } } }
