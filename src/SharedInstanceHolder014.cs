using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder014 { internal static void Invoke(DataGridViewColumnCollection columns) { columns.Clear(); } internal static void Call(DataGridViewColumnCollection columns) { columns.Clear(); } internal static void Apply(DataGridViewColumnCollection columns) { columns.Clear(); } } }
