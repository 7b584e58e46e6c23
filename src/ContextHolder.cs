using System.Globalization;
namespace App { internal sealed class ContextHolder { internal static CultureInfo Get() { return CultureInfo.CurrentCulture; } } }
