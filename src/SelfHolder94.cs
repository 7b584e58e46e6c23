using System;
namespace App { internal sealed class SelfHolder94 { internal static object Call(Array array, int index) { return array.GetValue(index); } } }
