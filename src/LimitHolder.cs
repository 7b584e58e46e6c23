namespace App { internal sealed class LimitHolder { internal static void Set(string value) { LicenseManager.LastMgtObjColExceptionMsg = value; } } }
