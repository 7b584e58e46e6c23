using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder11 { internal static int Invoke(DataGridViewCellEventArgs args) { return args.ColumnIndex; } } }
