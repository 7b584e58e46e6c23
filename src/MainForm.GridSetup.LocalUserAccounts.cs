/*
 * Builds one row in the shared Table for each user entry found under a directory path built around
 * AppSettings.CurrentLabel. CollectComputerInfo fills the shared Row field from four sources in
 * turn: two WMI queries run through LicenseManager.QueryWmi, the entry's own directory properties,
 * and a scan of every group's member list. It numbers the row through RowIndex and adds it to
 * Table only after all four have been read. CancelToken is polled inside each loop and between
 * stages, and every exit returns an integer from Constants.GetResourceId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridSetup
        {
            /// <summary>
            /// Each cancellation point returns the value for its own argument, and normal
            /// completion returns a separate one. The Row, Table, RowIndex and CancelToken fields
            /// are shared with the rest of GridSetup, so the method assumes Table already has the
            /// columns it writes.
            /// </summary>
            public int CollectComputerInfo()
            {
                try
                {
                    // The path is two resource strings joined around AppSettings.CurrentLabel; the
                    // using block disposes the entry even on an early cancellation return.
                    using (DirectoryEntry computer = new DirectoryEntry(string.Concat(ResourceStrings.GetKey(69206), AppSettings.CurrentLabel, ResourceStrings.GetKey(384134))))
                    {
                        try
                        {
                            // SchemaFilter limits the enumeration of Children to entries of one
                            // schema class, so the loop sees only those entries.
                            computer.Children.SchemaFilter.Add(ResourceStrings.GetKey(89393));

                            foreach (DirectoryEntry user in computer.Children)
                            {
                                if (CancelToken.IsCancellationRequested)
                                    return Constants.GetResourceId(93136);

                                // A cancellation return before Table.Rows.Add leaves this freshly
                                // created row out of the table.
                                Row = Table.NewRow();
                                // The increment happens before formatting, so the first row shows
                                // RowIndex plus the step rather than the starting value.
                                Row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), RowIndex += Constants.GetResourceId(93140));
                                Row[ResourceStrings.GetKey(50918)] = user.Name;

                                try
                                {
                                    // A single quote in the name is escaped with a backslash
                                    // before the name is placed into the formatted query text.
                                    string query = string.Format(ResourceStrings.GetKey(384193), user.Name.Replace("'", "\\'"));
                                    ManagementObjectCollection accounts = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), query);

                                    // If the query returns several objects, the last one's values
                                    // overwrite the earlier ones. If it returns none, these three
                                    // columns stay unset.
                                    foreach (ManagementObject account in accounts)
                                    {
                                        if (CancelToken.IsCancellationRequested)
                                            return Constants.GetResourceId(93144);

                                        // ToString is called on each value, so a null property
                                        // throws here. The empty catch then skips the rest of this
                                        // block, and the row keeps whatever was already written.
                                        Row[ResourceStrings.GetKey(51010)] = account[ResourceStrings.GetKey(51010)].ToString();
                                        Row[ResourceStrings.GetKey(384391)] = account[ResourceStrings.GetKey(384391)].ToString();
                                        Row[ResourceStrings.GetKey(51123)] = account[ResourceStrings.GetKey(51123)].ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                try
                                {
                                    // This is the same escaping as above, applied to a second
                                    // query against the same namespace.
                                    string detailsQuery = string.Format(ResourceStrings.GetKey(384420), user.Name.Replace("'", "\\'"));
                                    ManagementObjectCollection details = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), detailsQuery);

                                    foreach (ManagementObject detail in details)
                                    {
                                        if (CancelToken.IsCancellationRequested)
                                            return Constants.GetResourceId(93148);

                                        // Unlike the first query, values are stored as raw objects
                                        // without ToString, so a null value is written as is
                                        // instead of throwing.
                                        Row[ResourceStrings.GetKey(9800)] = detail[ResourceStrings.GetKey(9800)];
                                        Row[ResourceStrings.GetKey(384686)] = detail[ResourceStrings.GetKey(384686)];
                                        Row[ResourceStrings.GetKey(51027)] = detail[ResourceStrings.GetKey(51027)];
                                        Row[ResourceStrings.GetKey(51291)] = detail[ResourceStrings.GetKey(51291)];
                                        Row[ResourceStrings.GetKey(51328)] = detail[ResourceStrings.GetKey(51328)];
                                        Row[ResourceStrings.GetKey(51359)] = detail[ResourceStrings.GetKey(51359)];
                                        Row[ResourceStrings.GetKey(41262)] = detail[ResourceStrings.GetKey(41262)];
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Properties are matched by name against fixed keys, so absent
                                // properties leave their columns unset. Nothing here catches
                                // locally, so an exception ends the whole enumeration through the
                                // outer catch and the method returns its final value.
                                foreach (object propertyName in user.Properties.PropertyNames)
                                {
                                    if (CancelToken.IsCancellationRequested)
                                        return Constants.GetResourceId(93152);

                                    string name = propertyName.ToString();

                                    if (name == ResourceStrings.GetKey(51052))
                                        Row[ResourceStrings.GetKey(51052)] = user.Properties[name].Value.ToString();

                                    // Integer division truncates at each of the three steps, so
                                    // the result is the whole quotient of the value by the product
                                    // of the three divisors. Convert.ToInt32 throws on values
                                    // outside the int range.
                                    if (name == ResourceStrings.GetKey(51100))
                                        Row[ResourceStrings.GetKey(51100)] = Convert.ToInt32(user.Properties[name].Value) / Constants.GetResourceId(93156) / Constants.GetResourceId(93160) / Constants.GetResourceId(93164);

                                    // If the property text differs from one resource string, the
                                    // column gets the first of two strings, otherwise the second.
                                    if (name == ResourceStrings.GetKey(50950))
                                        Row[ResourceStrings.GetKey(50950)] = user.Properties[name].Value.ToString() != ResourceStrings.GetKey(1827) ? ResourceStrings.GetKey(74569) : ResourceStrings.GetKey(123125);

                                    if (name == ResourceStrings.GetKey(50981))
                                        Row[ResourceStrings.GetKey(50981)] = user.Properties[name].Value.ToString();

                                    // The cast throws InvalidCastException if the value is not a
                                    // byte array.
                                    if (name == ResourceStrings.GetKey(51411))
                                        Row[ResourceStrings.GetKey(51411)] = (byte[])user.Properties[name].Value;

                                    if (name == ResourceStrings.GetKey(51201))
                                        Row[ResourceStrings.GetKey(51201)] = Convert.ToInt32(user.Properties[name].Value) / Constants.GetResourceId(93168);

                                    if (name == ResourceStrings.GetKey(51254))
                                        Row[ResourceStrings.GetKey(51254)] = Convert.ToInt32(user.Properties[name].Value) / Constants.GetResourceId(93172);

                                    if (name == ResourceStrings.GetKey(51156))
                                        Row[ResourceStrings.GetKey(51156)] = user.Properties[name].Value;

                                    if (name == ResourceStrings.GetKey(51392))
                                        Row[ResourceStrings.GetKey(51392)] = user.Properties[name].Value;
                                }

                                try
                                {
                                    // The same path as the outer entry is opened again for each
                                    // user, so every group and its member list is rescanned once
                                    // per user.
                                    using (DirectoryEntry groupsRoot = new DirectoryEntry(string.Concat(ResourceStrings.GetKey(69206), AppSettings.CurrentLabel, ResourceStrings.GetKey(384134))))
                                    {
                                        string groups = "";
                                        List<string> groupNames = new List<string>();

                                        try
                                        {
                                            groupsRoot.Children.SchemaFilter.Add(ResourceStrings.GetKey(372395));

                                            foreach (DirectoryEntry group in groupsRoot.Children)
                                            {
                                                if (CancelToken.IsCancellationRequested)
                                                    return Constants.GetResourceId(93176);

                                                // The result is treated as IEnumerable, and each
                                                // member is wrapped in a new DirectoryEntry so its
                                                // Name can be read.
                                                object members = group.Invoke(ResourceStrings.GetKey(50796), ArgumentsHolder.Arguments);

                                                foreach (object member in (IEnumerable)members)
                                                {
                                                    if (CancelToken.IsCancellationRequested)
                                                        return Constants.GetResourceId(93180);

                                                    DirectoryEntry memberEntry = new DirectoryEntry(member);

                                                    // Membership is decided only by equal Name strings.
                                                    if (memberEntry.Name == user.Name)
                                                        groupNames.Add(group.Name);
                                                }
                                            }

                                            // Sorting uses the default string comparer, so group
                                            // order follows the current culture rather than
                                            // directory order.
                                            groupNames.Sort();

                                            foreach (string groupName in groupNames)
                                            {
                                                // A separator follows every name, so for groups A
                                                // and B the text becomes A, separator, B, separator.
                                                groups = string.Concat(groups, groupName, ResourceStrings.GetKey(9047));
                                            }

                                            // The trailing characters are trimmed by the given
                                            // count. With no matching groups the column gets
                                            // ComponentHolder051.Payload instead of an empty
                                            // string.
                                            Row[ResourceStrings.GetKey(51459)] = groups != "" ? groups.Remove(groups.Length - Constants.GetResourceId(93184)) : ComponentHolder051.Payload;

                                            if (CancelToken.IsCancellationRequested)
                                                return Constants.GetResourceId(93188);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Each row is added only here, after all stages have run or failed
                                // silently.
                                Table.Rows.Add(Row);

                                if (CancelToken.IsCancellationRequested)
                                    return Constants.GetResourceId(93192);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (ManagementException)
                {
                }

                // This value is also reached after an exception caught by either outer handler
                // ends the scan early, so callers cannot tell it apart from a full pass.
                return Constants.GetResourceId(93196);
            }
        }
    }
}
