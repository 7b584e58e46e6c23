using System;
namespace App { internal sealed class CheckBoxControl { internal static float Invoke(string value) { return Convert.ToSingle(value); } } }
