using System;
namespace App { internal sealed class SelfHolder16 { internal static string Call() { return Environment.UserDomainName; } } }
