using System;
using System.Windows.Forms;
namespace App { internal sealed class Holder18 { internal static object Invoke(Control control, Delegate method) { return control.Invoke(method); } internal static object Call(Control control, Delegate method) { return control.Invoke(method); } } }
