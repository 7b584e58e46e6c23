namespace App { internal sealed class SharedInstanceHolder103 { internal static string Call(string value) { return value.Trim(); } } }
