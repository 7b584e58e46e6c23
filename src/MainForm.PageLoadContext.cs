/*
 * Builds a text report from WMI. A first query on AppSettings.CurrentLabel returns the top-level
 * objects, and for each one a second query, built from one of that object's properties, returns
 * its detail objects. Every item/detail pair appends a block of formatted lines to Log, mixing
 * fields of the outer item with fields of the detail, and also extends Title with the detail's
 * filtered addresses. Cancellation is checked before each item and each detail, and each exit path
 * returns its own code from Constants. Only a run that finishes both loops reaches
 * Owner.BuildLines, which refreshes Lines.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class PageLoadContext
        {
            /// <summary>
            /// Returns a code from Constants. There is one code for a null first query and one each
            /// for a cancel seen at the item or detail level. A final code covers both normal
            /// completion and a ManagementException that has been shown in a message box.
            /// Exceptions of any other type pass to the caller.
            /// </summary>
            public int BuildReport()
            {
                try
                {
                    // Both this query and the per-item query use the same label and the same
                    // resource key; only the query text differs, and here it is the context's
                    // Query property.
                    ManagementObjectCollection items = LicenseManager.QueryWmi(
                        AppSettings.CurrentLabel,
                        ResourceStrings.GetKey(870),
                        Query);
                    // A null collection ends the method before Index, Log, Title or Lines change.
                    if (items == null)
                        return Constants.GetResourceId(93560);

                    // Index is set before any object is processed, so it holds the full count even
                    // if the run is cancelled part way.
                    Index = items.Count;
                    // counter runs across all items and is not reset for each item, so only the
                    // first detail block of the whole run can match the comparison made in the
                    // header below.
                    int counter = Constants.GetResourceId(93564);
                    Log.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(385284)));

                    foreach (ManagementObject item in items)
                    {
                        // A cancel takes effect at the next object boundary. Text already appended
                        // to Log stays, and Lines is not refreshed.
                        if (CancelToken.IsCancellationRequested)
                            return Constants.GetResourceId(93568);

                        // The detail query is a format string filled with one property of the
                        // current item, which means one extra WMI round trip per item.
                        string detailQuery = string.Format(ResourceStrings.GetKey(385329), item[ResourceStrings.GetKey(385452)]);
                        ManagementObjectCollection details = LicenseManager.QueryWmi(
                            AppSettings.CurrentLabel,
                            ResourceStrings.GetKey(870),
                            detailQuery);

                        foreach (ManagementObject detail in details)
                        {
                            if (CancelToken.IsCancellationRequested)
                                return Constants.GetResourceId(93572);

                            // previous keeps the value from before the step, so the header test
                            // checks this block's position rather than the next block's.
                            int previous = counter;
                            counter = previous + Constants.GetResourceId(93576);
                            Log.Append(string.Format(
                                ResourceStrings.GetKey(385463),
                                item[ResourceStrings.GetKey(10934)],
                                previous == Constants.GetResourceId(93580) ? ResourceStrings.GetKey(385542) : "")
                                + Environment.NewLine + Environment.NewLine);

                            // Status and type are numeric properties used as indexes into
                            // StatusNames and TypeNames. Convert.ToInt32 turns a null into 0, but
                            // a value outside either array throws IndexOutOfRangeException, which
                            // the catch below does not handle.
                            Log.Append(string.Format(ResourceStrings.GetKey(385595),
                                StatusNames[Convert.ToInt32(item[ResourceStrings.GetKey(385668)])]) + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(385707),
                                TypeNames[Convert.ToInt32(item[ResourceStrings.GetKey(51938)])]) + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(385780),
                                item[ResourceStrings.GetKey(53899)],
                                Convert.ToDouble(item[ResourceStrings.GetKey(53899)]) / Constants.GetNumber(93584))
                                + Environment.NewLine + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(385922),
                                item[ResourceStrings.GetKey(385995)]) + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(386016),
                                item[ResourceStrings.GetKey(54245)]) + Environment.NewLine + Environment.NewLine);

                            // Addresses is a field that is reset for every detail, so after the
                            // loops it holds only the last detail's list.
                            Addresses = "";
                            if (detail[ResourceStrings.GetKey(161261)] != null)
                            {
                                string[] addresses = (string[])detail[ResourceStrings.GetKey(161261)];
                                // Each address that passes GraphSegment.Check is appended with the
                                // separator after it, so a non-empty result always ends with one
                                // separator.
                                for (int i = Constants.GetResourceId(93592); i < addresses.Length; i += Constants.GetResourceId(93596))
                                {
                                    string address = addresses[i];
                                    if (GraphSegment.Check(address, ResourceStrings.GetKey(2946)))
                                        Addresses = Addresses + address + ResourceStrings.GetKey(9047);
                                }
                                // Title is extended before the trim below, so the text added to
                                // Title keeps the trailing separator while the logged Addresses
                                // does not. Title keeps growing with every detail in the run.
                                Title = Title + Addresses;
                                // The trim length comes from a constant rather than from the
                                // separator's length, so the two must stay in step. For example,
                                // with a two-character separator and matches A and B, the string
                                // A+sep+B+sep becomes A+sep+B only if the constant is 2.
                                Addresses = Addresses != ""
                                    ? Addresses.Substring(0, Addresses.Length - Constants.GetResourceId(93600))
                                    : Addresses;
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386089), Addresses) + Environment.NewLine);

                            string joined = "";
                            // The three list properties share one pattern:
                            // LicenseManager.JoinWithSeparator joins them with the same separator,
                            // a constant length is trimmed off, and a null property prints an
                            // empty field.
                            if (detail[ResourceStrings.GetKey(386162)] != null)
                            {
                                joined = LicenseManager.JoinWithSeparator(detail[ResourceStrings.GetKey(386162)], ResourceStrings.GetKey(9047));
                                joined = joined != ""
                                    ? joined.Substring(0, joined.Length - Constants.GetResourceId(93604))
                                    : joined;
                            }
                            else
                            {
                                joined = "";
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386179), joined) + Environment.NewLine + Environment.NewLine);

                            if (detail[ResourceStrings.GetKey(386252)] != null)
                            {
                                joined = LicenseManager.JoinWithSeparator(detail[ResourceStrings.GetKey(386252)], ResourceStrings.GetKey(9047));
                                joined = joined != ""
                                    ? joined.Substring(0, joined.Length - Constants.GetResourceId(93608))
                                    : joined;
                            }
                            else
                            {
                                // This reset matters here and in the next block because joined
                                // still holds the previous list; without it, a null property would
                                // print the previous field's value.
                                joined = "";
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386285), joined) + Environment.NewLine);

                            if (detail[ResourceStrings.GetKey(386358)] != null)
                            {
                                joined = LicenseManager.JoinWithSeparator(detail[ResourceStrings.GetKey(386358)], ResourceStrings.GetKey(9047));
                                joined = joined != ""
                                    ? joined.Substring(0, joined.Length - Constants.GetResourceId(93612))
                                    : joined;
                            }
                            else
                            {
                                joined = "";
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386399), joined) + Environment.NewLine + Environment.NewLine);

                            Log.Append(string.Format(ResourceStrings.GetKey(386472),
                                detail[ResourceStrings.GetKey(386545)] != null ? detail[ResourceStrings.GetKey(386545)] : "")
                                + Environment.NewLine);
                            // Convert.ToBoolean turns a null property into false, so a missing
                            // flag prints the second of the two labels.
                            Log.Append(string.Format(ResourceStrings.GetKey(386566),
                                Convert.ToBoolean(detail[ResourceStrings.GetKey(386639)])
                                    ? ResourceStrings.GetKey(2192)
                                    : ResourceStrings.GetKey(117031))
                                + Environment.NewLine);

                            string obtained;
                            if (detail[ResourceStrings.GetKey(386735)] == null)
                            {
                                obtained = "";
                            }
                            else
                            {
                                // WMI returns dates as DMTF strings, and
                                // ManagementDateTimeConverter parses them into a DateTime that is
                                // then formatted with the format string from key 106.
                                DateTime obtainedAt = ManagementDateTimeConverter.ToDateTime(detail[ResourceStrings.GetKey(386735)].ToString());
                                obtained = obtainedAt.ToString(ResourceStrings.GetKey(106));
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386662), obtained) + Environment.NewLine);

                            string expires;
                            if (detail[ResourceStrings.GetKey(386843)] == null)
                            {
                                expires = "";
                            }
                            else
                            {
                                DateTime expiresAt = ManagementDateTimeConverter.ToDateTime(detail[ResourceStrings.GetKey(386843)].ToString());
                                expires = expiresAt.ToString(ResourceStrings.GetKey(106));
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(386770), expires) + Environment.NewLine + Environment.NewLine);

                            // The user field shows AppSettings.MachineName when
                            // AppSettings.StatusText is empty, and AppSettings.ProxyUser
                            // otherwise.
                            Log.Append(string.Format(ResourceStrings.GetKey(386876),
                                AppSettings.StatusText == "" ? AppSettings.MachineName : AppSettings.ProxyUser)
                                + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(386949),
                                detail[ResourceStrings.GetKey(387022)]) + Environment.NewLine + Environment.NewLine);
                            // These fields come from the outer item, so an item with several
                            // details prints them once in each detail block.
                            Log.Append(string.Format(ResourceStrings.GetKey(387045),
                                item[ResourceStrings.GetKey(387118)]) + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(387141),
                                item[ResourceStrings.GetKey(67090)]) + Environment.NewLine);
                            Log.Append(string.Format(ResourceStrings.GetKey(387214),
                                item[ResourceStrings.GetKey(387287)]) + Environment.NewLine);

                            // Like the lease dates this value is optional; a null property prints
                            // an empty field instead of failing in the DMTF conversion.
                            string installed;
                            if (item[ResourceStrings.GetKey(387387)] == null)
                            {
                                installed = "";
                            }
                            else
                            {
                                DateTime installedAt = ManagementDateTimeConverter.ToDateTime(item[ResourceStrings.GetKey(387387)].ToString());
                                // The install date uses a different format key from the two lease
                                // dates above.
                                installed = installedAt.ToString(ResourceStrings.GetKey(387418));
                            }
                            Log.Append(string.Format(ResourceStrings.GetKey(387314),
                                installed) + Environment.NewLine);
                            // Every block ends with AppSettings.DateStamp and a blank line, which
                            // separates it from the next block.
                            Log.Append(AppSettings.DateStamp + Environment.NewLine + Environment.NewLine);
                        }
                    }

                    // Only reached when both loops finish. The early returns skip this line, and
                    // so does a ManagementException, which leaves Lines unchanged.
                    Lines = Owner.BuildLines();
                }
                catch (ManagementException bm)
                {
                    // After the message is shown, the method falls through to the completion code,
                    // so the return value alone cannot tell a failed query from a finished run.
                    MessageBox.Show(bm.Message);
                }

                return Constants.GetResourceId(93616);
            }
        }
    }
}
