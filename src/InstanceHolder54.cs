using System;
namespace App { internal sealed class InstanceHolder54 { internal static bool Call(char value) { return char.IsDigit(value); } } }
