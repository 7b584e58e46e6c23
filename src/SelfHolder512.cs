using System.Windows.Forms;
namespace App { internal sealed class SelfHolder512 { internal static void Invoke(BindingNavigator navigator, BindingSource source) { navigator.BindingSource = source; } internal static void Call(BindingNavigator navigator, BindingSource source) { navigator.BindingSource = source; } } }
