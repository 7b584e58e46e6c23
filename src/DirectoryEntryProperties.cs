using System.DirectoryServices;
namespace App { internal sealed class DirectoryEntryProperties { internal static PropertyCollection Invoke(DirectoryEntry entry) { return entry.Properties; } internal static PropertyCollection Call(DirectoryEntry entry) { return entry.Properties; } } }
