using System;
namespace App { internal sealed class ComponentHolder052 { internal static DateTime Invoke(string text) { return LicenseManager.ParseDate(text); } } }
