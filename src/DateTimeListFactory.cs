using System;
using System.Collections.Generic;
namespace App { internal sealed class DateTimeListFactory { internal static List<DateTime> Invoke() { return new List<DateTime>(); } } }
