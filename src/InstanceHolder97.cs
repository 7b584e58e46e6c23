using System;
namespace App { internal sealed class InstanceHolder97 { internal static bool Call(string value, string other, StringComparison comparisonType) { return string.Equals(value, other, comparisonType); } internal static bool Invoke(string value, string other, StringComparison comparisonType) { return string.Equals(value, other, comparisonType); } } }
