using System;
namespace App { internal sealed class BitwiseCombiner { internal static uint Call(uint left, uint right) { return Math.Max(left, right); } internal static uint Invoke(uint left, uint right) { return Math.Max(left, right); } } }
