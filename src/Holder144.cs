using System.DirectoryServices;
namespace App { internal sealed class Holder144 { internal static DirectoryEntry Invoke(DirectoryEntry entry) { return entry.Parent; } internal static DirectoryEntry Call(DirectoryEntry entry) { return entry.Parent; } } }
