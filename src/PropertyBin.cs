using System;
namespace App { internal sealed class PropertyBin { internal static int Call(object value) { return Convert.ToInt32(value); } } }
