using System.Windows.Forms;
namespace App { internal sealed class ComponentHolder058 { internal static void Invoke(BindingSource source, int value) { source.Position = value; } } }
