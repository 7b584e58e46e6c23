using System.Windows.Forms;
namespace App { internal sealed class MessageBoxer { internal static DialogResult Invoke(string text) { return MessageBox.Show(text); } internal static DialogResult Call(string text) { return MessageBox.Show(text); } internal static DialogResult Run(string text) { return MessageBox.Show(text); } } }
