// Stands in for the Log Parser COM type library (Interop.MSUtil, LogParser.dll): the log query engine of a
// computer whose logs hold no records. A query of the form SELECT <fields> [INTO <target>] FROM <source>
// [WHERE ...] [GROUP BY ...] [HAVING ...] [ORDER BY ...] returns an empty record set; a query it cannot
// parse throws COMException, as the engine does.
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Interop.MSUtil
{
    /// <summary>The log query engine.</summary>
    public class LogQueryClass
    {
        private const int E_FAIL = unchecked((int)0x80004005);

        private static readonly Regex Query = new Regex(
            @"^\s*SELECT\s+(TOP\s+\d+\s+)?(DISTINCT\s+)?(?<fields>\S.*?)\s+(INTO\s+\S+\s+)?FROM\s+(?<source>[^\s,]+(\s*,\s*[^\s,]+)*)" +
            @"(\s+(WHERE|GROUP\s+BY|HAVING|ORDER\s+BY)\s+\S.*)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Runs the query on its source (read with the given input format, or the one the source implies when
        /// it is null) and returns the records read: none, since the logs here hold no records.
        /// </summary>
        public ILogRecordset Execute(string szQuery, object pInputFormat)
        {
            if (szQuery == null || !Query.IsMatch(szQuery))
            {
                throw new COMException("Error parsing query: Syntax Error: " + szQuery, E_FAIL);
            }
            return new LogRecordset();
        }

        /// <summary>A forward-only set of the records that a query read.</summary>
        private sealed class LogRecordset : ILogRecordset
        {
            public bool atEnd()
            {
                return true;
            }

            public ILogRecord getRecord()
            {
                throw new COMException("Error retrieving record: the recordset is at its end", E_FAIL);
            }

            public void moveNext()
            {
                throw new COMException("Error moving to the next record: the recordset is at its end", E_FAIL);
            }
        }
    }

    /// <summary>The records a query returned, read forward one at a time.</summary>
    public interface ILogRecordset
    {
        bool atEnd();

        ILogRecord getRecord();

        void moveNext();
    }

    /// <summary>One record: its field values by column index or name.</summary>
    public interface ILogRecord
    {
        object getValue(object index);

        object getValueEx(object index);
    }
}
