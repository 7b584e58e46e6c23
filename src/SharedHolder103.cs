using System.Windows.Forms;
namespace App { internal sealed class SharedHolder103 { internal static void Invoke(BindingSource source, string value) { source.Filter = value; } } }
