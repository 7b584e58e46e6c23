using System;
namespace App { internal sealed class CodeFormatter { internal static int Get(string text) { return Convert.ToInt32(text); } } }
