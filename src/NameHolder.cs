namespace App { internal sealed class NameHolder { internal static string Value; } }
