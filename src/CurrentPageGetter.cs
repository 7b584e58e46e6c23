namespace App { internal sealed class CurrentPageGetter { internal static int Invoke(MainForm.PageSource source) { return source.SelectedRow; } } }
