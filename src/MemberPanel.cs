using System;
namespace App { internal sealed class MemberPanel { internal static bool Call() { return Environment.Is64BitOperatingSystem; } } }
