namespace App { internal sealed class ComponentHolder053 { internal static int Invoke(string text) { return int.Parse(text); } internal static int Parse(string text) { return int.Parse(text); } } }
