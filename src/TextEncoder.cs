using System.Windows.Forms;
namespace App { internal sealed class TextEncoder { internal static object Invoke(DataGridViewCell cell) { return cell.Value; } internal static object Apply(DataGridViewCell cell) { return cell.Value; } } }
