using System;
namespace App { internal sealed class DateParser2 { internal static DateTime Call(string value) { return DateTime.Parse(value); } internal static DateTime Get(string value) { return DateTime.Parse(value); } } }
