namespace App { internal sealed class CompassRib { internal static bool Call(ref bool? value) { return value.GetValueOrDefault(); } } }
