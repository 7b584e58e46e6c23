using System.Windows.Forms;
namespace App { internal sealed class DataTableFactory { internal static BindingSource Get() { return new BindingSource(); } internal static BindingSource Call() { return new BindingSource(); } internal static BindingSource Create() { return new BindingSource(); } internal static BindingSource Invoke() { return new BindingSource(); } } }
