using System;
namespace App { internal sealed class PropertyBin { internal static int Call(object value) { return Convert.ToInt32(value); } internal static int ToInt32(object value) { return Convert.ToInt32(value); } } }
