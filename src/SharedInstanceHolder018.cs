namespace App { internal sealed class SharedInstanceHolder018 { internal static void Invoke(MainForm.PageSource source, int value) { source.RowOffset = value; } } }
