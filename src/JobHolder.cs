using System;
using System.Windows.Forms;
namespace App { internal sealed class JobHolder { internal static object Invoke(Control control, Delegate method, object[] args) { return control.Invoke(method, args); } } }
