/*
 * Collects logon-related timestamps for one account from each server found by a directory search
 * and appends them to a shared text report. BuildReport reads two values from a root entry. It
 * uses the first to build the path searched for servers and joins the second onto each server's
 * host name to get a per-server search root. Each account match there yields three large-integer
 * attributes, which are rebuilt into DateTime values and kept in LatestLogon, LatestLogonTimestamp
 * and LatestPasswordSet whenever ComponentHolder001 approves, so those fields carry state across
 * all servers. CancelToken is polled per server and per account, and ReportBuilder receives the
 * final values only after both loops complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using ActiveDs;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using PropertyCollection = System.DirectoryServices.PropertyCollection;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LogContext
        {
            /// <summary>
            /// Returns an int status from Ints.GetResourceId, with separate codes for cancellation
            /// in the server loop, cancellation in the account loop, a general failure and
            /// completion. The three Latest fields and ReportBuilder are only replaced or appended
            /// to here, never reset, so a second call on the same LogContext compares against
            /// values left by the first and adds another report block.
            /// </summary>
            public int BuildReport()
            {
                try
                {
                    // Both root values are read once, before any loop, so every server search and
                    // every per-server path uses the same pair of context strings.
                    string rootPath = ResourceStrings.GetKey(424211);
                    DirectoryEntry rootEntryCreated = SelfHolder102.Invoke(rootPath);
                    DirectoryEntry rootEntry = rootEntryCreated;
                    PropertyCollection rootProperties = DirectoryEntryProperties.Call(rootEntry);
                    string firstPropertyName = ResourceStrings.GetKey(424240);
                    PropertyValueCollection firstPropertyValues = PhaseHolder.Call(rootProperties, firstPropertyName);
                    // Holder014 takes a single object out of the value collection, and StringCast
                    // turns it into the text that later becomes part of the server search path.
                    object firstPropertyValue = Holder014.Call(firstPropertyValues);
                    string firstPropertyText = StringCast.CastToString(firstPropertyValue);
                    string firstContext = firstPropertyText;
                    PropertyCollection rootPropertiesAgain = DirectoryEntryProperties.Call(rootEntry);
                    string secondPropertyName = ResourceStrings.GetKey(357821);
                    PropertyValueCollection secondPropertyValues = PhaseHolder.Call(rootPropertiesAgain, secondPropertyName);
                    object secondPropertyValue = Holder014.Call(secondPropertyValues);
                    string secondPropertyText = StringCast.CastToString(secondPropertyValue);
                    string secondContext = secondPropertyText;
                    string pathPrefix = ResourceStrings.GetKey(424293);
                    // StaticHolder123 combines the prefix with the first root value, and the
                    // resulting entry becomes the root under which servers are searched.
                    string serversPath = StaticHolder123.Invoke(pathPrefix, firstContext);
                    DirectoryEntry serversEntryCreated = SelfHolder102.Invoke(serversPath);
                    DirectoryEntry serversEntry = serversEntryCreated;
                    DirectorySearcher serverSearcherCreated = DirectorySearcherFactory.Invoke(serversEntry);
                    DirectorySearcher serverSearcher = serverSearcherCreated;
                    DirectorySearcher serverSearcherForFilter = serverSearcher;
                    string serverFilter = ResourceStrings.GetKey(424308);
                    // The filter has to be set on the searcher before SearchResultsProvider runs
                    // the search, otherwise the results would not reflect it.
                    SingletonHolder108.Call(serverSearcherForFilter, serverFilter);
                    SearchResultCollection serverResults = SearchResultsProvider.Call(serverSearcher);
                    IEnumerator serverEnumeratorCreated = EnumeratorProvider.Call(serverResults);
                    IEnumerator serverEnumerator = serverEnumeratorCreated;
                    // This try/finally does by hand what a foreach does: the enumerator is
                    // disposed when it implements IDisposable, including when a cancellation
                    // return leaves the loop early.
                    try
                    {
                        while (TextEditor.Call(serverEnumerator))
                        {
                            object currentServerItem = Current2.Call(serverEnumerator);
                            SearchResult castServerResult = SearchResultCaster.CastToSearchResult(currentServerItem);
                            SearchResult serverResult = castServerResult;
                            // Cancellation is checked once per server result, before any work on
                            // it. CancelThrow raises OperationCanceledException, which is caught
                            // at once and turned into a status code, so cancellation never escapes
                            // the method as an exception.
                            if (DispatchRoot.Invoke(ref this.CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Invoke(ref this.CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Ints.GetResourceId(108728);
                                }
                            }
                            // Any exception while handling one server, such as a failed bind or
                            // search, ends in the empty catch below and the loop moves to the next
                            // server. The account-loop cancellation still exits the method,
                            // because a return is not caught.
                            try
                            {
                                DirectoryEntry serverEntryFound = ValueCrate.Call(serverResult);
                                DirectoryEntry serverEntry = serverEntryFound;
                                // A search result that yields no entry is skipped without touching
                                // the shared fields.
                                if (serverEntry != null)
                                {
                                    // Holder144 derives a second entry from the server entry. One
                                    // of its properties gives the host name, and BlockPool
                                    // converts that value to text.
                                    DirectoryEntry hostEntry = Holder144.Call(serverEntry);
                                    PropertyCollection hostProperties = DirectoryEntryProperties.Call(hostEntry);
                                    string hostPropertyName = ResourceStrings.GetKey(387022);
                                    PropertyValueCollection hostPropertyValues = PhaseHolder.Call(hostProperties, hostPropertyName);
                                    object hostPropertyValue = Holder014.Call(hostPropertyValues);
                                    string hostText = BlockPool.Call(hostPropertyValue);
                                    string hostName = hostText;
                                    string serverPathPrefix = ResourceStrings.GetKey(424293);
                                    string serverPathHost = hostName;
                                    string serverPathSeparator = ResourceStrings.GetKey(424351);
                                    // SelfHolder422 builds this server's search root from the
                                    // prefix, host name, separator and second root value, so paths
                                    // for different servers differ only in the host part.
                                    string serverPath = SelfHolder422.Invoke(serverPathPrefix, serverPathHost, serverPathSeparator, secondContext);
                                    DirectoryEntry serverRootCreated = SelfHolder102.Invoke(serverPath);
                                    DirectoryEntry serverRoot = serverRootCreated;
                                    DirectorySearcher accountSearcherCreated = DirectorySearcherFactory.Invoke(serverRoot);
                                    DirectorySearcher accountSearcher = accountSearcherCreated;
                                    DirectorySearcher accountSearcherForFilter = accountSearcher;
                                    string accountFilterFormat = ResourceStrings.GetKey(357588);
                                    // SearchAccount is escaped before it goes into the filter
                                    // format, so special characters match literally. An account
                                    // typed as "a*" becomes "a\2a" and no longer matches every
                                    // name starting with "a".
                                    string accountFilter = ExplorerSlot114.Invoke(accountFilterFormat, EscapeLdapFilterValue(this.SearchAccount));
                                    SingletonHolder108.Call(accountSearcherForFilter, accountFilter);
                                    SearchResultCollection accountResults = SearchResultsProvider.Call(accountSearcher);
                                    IEnumerator accountEnumeratorCreated = EnumeratorProvider.Call(accountResults);
                                    IEnumerator accountEnumerator = accountEnumeratorCreated;
                                    // The account enumerator gets the same dispose-in-finally
                                    // treatment as the server enumerator. An exception here
                                    // reaches the per-server catch only after disposal.
                                    try
                                    {
                                        while (TextEditor.Call(accountEnumerator))
                                        {
                                            object currentAccountItem = Current2.Call(accountEnumerator);
                                            SearchResult castAccountResult = SearchResultCaster.CastToSearchResult(currentAccountItem);
                                            SearchResult accountResult = castAccountResult;
                                            // Account-level cancellation has its own status code,
                                            // so a caller can tell that the stop happened inside a
                                            // server's account search rather than between servers.
                                            if (DispatchRoot.Invoke(ref this.CancelToken))
                                            {
                                                try
                                                {
                                                    CancelThrow.Invoke(ref this.CancelToken);
                                                }
                                                catch (OperationCanceledException)
                                                {
                                                    return Ints.GetResourceId(108732);
                                                }
                                            }
                                            DirectoryEntry accountEntryFound = ValueCrate.Call(accountResult);
                                            DirectoryEntry accountEntry = accountEntryFound;
                                            if (accountEntry != null)
                                            {
                                                // These tick locals start from resource-provided
                                                // values and change only when the matching attribute
                                                // exists and converts. Each attribute sits in its
                                                // own try, so a failure in one still lets the other
                                                // two be read.
                                                long logonTicks = Ints.GetResourceId(108736);
                                                long timestampTicks = Ints.GetResourceId(108740);
                                                long passwordTicks = Ints.GetResourceId(108744);
                                                try
                                                {
                                                    PropertyCollection logonProperties = DirectoryEntryProperties.Call(accountEntryFound);
                                                    string logonPropertyName = ResourceStrings.GetKey(424354);
                                                    PropertyValueCollection logonValues = PhaseHolder.Call(logonProperties, logonPropertyName);
                                                    object logonValue = Holder014.Call(logonValues);
                                                    // A null first value means the attribute is missing
                                                    // and nothing changes. Otherwise the value is read
                                                    // again and cast to IADsLargeInteger, which holds a
                                                    // 64-bit number as two 32-bit halves.
                                                    if (logonValue != null)
                                                    {
                                                        PropertyCollection logonPropertiesAgain = DirectoryEntryProperties.Call(accountEntryFound);
                                                        string logonPropertyNameAgain = ResourceStrings.GetKey(424354);
                                                        PropertyValueCollection logonValuesAgain = PhaseHolder.Call(logonPropertiesAgain, logonPropertyNameAgain);
                                                        object logonValueAgain = Holder014.Call(logonValuesAgain);
                                                        IADsLargeInteger logonLarge = LargeIntegerCast.CastToIADsLargeInteger(logonValueAgain);
                                                        int logonLow = LowPartGetter.Call(logonLarge);
                                                        // The low half passes through uint so a negative int
                                                        // keeps its bit pattern. A low part of -1 becomes
                                                        // 4294967295 rather than -1, which would otherwise
                                                        // subtract from the rebuilt high half.
                                                        ulong logonLowUnsigned = (uint)logonLow;
                                                        int logonHigh = ExplorerSlot135.Call(logonLarge);
                                                        // The high half is widened to long, shifted left by
                                                        // a resource-provided count and added to the
                                                        // unsigned low half to rebuild the full tick count.
                                                        logonTicks = (long)logonLowUnsigned + ((long)logonHigh << Ints.GetResourceId(108752));
                                                        // SingletonHolder72 turns the ticks into a DateTime.
                                                        // If that throws for an unusable value, the empty
                                                        // catch leaves LatestLogon as it was.
                                                        DateTime logonTime = SingletonHolder72.Invoke(logonTicks);
                                                        // The stored value is replaced only when
                                                        // ComponentHolder001 returns true for the new time
                                                        // against the current field. Because the field
                                                        // persists across accounts and servers, its final
                                                        // value reflects every match seen. The conversion is
                                                        // run again for the assignment rather than reusing
                                                        // logonTime.
                                                        if (ComponentHolder001.Invoke(logonTime, this.LatestLogon))
                                                        {
                                                            this.LatestLogon = SingletonHolder72.Invoke(logonTicks);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                // Same rebuild and compare as the previous block,
                                                // for another attribute and another shift resource,
                                                // feeding LatestLogonTimestamp.
                                                try
                                                {
                                                    PropertyCollection timestampProperties = DirectoryEntryProperties.Call(accountEntryFound);
                                                    string timestampPropertyName = ResourceStrings.GetKey(424373);
                                                    PropertyValueCollection timestampValues = PhaseHolder.Call(timestampProperties, timestampPropertyName);
                                                    object timestampValue = Holder014.Call(timestampValues);
                                                    if (timestampValue != null)
                                                    {
                                                        PropertyCollection timestampPropertiesAgain = DirectoryEntryProperties.Call(accountEntryFound);
                                                        string timestampPropertyNameAgain = ResourceStrings.GetKey(424373);
                                                        PropertyValueCollection timestampValuesAgain = PhaseHolder.Call(timestampPropertiesAgain, timestampPropertyNameAgain);
                                                        object timestampValueAgain = Holder014.Call(timestampValuesAgain);
                                                        IADsLargeInteger timestampLarge = LargeIntegerCast.CastToIADsLargeInteger(timestampValueAgain);
                                                        int timestampLow = LowPartGetter.Call(timestampLarge);
                                                        ulong timestampLowUnsigned = (uint)timestampLow;
                                                        int timestampHigh = ExplorerSlot135.Call(timestampLarge);
                                                        timestampTicks = (long)timestampLowUnsigned + ((long)timestampHigh << Ints.GetResourceId(108760));
                                                        DateTime timestampTime = SingletonHolder72.Invoke(timestampTicks);
                                                        if (ComponentHolder001.Invoke(timestampTime, this.LatestLogonTimestamp))
                                                        {
                                                            this.LatestLogonTimestamp = SingletonHolder72.Invoke(timestampTicks);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                // Same pattern again, feeding LatestPasswordSet. A
                                                // missing or unconvertible attribute on one account
                                                // leaves the value from earlier accounts in place.
                                                try
                                                {
                                                    PropertyCollection passwordProperties = DirectoryEntryProperties.Call(accountEntryFound);
                                                    string passwordPropertyName = ResourceStrings.GetKey(357718);
                                                    PropertyValueCollection passwordValues = PhaseHolder.Call(passwordProperties, passwordPropertyName);
                                                    object passwordValue = Holder014.Call(passwordValues);
                                                    if (passwordValue != null)
                                                    {
                                                        PropertyCollection passwordPropertiesAgain = DirectoryEntryProperties.Call(accountEntryFound);
                                                        string passwordPropertyNameAgain = ResourceStrings.GetKey(357718);
                                                        PropertyValueCollection passwordValuesAgain = PhaseHolder.Call(passwordPropertiesAgain, passwordPropertyNameAgain);
                                                        object passwordValueAgain = Holder014.Call(passwordValuesAgain);
                                                        IADsLargeInteger passwordLarge = LargeIntegerCast.CastToIADsLargeInteger(passwordValueAgain);
                                                        int passwordLow = LowPartGetter.Call(passwordLarge);
                                                        ulong passwordLowUnsigned = (uint)passwordLow;
                                                        int passwordHigh = ExplorerSlot135.Call(passwordLarge);
                                                        passwordTicks = (long)passwordLowUnsigned + ((long)passwordHigh << Ints.GetResourceId(108768));
                                                        DateTime passwordTime = SingletonHolder72.Invoke(passwordTicks);
                                                        if (ComponentHolder001.Invoke(passwordTime, this.LatestPasswordSet))
                                                        {
                                                            this.LatestPasswordSet = SingletonHolder72.Invoke(passwordTicks);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // This runs on normal loop end, on the cancellation return
                                        // and when an exception leaves the account loop.
                                        IDisposable accountDisposableFound = DisposableCast.TryCastToIDisposable(accountEnumerator);
                                        IDisposable accountDisposable = accountDisposableFound;
                                        if (accountDisposable != null)
                                        {
                                            Holder143.Call(accountDisposable);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        IDisposable serverDisposableFound = DisposableCast.TryCastToIDisposable(serverEnumerator);
                        IDisposable serverDisposable = serverDisposableFound;
                        if (serverDisposable != null)
                        {
                            Holder143.Call(serverDisposable);
                        }
                    }
                    // The report is written only after both loops finish. Any cancellation return
                    // skips this whole block, so ReportBuilder gains nothing from a cancelled run.
                    StringBuilder report = this.ReportBuilder;
                    string headerLine = AppSettings.FormatLogLine(ResourceStrings.GetKey(424404));
                    StringBuilder afterHeader = StringBuilderAppender.Call(report, headerLine);
                    string accountLineFormat = ResourceStrings.GetKey(424447);
                    // The account line uses the unescaped SearchAccount, as typed, and passes two
                    // newline strings into the format.
                    StringBuilder afterAccount = StringBuilderAppender.Call(this.ReportBuilder, SelfHolder422.Invoke(accountLineFormat, this.SearchAccount, NewLineProvider.Invoke(), NewLineProvider.Invoke()));
                    // Each date line formats its field through InstanceHolder054 with the same
                    // format string key, then adds a newline. A field that no match ever updated
                    // prints whatever it held before this call.
                    StringBuilder afterLogon = StringBuilderAppender.Call(this.ReportBuilder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(424548), InstanceHolder054.Invoke(ref this.LatestLogon, ResourceStrings.GetKey(106))), NewLineProvider.Invoke()));
                    StringBuilder afterTimestamp = StringBuilderAppender.Call(this.ReportBuilder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(424609), InstanceHolder054.Invoke(ref this.LatestLogonTimestamp, ResourceStrings.GetKey(106))), NewLineProvider.Invoke()));
                    StringBuilder afterPasswordSet = StringBuilderAppender.Call(this.ReportBuilder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(424670), InstanceHolder054.Invoke(ref this.LatestPasswordSet, ResourceStrings.GetKey(106))), NewLineProvider.Invoke()));
                    // The date stamp line closes this run's block, so blocks from repeated calls
                    // can be told apart in ReportBuilder.
                    StringBuilder afterDateStamp = StringBuilderAppender.Call(this.ReportBuilder, StaticHolder123.Invoke(AppSettings.DateStamp, NewLineProvider.Invoke()));
                    return Ints.GetResourceId(108776);
                }
                catch (PrincipalServerDownException)
                {
                    // After the message box, control falls through to the final return, which
                    // yields the same code as the completion path. Any other exception returns a
                    // separate code and shows nothing.
                    MessageBoxer.Invoke(ResourceStrings.GetKey(421333));
                }
                catch (Exception)
                {
                    return Ints.GetResourceId(108772);
                }
                return Ints.GetResourceId(108776);
            }

            /// <summary>
            /// Makes a value safe to embed in an LDAP search filter by replacing backslash,
            /// asterisk, both parentheses and NUL with a backslash and two hex digits, leaving
            /// every other character unchanged. The single pass means the backslashes it adds are
            /// never escaped again: "a\(b" becomes "a\5c\28b". Null or empty input is returned as
            /// is, so a null SearchAccount reaches the filter format unchanged.
            /// </summary>
            private static string EscapeLdapFilterValue(string value)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return value;
                }
                // The original length is only the starting capacity. Each escaped character adds
                // two more, and the builder grows as needed.
                StringBuilder escaped = new StringBuilder(value.Length);
                foreach (char character in value)
                {
                    switch (character)
                    {
                        case '\\':
                            escaped.Append(@"\5c");
                            break;
                        case '*':
                            escaped.Append(@"\2a");
                            break;
                        case '(':
                            escaped.Append(@"\28");
                            break;
                        case ')':
                            escaped.Append(@"\29");
                            break;
                        case '\0':
                            escaped.Append(@"\00");
                            break;
                        default:
                            escaped.Append(character);
                            break;
                    }
                }
                return escaped.ToString();
            }
        }
    }
}
