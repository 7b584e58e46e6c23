namespace App { internal sealed class PageStateSetter { internal static void Invoke(MainForm.PageSource source, int value) { source.SelectedRow = value; } } }
