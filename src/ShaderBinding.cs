namespace App { internal sealed class ShaderBinding { internal static int Invoke(MainForm.PageSource source) { return source.CurrentPage; } } }
