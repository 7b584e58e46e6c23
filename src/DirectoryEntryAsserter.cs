using System.DirectoryServices;
namespace App { internal sealed class DirectoryEntryAsserter { internal static DirectoryEntry AsDirectoryEntry(object value) { return value as DirectoryEntry; } } }
