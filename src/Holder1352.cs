namespace App { internal sealed class Holder1352 { internal static int Invoke(MainForm.PageSource source) { return source.RowOffset; } } }
