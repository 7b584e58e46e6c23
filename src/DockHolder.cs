namespace App { internal sealed class DockHolder { internal static int Invoke(MainForm.PageSource source) { return source.PageCount; } } }
