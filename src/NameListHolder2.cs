namespace App { internal sealed class NameListHolder2 { internal static readonly string[] Names = new string[0]; } }
