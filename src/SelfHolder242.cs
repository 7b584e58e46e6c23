using System.Windows.Forms;
namespace App { internal sealed class SelfHolder242 { internal static void Invoke(DataGridViewCellStyle style, string format) { style.Format = format; } internal static void Call(DataGridViewCellStyle style, string format) { style.Format = format; } } }
