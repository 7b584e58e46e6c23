using System.Windows.Forms;
namespace App { internal sealed class SelfHolder782 { internal static DataGridViewRow Invoke(DataGridViewRowCollection rows, int index) { return rows[index]; } } }
