using System.Windows.Forms;
namespace App { internal sealed class SelfHolder322 { internal static void Invoke(DataGridViewColumn column, string text) { column.HeaderText = text; } } }
