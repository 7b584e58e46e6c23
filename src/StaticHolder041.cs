using System;
using System.Collections.Generic;
namespace App { internal sealed class StaticHolder041 { internal static void Apply(List<DateTime> list, DateTime value) { list.Add(value); } } }
