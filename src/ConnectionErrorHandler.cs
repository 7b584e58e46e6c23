using System.Windows.Forms;
namespace App { internal sealed class ConnectionErrorHandler { internal static void Run(Form form) { form.Close(); } internal static void Call(Form form) { form.Close(); } } }
