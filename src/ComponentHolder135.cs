namespace App { internal sealed class ComponentHolder135 { internal static void Invoke(MainForm.PageSource source, int value) { source.PageCount = value; } } }
