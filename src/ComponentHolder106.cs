using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder106 { internal static void Invoke(TextBoxBase box) { box.Copy(); } } }
