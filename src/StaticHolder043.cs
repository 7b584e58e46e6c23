namespace App { internal sealed class StaticHolder043 { internal static int CallOn(string text) { return text.Length; } internal static int Invoke(string text) { return text.Length; } } }
