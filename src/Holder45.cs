namespace App { internal sealed class Holder45 { internal static bool Invoke(string value) { return !string.IsNullOrEmpty(value); } } }
