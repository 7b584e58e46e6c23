using WindowsInstaller;
namespace App { internal sealed class ResolverChain { internal static string Call(Record record, int field) { return record.get_StringData(field); } internal static string Invoke(Record record, int field) { return record.get_StringData(field); } } }
