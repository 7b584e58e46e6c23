namespace App { internal sealed class Converter2 { internal static char[] Create(int length) { return new char[length]; } } }
