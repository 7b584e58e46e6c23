using System;
namespace App { internal sealed class ComponentHolder001 { internal static bool Invoke(DateTime first, DateTime second) { return first > second; } } }
