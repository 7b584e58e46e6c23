using WindowsInstaller;
namespace App { internal sealed class XmlSchemaLoader { internal static void Call(View view, Record record) { view.Execute(record); } internal static void Invoke(View view, Record record) { view.Execute(record); } } }
