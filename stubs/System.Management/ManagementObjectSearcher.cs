// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>A WQL data query.</summary>
    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        internal string QueryString { get; }

        // SELECT <* | prop, prop...> FROM <ClassName> [WHERE <condition>], keywords in any case.
        private static readonly Regex DataQuery = new Regex(
            @"^\s*SELECT\s+(\*\s*|\w+(\s*,\s*\w+)*\s+)FROM\s+\w+(\s+WHERE\s+\S.*)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        internal bool IsWellFormed => QueryString != null && DataQuery.IsMatch(QueryString);
    }

    public class EnumerationOptions
    {
        public bool ReturnImmediately { get; set; } = true;

        public bool Rewindable { get; set; } = true;

        public bool EnsureLocatable { get; set; }
    }

    /// <summary>Runs a query against the repository, which holds no instances.</summary>
    public class ManagementObjectSearcher : Component
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(string queryString) : this(new ManagementScope(), new ObjectQuery(queryString), null)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString) : this(new ManagementScope(scope), new ObjectQuery(queryString), null)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(scope, query, null)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
        {
            this.scope = scope ?? new ManagementScope();
            this.query = query ?? new ObjectQuery(null);
            Options = options ?? new EnumerationOptions();
        }

        public EnumerationOptions Options { get; }

        /// <summary>Connects, then returns the matching instances: none.</summary>
        public ManagementObjectCollection Get()
        {
            scope.Connect();
            if (!query.IsWellFormed) throw new ManagementException(ManagementStatus.InvalidQuery);
            return new ManagementObjectCollection();
        }

        /// <summary>Connects, then tells the observer the query completed with no objects.</summary>
        public void Get(ManagementOperationObserver watcher)
        {
            if (watcher == null) throw new ArgumentNullException(nameof(watcher));
            scope.Connect();
            watcher.Complete(query.IsWellFormed ? ManagementStatus.NoError : ManagementStatus.InvalidQuery);
        }
    }

    /// <summary>The result of a query: the repository holds no instances, so it is empty.</summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        internal ManagementObjectCollection()
        {
        }

        public int Count => 0;

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            internal ManagementObjectEnumerator()
            {
            }

            public ManagementBaseObject Current => throw new InvalidOperationException();

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return false;
            }

            public void Reset()
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
