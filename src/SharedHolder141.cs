using System.Windows.Forms;
namespace App { internal sealed class SharedHolder141 { internal static DataGridViewCellStyle Create() { return new DataGridViewCellStyle(); } } }
