namespace App { internal sealed class CabinetVane { internal static string Invoke(string value) { return value.Trim(); } internal static string Apply(string value) { return value.Trim(); } } }
