using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder034 { internal static int Invoke(DataGridViewCellEventArgs args) { return args.RowIndex; } } }
