using System.DirectoryServices;
namespace App { internal sealed class SearchResultsProvider { internal static SearchResultCollection Call(DirectorySearcher searcher) { return searcher.FindAll(); } } }
