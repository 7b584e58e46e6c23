using System.Windows.Forms;
namespace App { internal sealed class SharedHolder133 { internal static void Invoke(string keys) { SendKeys.Send(keys); } } }
