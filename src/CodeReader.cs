namespace App { internal sealed class CodeReader { internal static string Get(ref ushort code) { return code.ToString(); } } }
