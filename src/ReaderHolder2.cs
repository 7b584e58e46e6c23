using System.Windows.Forms;
namespace App { internal sealed class ReaderHolder2 { internal static void Invoke(Form form) { Application.Run(form); } } }
