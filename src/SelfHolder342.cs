namespace App { internal sealed class SelfHolder342 { internal static int Invoke(EntryList entries) { return entries.Count; } } }
