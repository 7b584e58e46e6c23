using System.Windows.Forms;
namespace App { internal sealed class SelfHolder01 { internal static void Invoke(DataGridViewColumn column, DataGridViewTriState value) { column.Resizable = value; } } }
