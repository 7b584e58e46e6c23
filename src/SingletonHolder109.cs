namespace App { internal sealed class SingletonHolder109 { internal static void Invoke(MainForm.PageSource source, int value) { source.CurrentPage = value; } } }
