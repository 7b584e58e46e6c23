namespace App { internal sealed class SingletonHolder60 { internal static string[] Invoke(string value, char[] separators) { return value.Split(separators); } } }
