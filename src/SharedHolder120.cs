using System.Globalization;
namespace App { internal sealed class SharedHolder120 { internal static int Get(string value, string other, CultureInfo culture, CompareOptions options) { return string.Compare(value, other, culture, options); } } }
