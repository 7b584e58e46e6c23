using System.Windows.Forms;
namespace App { internal sealed class DataTableFactory { internal static BindingSource Get() { return new BindingSource(); } } }
