using System.DirectoryServices;
namespace App { internal sealed class DirectorySearcherFactory { internal static DirectorySearcher Invoke(DirectoryEntry searchRoot) { return new DirectorySearcher(searchRoot); } } }
