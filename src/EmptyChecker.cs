
namespace App { internal sealed class EmptyChecker { internal static bool Call(string value, string other) { return value != other; } internal static bool Invoke(string value, string other) { return value != other; } internal static bool AreEqual(string value, string other) { return value == other; } internal static bool Differs(string value, string other) { return value != other; } } }
