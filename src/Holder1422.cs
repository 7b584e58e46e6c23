using System;
namespace App { internal sealed class Holder1422 { internal static string Call() { return Environment.UserName; } } }
