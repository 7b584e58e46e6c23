using System.DirectoryServices;
namespace App { internal sealed class ValueCrate { internal static DirectoryEntry Call(SearchResult result) { return result.GetDirectoryEntry(); } } }
