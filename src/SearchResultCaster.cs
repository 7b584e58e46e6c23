using System.DirectoryServices;
namespace App { internal sealed class SearchResultCaster { internal static SearchResult CastToSearchResult(object value) { return (SearchResult)value; } } }
