using System;
namespace App { internal sealed class StaticHolder121 { internal static uint Call(uint left, uint right) { return Math.Min(left, right); } internal static uint Invoke(uint left, uint right) { return Math.Min(left, right); } } }
