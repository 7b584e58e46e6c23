using System;
using System.Collections.Generic;
namespace App { internal sealed class DateTimeListArrayFactory { internal static List<DateTime>[] CreateDateTimeListArray(int length) { return new List<DateTime>[length]; } } }
