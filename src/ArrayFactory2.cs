using System;
namespace App { internal sealed class ArrayFactory2 { internal static Array Invoke(Type enumType) { return Enum.GetValues(enumType); } } }
