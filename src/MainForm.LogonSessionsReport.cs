/*
 * Builds a plain-text report in LineBuffer from nested WMI queries issued through
 * LicenseManager.QueryWmi. A first query yields objects whose identifying property, prefixed,
 * fills ItemNames; each name then drives a second query whose results each feed a third query
 * keyed by one of their own properties. ItemNames, ItemIndex, EndLine and LineBuffer are shared
 * fields of GridSearchState, so the method appends to whatever they already hold. The int result
 * is a resource-derived status code chosen by how the run ended.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridSearchState
        {
            /// <summary>
            /// Returns one code for a null first query, another for cancellation, and a third for
            /// both a finished run and any exception.
            /// </summary>
            public int BuildReport()
            {
                try
                {
                    // The last argument is true only when the resource id is non-zero; the
                    // per-item queries below omit it.
                    ManagementObjectCollection computers = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(418059), ResourceStrings.GetKey(418108), Constants.GetResourceId(106420) != 0);

                    // Only this first result is checked for null; returning here leaves LineBuffer
                    // and ItemNames untouched.
                    if (computers == null)
                    {
                        return Constants.GetResourceId(106424);
                    }

                    // EndLine holds the first query's object count and is written into the report
                    // header.
                    EndLine = computers.Count;

                    foreach (ManagementObject computer in computers)
                    {
                        ItemNames.Add(ResourceStrings.GetKey(2774) + computer[ResourceStrings.GetKey(10902)]);
                    }

                    // Sorting happens only when the count exceeds the configured threshold, so
                    // smaller sets keep the order in which WMI returned them.
                    if (EndLine > Constants.GetResourceId(106428))
                    {
                        ItemNames.Sort();
                    }

                    LineBuffer.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(418159)));
                    LineBuffer.Append(ResourceStrings.GetKey(418208) + EndLine + Environment.NewLine + Environment.NewLine);

                    foreach (string x in ItemNames)
                    {
                        // Cancellation is checked once per name, before its query, so a name
                        // already being processed always finishes all its nested output first. The
                        // throw is caught at once, which turns the request into a status code
                        // rather than an exception for the caller.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(106432);
                            }
                        }

                        // The query text is built by concatenating the resource prefix, the name
                        // taken from ItemNames, and a suffix.
                        ManagementObjectCollection sessions = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(418059), ResourceStrings.GetKey(418273) + x + ResourceStrings.GetKey(12630));

                        foreach (ManagementObject session in sessions)
                        {
                            // ItemIndex grows by a fixed step for every object across all names
                            // and is not reset here, so numbering continues from its prior value.
                            string number = ResourceStrings.GetKey(418350) + (ItemIndex += Constants.GetResourceId(106436));

                            LineBuffer.Append(string.Format(ResourceStrings.GetKey(418367), Constants.GetResourceId(106440), ResourceStrings.GetKey(74231)) + number + session[ResourceStrings.GetKey(10902)] + Environment.NewLine);
                            LineBuffer.Append(ResourceStrings.GetKey(376533) + session[ResourceStrings.GetKey(942)] + Environment.NewLine);

                            // If the date conversion below throws, startNote stays empty and the
                            // report line is still written.
                            string startNote = "";
                            try
                            {
                                // ManagementDateTimeConverter parses the DMTF datetime text WMI
                                // uses; the formatted text keeps that parsed value while the local
                                // copy is converted with ToLocalTime.
                                DateTime startTime = ManagementDateTimeConverter.ToDateTime(Convert.ToString(session[ResourceStrings.GetKey(418390)]));
                                string startText = startTime.ToString(ResourceStrings.GetKey(106));
                                DateTime localStart = startTime.ToLocalTime();
                                string localText = localStart.ToString(ResourceStrings.GetKey(106));
                                // Dates in years at or below the threshold get a fixed note in
                                // place of the formatted local and parsed times.
                                if (startTime.Year > Constants.GetResourceId(106444))
                                {
                                    startNote = string.Format(ResourceStrings.GetKey(134938), localText, Owner.GetTimeZoneName(startTime.ToLocalTime()), startText);
                                }
                                else
                                {
                                    startNote = ResourceStrings.GetKey(418427);
                                }
                            }
                            catch
                            {
                            }

                            LineBuffer.Append(ResourceStrings.GetKey(418456) + startNote + Environment.NewLine);
                            LineBuffer.Append(ResourceStrings.GetKey(418511) + session[ResourceStrings.GetKey(418572)] + Environment.NewLine);
                            // The property value is cast to bool, so a null value throws; the
                            // outer catch then ends the whole report with only the text appended
                            // so far.
                            LineBuffer.Append(ResourceStrings.GetKey(418609) + ((bool)session[ResourceStrings.GetKey(371399)] ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031)) + Environment.NewLine);
                            LineBuffer.Append(ResourceStrings.GetKey(418664) + session[ResourceStrings.GetKey(418719)] + Environment.NewLine);
                            LineBuffer.Append(ResourceStrings.GetKey(418750) + session[ResourceStrings.GetKey(418809)] + Environment.NewLine + Environment.NewLine);
                            LineBuffer.Append(ResourceStrings.GetKey(418836) + session[ResourceStrings.GetKey(418895)] + Environment.NewLine);

                            // The third query is parameterised with a property of the current
                            // object, so its results belong to that object alone.
                            ManagementObjectCollection users = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(418059), string.Format(ResourceStrings.GetKey(418918), session[ResourceStrings.GetKey(418895)], ResourceStrings.GetKey(12630)));
                            foreach (ManagementObject user in users)
                            {
                                LineBuffer.Append(ResourceStrings.GetKey(419001) + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419026) + user[ResourceStrings.GetKey(10902)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419001) + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(376533) + user[ResourceStrings.GetKey(942)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419085) + user[ResourceStrings.GetKey(419140)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419155) + user[ResourceStrings.GetKey(419222)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419241) + user[ResourceStrings.GetKey(419308)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419329) + user[ResourceStrings.GetKey(419396)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419417) + user[ResourceStrings.GetKey(419484)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419517) + ((bool)user[ResourceStrings.GetKey(142699)] ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031)) + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419572) + ((bool)user[ResourceStrings.GetKey(419627)] ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031)) + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419640) + user[ResourceStrings.GetKey(419697)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(419730) + user[ResourceStrings.GetKey(419789)] + Environment.NewLine);
                                LineBuffer.Append(ResourceStrings.GetKey(418836) + user[ResourceStrings.GetKey(418895)] + Environment.NewLine + Environment.NewLine);
                            }
                        }
                        // Closes each name's block, written even when its query returned no
                        // objects.
                        LineBuffer.Append(AppSettings.DisplayName + Environment.NewLine);
                    }

                    // Appended only when every name was processed without cancellation or
                    // exception.
                    LineBuffer.Append(AppSettings.DateStamp + Environment.NewLine);
                }
                catch (Exception)
                {
                }
                // Reached both after a completed run and after any swallowed exception, so the
                // caller cannot tell them apart by this code.
                return Constants.GetResourceId(106448);
            }
        }
    }
}
