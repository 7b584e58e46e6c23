using System;
namespace App { internal sealed class NullableValueGetter { internal static DateTime Invoke(ref DateTime? value) { return value.Value; } } }
