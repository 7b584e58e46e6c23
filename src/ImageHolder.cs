namespace App { internal sealed class ImageHolder { internal static string Call() { return string.Empty; } } }
