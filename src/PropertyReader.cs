using System.Management;
using System.Windows.Forms;
namespace App { internal sealed class PropertyReader { internal static object Invoke(ManagementBaseObject obj, string propertyName) { return obj[propertyName]; } internal static int Invoke(ComboBox combo, string text) { return combo.FindStringExact(text); } internal static object Call(ManagementBaseObject obj, string propertyName) { return obj[propertyName]; } internal static object GetPropertyValue(ManagementBaseObject obj, string propertyName) { return obj[propertyName]; } } }
