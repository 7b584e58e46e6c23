using System.Windows.Forms;
namespace App { internal sealed class BinderHolder { internal static void Invoke(DataGridViewColumn column, bool value) { column.Visible = value; } internal static void Call(DataGridViewColumn column, bool value) { column.Visible = value; } } }
