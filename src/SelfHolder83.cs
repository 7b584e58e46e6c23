using System.Windows.Forms;
namespace App { internal sealed class SelfHolder83 { internal static int Invoke(DataGridViewRow row) { return row.Index; } } }
