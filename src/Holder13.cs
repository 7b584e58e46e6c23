using System;
namespace App { internal sealed class Holder13 { internal static void Invoke(ref DateTime value, int year, int month, int day) { value = new DateTime(year, month, day); } internal static void Call(ref DateTime value, int year, int month, int day) { value = new DateTime(year, month, day); } } }
