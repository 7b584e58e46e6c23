using System.Globalization;
namespace App { internal sealed class SelfHolder136 { internal static Calendar Invoke() { return new GregorianCalendar(); } } }
