namespace App { internal sealed class ArgumentsHolder { internal static object[] Arguments; } }
