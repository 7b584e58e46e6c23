using System.Data;
using System.Windows.Forms;
namespace App { internal sealed class DataSourceBinder { internal static void Invoke(BindingSource source, DataTable table) { source.DataSource = table; } internal static void Call(BindingSource source, DataTable table) { source.DataSource = table; } } }
