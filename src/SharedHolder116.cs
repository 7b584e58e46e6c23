using System;
namespace App { internal sealed class SharedHolder116 { internal static int Run(object value) { return Convert.ToInt32(value); } internal static uint Call(object value) { return Convert.ToUInt32(value); } internal static uint ToUInt32(object value) { return Convert.ToUInt32(value); } } }
