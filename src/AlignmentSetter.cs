using System.Windows.Forms;
namespace App { internal sealed class AlignmentSetter { internal static void Invoke(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) { style.Alignment = alignment; } } }
