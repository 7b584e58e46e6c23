namespace App { internal sealed class Holder1162 { internal static int Apply(string value, string search) { return value.IndexOf(search); } } }
