namespace App { internal sealed class StringArrayCast { internal static string[] CastToStringArray(object value) { return (string[])value; } } }
