namespace App { internal sealed class GraphSegment { internal static bool Invoke(string value, string other) { return value == other; } } }
