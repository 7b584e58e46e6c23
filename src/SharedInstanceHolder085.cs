using System;
namespace App { internal sealed class SharedInstanceHolder085 { internal static long Call(object value) { return Convert.ToInt64(value); } } }
