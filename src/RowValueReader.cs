using System.Windows.Forms;
namespace App { internal sealed class RowValueReader { internal static int Invoke(DataGridViewRow row) { return row.Index; } } }
