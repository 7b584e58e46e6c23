using System;
using System.Collections.Generic;
namespace App { internal sealed class StaticHolder047 { internal static bool Apply(List<DateTime> list, DateTime value) { return list.Contains(value); } } }
