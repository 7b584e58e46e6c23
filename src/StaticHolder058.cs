using System.Windows.Forms;
namespace App { internal sealed class StaticHolder058 { internal static string Invoke(DataGridViewColumn column) { return column.Name; } internal static string Call(DataGridViewColumn column) { return column.Name; } } }
