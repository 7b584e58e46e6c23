using System;
namespace App { internal sealed class SharedInstanceHolder114 { internal static string Invoke(Type enumType, object value) { return Enum.GetName(enumType, value); } } }
