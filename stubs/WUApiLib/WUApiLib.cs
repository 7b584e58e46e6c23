// Stands in for the Windows Update Agent COM type library (WUApiLib, wuapi.dll): an update session on
// a computer for which the update service holds no updates. A search with well-formed criteria
// ("Name=value" terms joined by "and"/"or") finds nothing; other criteria fail as the agent fails,
// with COMException WU_E_INVALID_CRITERIA.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WUApiLib
{
    public interface IUpdateIdentity
    {
        string UpdateID { get; }
    }

    public interface IUpdate
    {
        string Title { get; }
        string Description { get; }
        IUpdateIdentity Identity { get; }
        decimal MaxDownloadSize { get; }
    }

    public interface UpdateCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface ISearchResult
    {
        UpdateCollection Updates { get; }
    }

    public interface IUpdateSearcher
    {
        bool Online { get; set; }
        ISearchResult Search(string criteria);
    }

    /// <summary>The update session (Microsoft.Update.Session).</summary>
    public class UpdateSession
    {
        public IUpdateSearcher CreateUpdateSearcher()
        {
            return new UpdateSearcher();
        }

        private sealed class UpdateSearcher : IUpdateSearcher
        {
            private const int WU_E_INVALID_CRITERIA = unchecked((int)0x80240032);
            private static readonly Regex Criteria = new Regex(
                @"^\s*\(?\s*\w+\s*!?=\s*('[^']*'|\d+)\s*\)?(\s+(and|or)\s+\(?\s*\w+\s*!?=\s*('[^']*'|\d+)\s*\)?)*\s*$",
                RegexOptions.IgnoreCase);

            public bool Online { get; set; } = true;

            public ISearchResult Search(string criteria)
            {
                if (criteria == null || !Criteria.IsMatch(criteria))
                {
                    throw new COMException("Exception from HRESULT: 0x80240032", WU_E_INVALID_CRITERIA);
                }
                return new SearchResult();
            }
        }

        private sealed class SearchResult : ISearchResult
        {
            private readonly Updates updates = new Updates();

            public UpdateCollection Updates { get { return updates; } }
        }

        /// <summary>The updates that the search found: none on this computer.</summary>
        private sealed class Updates : UpdateCollection
        {
            private readonly List<IUpdate> items = new List<IUpdate>();

            public int Count { get { return items.Count; } }

            public IEnumerator GetEnumerator()
            {
                return items.GetEnumerator();
            }
        }
    }
}
