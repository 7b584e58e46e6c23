using System.DirectoryServices;
namespace App { internal sealed class Holder1342 { internal static string Invoke(DirectoryEntry entry) { return entry.SchemaClassName; } internal static string Call(DirectoryEntry entry) { return entry.SchemaClassName; } } }
