using System.Windows.Forms;
namespace App { internal sealed class SelfHolder67 { internal static DataGridViewRow Invoke(DataGridViewSelectedRowCollection rows, int index) { return rows[index]; } } }
