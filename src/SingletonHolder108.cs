using System.DirectoryServices;
namespace App { internal sealed class SingletonHolder108 { internal static void Call(DirectorySearcher searcher, string filter) { searcher.Filter = filter; } } }
