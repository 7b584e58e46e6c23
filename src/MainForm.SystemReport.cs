/*
 * Builds a plain-text report about a local or remote machine from WMI queries and remote registry
 * reads, then shows it in outputBox3. The method first refuses to run while cancellationSource is
 * set, resolves the target machine name, and resets the status labels and the execution timer. It
 * opens one management scope; that step alone aborts the run on failure. Each later section starts
 * from a shared placeholder string, swallows its own errors, and appends one or more formatted
 * lines to a StringBuilder. When the sections finish, the text is rendered, some buttons are
 * enabled, and the timer message reports how many values were read.
 */
using System;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its inputs are form state (cancellationSource,
        /// searchMode, hostName, selectedItem), and its results are outputBox3's text plus changes
        /// to labels, buttons and focus.
        /// </summary>
        private void BuildSystemReport()
        {
            string host, machine;
            ManagementObjectCollection results;
            ManagementScope scope;
            RegistryKey key;
            RichTextBox output;
            StringBuilder report;
            int itemCount;
            string value, value2, value3, sharePath;
            ManagementClass managementClass;
            ManagementBaseObject methodResult;
            ObjectQuery query;
            ManagementObjectSearcher searcher;
            string statusText;
            bool isActive;
            string state;
            long folderBytes;
            double totalBytes;
            string folderPath, sizeText;
            double sizeValue;
            string formattedSize, sizeLabel;
            double folderSize, usedPercent;
            object registryValue;
            // lastDate must be definitely assigned because it is passed by ref to
            // DateRounder.Round before any section sets it. roundedDate is initialised the same
            // way, so both are valid on every path.
            DateTime firstDate, firstDateShifted, secondDate, secondDateShifted, thirdDate, thirdDateShifted, lastDate = default;
            string scopePath, eventQuery;
            ManagementObjectSearcher eventSearcher;
            DateTime roundedDate = default;

            // A non-null cancellationSource blocks a new report. The label update is marshalled
            // through messageLabel.Invoke, and the method returns before touching any other state.
            if (cancellationSource != null)
            {
                messageLabel.Invoke(new Action(ShowInfoLabel10));
                return;
            }

            // With searchMode zero, host is the empty string rather than hostName. ExplorerSlot110
            // then decides whether that host may be used as it stands.
            host = searchMode != 0 ? hostName : "";
            if (ExplorerSlot110.Invoke(host, ""))
            {
                // When ExplorerSlot110 returns true, the run continues only if the selected item's
                // text matches AppSettings.CurrentLabel, under a comparison mode taken from a
                // constant. In that case the label becomes the host; any other text ends the
                // method silently.
                if (string.Equals(selectedItem.Text, AppSettings.CurrentLabel, (StringComparison)Constants.GetResourceId(35076)))
                {
                    host = AppSettings.CurrentLabel;
                }
                else
                {
                    return;
                }
            }

            // machine is the single name passed to every remote registry open, to QueryWmi and to
            // the event scope path, so all sections describe the same computer.
            machine = host;
            output = outputBox3;
            report = new StringBuilder();
            itemCount = Constants.GetResourceId(35080);
            value = "";
            value2 = "";
            value3 = "";
            sharePath = "";
            // The timer is restarted before any remote work, so the timing message at the end
            // covers connection, queries and rendering.
            ExecutionTimer.RestartTimer();
            loadButton.Visible = Constants.GetResourceId(35084) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(114401), ColorFactory.Invoke());
            messageLabel.ForeColor = ColorFactory.Invoke();
            messageLabel.Text = ResourceStrings.GetKey(103077);

            try
            {
                report.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(114498)));
                // Each of these format calls gets a fresh object array whose elements are all
                // null. string.Format renders a null argument as an empty string, so the
                // placeholders in these separator lines come out blank.
                report.Append(string.Format(ResourceStrings.GetKey(114545), new object[Constants.GetResourceId(35088)]) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(114596) + Environment.NewLine, new object[Constants.GetResourceId(35092)]));
                report.Append(string.Format(ResourceStrings.GetKey(114545), new object[Constants.GetResourceId(35096)]) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    scope = ConnectToScope(machine, ResourceStrings.GetKey(114676));
                    if (scope == null)
                    {
                        messageLabel.ForeColor = ReadyMessages.Invoke();
                        messageLabel.Text = string.Format(ResourceStrings.GetKey(114683), machine);
                        statusLabel3.Text = ExecutionTimer.BuildTimingMessage(itemCount);
                        SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
                        return;
                    }

                    // A ManagementClass is built on the scope's path, and a method is invoked on
                    // it with no parameters. The result is read from one property of the returned
                    // object.
                    managementClass = new ManagementClass(scope.Path.Path, ResourceStrings.GetKey(114730), null);
                    methodResult = managementClass.InvokeMethod(ResourceStrings.GetKey(114751), null, null);
                    value = Convert.ToString(methodResult[ResourceStrings.GetKey(114782)]);
                    itemCount += Constants.GetResourceId(35100);
                }
                catch (Exception ex)
                {
                    // This catch differs from the later sections: any failure here shows the full
                    // exception text and ends the method. As with the null-scope case, the closing
                    // UI updates are skipped.
                    MessageBox.Show(Convert.ToString(ex));
                    return;
                }

                report.Append(string.Format(ResourceStrings.GetKey(114801), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                value2 = ResourceStrings.GetKey(114651);
                try
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35104), machine, (RegistryView)Constants.GetResourceId(35108)).OpenSubKey(ResourceStrings.GetKey(114864));
                    value = Convert.ToString(key.GetValue(ResourceStrings.GetKey(114909)));
                    itemCount += Constants.GetResourceId(35112);
                    value2 = Convert.ToString(key.GetValue(ResourceStrings.GetKey(114926)));
                    itemCount += Constants.GetResourceId(35116);
                    key.Close();
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(114945), value) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(115008), value2) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    query = new ObjectQuery(ResourceStrings.GetKey(115071));
                    searcher = new ManagementObjectSearcher(scope, query);
                    results = searcher.Get();
                    // When a query returns several objects, each one overwrites value, so the
                    // report shows the last object's property, while itemCount grows once per
                    // object. An empty result leaves the placeholder in place.
                    foreach (ManagementObject item in results)
                    {
                        value = Convert.ToString(item[ResourceStrings.GetKey(115120)]);
                        itemCount += Constants.GetResourceId(35120);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115147), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    query = new ObjectQuery(ResourceStrings.GetKey(115210));
                    searcher = new ManagementObjectSearcher(scope, query);
                    results = searcher.Get();
                    foreach (ManagementObject item in results)
                    {
                        value = Convert.ToString(item[ResourceStrings.GetKey(115265)]);
                        itemCount += Constants.GetResourceId(35124);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115310), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    // GetValue returns null for a missing name, and Convert.ToString turns that
                    // null into an empty string. A missing value therefore prints as empty rather
                    // than as the placeholder, and it is not counted because of the IsNullOrEmpty
                    // check.
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35128), machine, (RegistryView)Constants.GetResourceId(35132)).OpenSubKey(ResourceStrings.GetKey(115373));
                    value = Convert.ToString(key.GetValue(ResourceStrings.GetKey(115464)));
                    if (!string.IsNullOrEmpty(value))
                    {
                        itemCount += Constants.GetResourceId(35136);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115505), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    query = new ObjectQuery(ResourceStrings.GetKey(115568));
                    searcher = new ManagementObjectSearcher(scope, query);
                    results = searcher.Get();
                    foreach (ManagementObject item in results)
                    {
                        // Only non-empty values are counted here, but an empty value still
                        // overwrites value. If the last object's property is empty, the report
                        // line shows it empty.
                        value = Convert.ToString(item[ResourceStrings.GetKey(10902)]);
                        if (!string.IsNullOrEmpty(value))
                        {
                            itemCount += Constants.GetResourceId(35140);
                        }
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115687), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35144), machine, (RegistryView)Constants.GetResourceId(35148)).OpenSubKey(ResourceStrings.GetKey(115750));
                    value = Convert.ToString(key.GetValue(ResourceStrings.GetKey(115829)));
                    if (!string.IsNullOrEmpty(value))
                    {
                        itemCount += Constants.GetResourceId(35152);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115848), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35156), machine, (RegistryView)Constants.GetResourceId(35160)).OpenSubKey(ResourceStrings.GetKey(114864));
                    value = Convert.ToString(key.GetValue(ResourceStrings.GetKey(115911)));
                    if (!string.IsNullOrEmpty(value))
                    {
                        itemCount += Constants.GetResourceId(35164);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(115924), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    query = new ObjectQuery(ResourceStrings.GetKey(115987));
                    searcher = new ManagementObjectSearcher(scope, query);
                    results = searcher.Get();
                    foreach (ManagementObject item in results)
                    {
                        value = Convert.ToString(item[ResourceStrings.GetKey(116036)]);
                        itemCount += Constants.GetResourceId(35168);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(116053), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(116116), ResourceStrings.GetKey(116153), Constants.GetResourceId(35172) != 0);
                    foreach (ManagementObject item in results)
                    {
                        value = Convert.ToString(item[ResourceStrings.GetKey(116244)]);
                        itemCount += Constants.GetResourceId(35176);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(116269), value) + Environment.NewLine);

                try
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35180), machine, (RegistryView)Constants.GetResourceId(35184)).OpenSubKey(ResourceStrings.GetKey(2952));
                    sharePath = Convert.ToString(key.GetValue(ResourceStrings.GetKey(40176)));
                }
                catch
                {
                }

                sharePath = string.IsNullOrEmpty(sharePath) ? ResourceStrings.GetKey(116332) : sharePath;
                // The fallback string replaces an empty sharePath. Then, when EmptyChecker accepts
                // the pair (machine, CurrentLabel), the path is rebuilt as a prefix, the machine
                // name and a suffix, overriding both the registry value and the fallback.
                sharePath = EmptyChecker.Invoke(machine, AppSettings.CurrentLabel) ? string.Concat(ResourceStrings.GetKey(740), machine, ResourceStrings.GetKey(116353)) : sharePath;

                value = ResourceStrings.GetKey(114651);
                statusText = "";
                // isActive starts from a constant. If QueryWmi throws, it keeps that value, and
                // the status text is still built from it.
                isActive = Constants.GetResourceId(35188) != 0;
                state = "";
                try
                {
                    try
                    {
                        results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(870), ResourceStrings.GetKey(116376), Constants.GetResourceId(35192) != 0);
                        foreach (ManagementObject item in results)
                        {
                            state = Convert.ToString(item[ResourceStrings.GetKey(116473)]);
                        }

                        // state holds the last object's property, or the empty string when there
                        // are no objects. GraphSegment.Apply compares it with a resource string
                        // and selects which of two constants sets isActive.
                        isActive = (GraphSegment.Apply(state, ResourceStrings.GetKey(116502)) ? Constants.GetResourceId(35200) : Constants.GetResourceId(35196)) != 0;
                    }
                    catch
                    {
                    }

                    // isActive chooses between two format strings, each filled with sharePath. The
                    // result replaces the placeholder and is counted only when Holder45 accepts
                    // it.
                    statusText = isActive ? string.Format(ResourceStrings.GetKey(116550), sharePath) : string.Format(ResourceStrings.GetKey(116507), sharePath);
                    if (Holder45.Invoke(statusText))
                    {
                        value = statusText;
                        itemCount += Constants.GetResourceId(35204);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(116575), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                try
                {
                    results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(116638), ResourceStrings.GetKey(116733), Constants.GetResourceId(35208) != 0);
                    foreach (ManagementObject item in results)
                    {
                        value = Convert.ToString(item[ResourceStrings.GetKey(51974)]);
                        itemCount += Constants.GetResourceId(35212);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(116784), value) + Environment.NewLine);

                value = ResourceStrings.GetKey(114651);
                value2 = ResourceStrings.GetKey(114651);
                try
                {
                    results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(116847), ResourceStrings.GetKey(116854), Constants.GetResourceId(35216) != 0);
                    itemCount = results.Count;
                    foreach (ManagementObject item in results)
                    {
                        // BooleanUnboxer.UnboxBoolean converts the WMI property to a bool that
                        // chooses between two fixed strings. value2 takes a second property of the
                        // same object, and the last object wins for both.
                        value = BooleanUnboxer.UnboxBoolean(item[ResourceStrings.GetKey(116990)]) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031);
                        value2 = Convert.ToString(item[ResourceStrings.GetKey(117036)]);
                        itemCount += Constants.GetResourceId(35220);
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(117083), value) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(117146), value2) + Environment.NewLine);
                // Two newlines end this block, leaving a blank line before the size section.
                report.Append(string.Concat(string.Format(ResourceStrings.GetKey(114545), new object[Constants.GetResourceId(35224)]), Environment.NewLine, Environment.NewLine));

                folderBytes = Constants.GetResourceId(35228);
                totalBytes = Constants.GetDoubleValue(35232);
                folderPath = "";
                sizeText = "";
                value = ResourceStrings.GetKey(114651);
                object[] formatArgs;
                try
                {
                    results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(117209), ResourceStrings.GetKey(117244), Constants.GetResourceId(35240) != 0);
                    itemCount = results.Count;
                    // One line per returned object is appended inside the loop. totalBytes is that
                    // object's size property multiplied by two constant factors. After the loop,
                    // folderPath, sizeText and totalBytes describe only the last object.
                    foreach (ManagementObject item in results)
                    {
                        folderPath = Convert.ToString(item[ResourceStrings.GetKey(51974)]);
                        sizeText = string.Format(ResourceStrings.GetKey(29344), item[ResourceStrings.GetKey(68869)]);
                        sizeValue = Convert.ToDouble(item[ResourceStrings.GetKey(68869)]);
                        totalBytes = sizeValue * Constants.GetDoubleValue(35244) * Constants.GetDoubleValue(35252);
                        report.Append(string.Format(ResourceStrings.GetKey(117295), item[ResourceStrings.GetKey(68869)], FormatBytes(totalBytes), totalBytes) + Environment.NewLine);
                    }

                    // The path read from WMI becomes a path under the machine: a prefix, the
                    // machine name and a separator are placed in front. One substring in the path
                    // is also replaced by another before GetFolderSize measures it.
                    folderPath = string.Concat(ResourceStrings.GetKey(740), machine, ResourceStrings.GetKey(2732), folderPath.Replace(ResourceStrings.GetKey(59799), ResourceStrings.GetKey(2949)));
                    formattedSize = string.Format(ResourceStrings.GetKey(2774), FormatBytes(totalBytes));
                    sizeLabel = string.Format(ResourceStrings.GetKey(29344), totalBytes);
                    folderBytes = GetFolderSize(folderPath);
                    folderSize = folderBytes / Constants.GetDivisor(35260) / Constants.GetDivisor(35264);
                    string folderSizeText = string.Format(ResourceStrings.GetKey(117420), folderSize);
                    // folderBytes is converted to double for this division. If totalBytes were
                    // zero, the result would be Infinity or NaN rather than an exception, and it
                    // would be formatted as such.
                    usedPercent = folderBytes / totalBytes * Constants.GetDoubleValue(35268);

                    // The format string for the usage line is assembled by interleaving resource
                    // fragments with the lengths of sizeText, formattedSize and sizeLabel. The
                    // widths measured from the per-object line above therefore become numbers
                    // inside this line's format. Slot positions come from constants.
                    formatArgs = new object[Constants.GetResourceId(35276)];
                    formatArgs[Constants.GetResourceId(35280)] = ResourceStrings.GetKey(117439);
                    formatArgs[Constants.GetResourceId(35284)] = sizeText.Length;
                    formatArgs[Constants.GetResourceId(35288)] = ResourceStrings.GetKey(117502);
                    formatArgs[Constants.GetResourceId(35292)] = formattedSize.Length;
                    formatArgs[Constants.GetResourceId(35296)] = ResourceStrings.GetKey(117533);
                    formatArgs[Constants.GetResourceId(35300)] = sizeLabel.Length;
                    formatArgs[Constants.GetResourceId(35304)] = ResourceStrings.GetKey(117552);
                    string lineFormat = string.Concat(formatArgs);

                    // The argument array fills the assembled format with folderBytes scaled by two
                    // divisors, its FormatBytes text, the raw byte count and usedPercent.
                    formatArgs = new object[Constants.GetResourceId(35308)];
                    formatArgs[Constants.GetResourceId(35312)] = folderBytes / Constants.GetDivisor(35316) / Constants.GetDivisor(35320);
                    formatArgs[Constants.GetResourceId(35324)] = FormatBytes(folderBytes);
                    formatArgs[Constants.GetResourceId(35328)] = folderBytes;
                    formatArgs[Constants.GetResourceId(35332)] = usedPercent;
                    report.Append(string.Format(lineFormat, formatArgs) + Environment.NewLine);
                }
                catch
                {
                }

                if (totalBytes == Constants.GetDoubleValue(35336))
                {
                    report.Append(string.Format(ResourceStrings.GetKey(117605), value) + Environment.NewLine);
                }

                if (folderBytes == Constants.GetResourceId(35344))
                {
                    report.Append(string.Format(ResourceStrings.GetKey(117668), value) + Environment.NewLine);
                }

                value = ResourceStrings.GetKey(114651);
                try
                {
                    // Unlike the earlier registry reads, this one checks for a null key
                    // explicitly. GetValue is given an empty-string default and options from a
                    // constant, and the key is closed before value is set.
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(35348), machine, (RegistryView)Constants.GetResourceId(35352)).OpenSubKey(ResourceStrings.GetKey(117731));
                    if (key != null)
                    {
                        registryValue = Convert.ToString(key.GetValue(ResourceStrings.GetKey(117830), "", (RegistryValueOptions)Constants.GetResourceId(35356)));
                        key.Close();
                        value = Convert.ToString(registryValue);
                    }
                }
                catch
                {
                }

                report.Append(string.Concat(string.Format(ResourceStrings.GetKey(117847), value), Environment.NewLine, Environment.NewLine));

                value = ResourceStrings.GetKey(114651);
                value2 = ResourceStrings.GetKey(114651);
                value3 = ResourceStrings.GetKey(114651);
                try
                {
                    // Each date property is parsed in its own try, so one unreadable property
                    // leaves only its own line at the placeholder. With several objects, each date
                    // keeps the last value that parsed.
                    results = LicenseManager.QueryWmi(machine, ResourceStrings.GetKey(117910), ResourceStrings.GetKey(117937), Constants.GetResourceId(35360) != 0);
                    foreach (ManagementObject item in results)
                    {
                        try
                        {
                            // InstanceHolder1072 parses the WMI string into a DateTime, and
                            // DateConverter derives a second DateTime from it. The line shows
                            // both, formatted with the same resource pattern, plus the zone name
                            // GetTimeZoneName returns for SlotGauge's result.
                            firstDate = InstanceHolder1072.Invoke(Convert.ToString(item[ResourceStrings.GetKey(118010)]));
                            firstDateShifted = DateConverter.Invoke(ref firstDate);
                            value = string.Format(ResourceStrings.GetKey(118049), firstDate.ToString(ResourceStrings.GetKey(106)), GetTimeZoneName(SlotGauge.Invoke(ref firstDate)), firstDateShifted.ToString(ResourceStrings.GetKey(106)));
                        }
                        catch
                        {
                        }

                        try
                        {
                            secondDate = InstanceHolder1072.Invoke(Convert.ToString(item[ResourceStrings.GetKey(118086)]));
                            secondDateShifted = DateConverter.Invoke(ref secondDate);
                            value2 = string.Format(ResourceStrings.GetKey(118049), secondDate.ToString(ResourceStrings.GetKey(106)), GetTimeZoneName(SlotGauge.Invoke(ref secondDate)), secondDateShifted.ToString(ResourceStrings.GetKey(106)));
                        }
                        catch
                        {
                        }

                        try
                        {
                            thirdDate = InstanceHolder1072.Invoke(Convert.ToString(item[ResourceStrings.GetKey(118113)]));
                            thirdDateShifted = DateConverter.Invoke(ref thirdDate);
                            value3 = string.Format(ResourceStrings.GetKey(118049), thirdDate.ToString(ResourceStrings.GetKey(106)), GetTimeZoneName(SlotGauge.Invoke(ref thirdDate)), thirdDateShifted.ToString(ResourceStrings.GetKey(106)));
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(118156), value) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(118219), value2) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(118282), value3) + Environment.NewLine);

                DateRounder.Round(ref lastDate);
                value = ResourceStrings.GetKey(114651);
                value2 = ResourceStrings.GetKey(114651);
                scopePath = string.Format(ResourceStrings.GetKey(118345), machine);
                eventQuery = string.Format(ResourceStrings.GetKey(118436), new object[Constants.GetResourceId(35364)]);
                try
                {
                    eventSearcher = new ManagementObjectSearcher(scopePath, eventQuery);
                    foreach (ManagementObject entry in eventSearcher.Get())
                    {
                        DateTime stamp;
                        try
                        {
                            // A null property is skipped without touching value, so value ends as
                            // the line built from the last entry that carried the property.
                            if (entry[ResourceStrings.GetKey(118515)] != null)
                            {
                                stamp = InstanceHolder1072.Invoke(Convert.ToString(entry[ResourceStrings.GetKey(118515)]));
                                lastDate = DateConverter.Invoke(ref stamp);
                                // Rebuilding from the date's components drops everything below one
                                // second; for example, 10:15:30.750 becomes 10:15:30. The result's
                                // Kind is Unspecified before SlotGauge is applied to it.
                                roundedDate = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day, lastDate.Hour, lastDate.Minute, lastDate.Second);
                                string lineFormat = ResourceStrings.GetKey(118542);
                                formatArgs = new object[Constants.GetResourceId(35368)];
                                stamp = SlotGauge.Invoke(ref roundedDate);
                                formatArgs[Constants.GetResourceId(35372)] = stamp.ToString(ResourceStrings.GetKey(106));
                                formatArgs[Constants.GetResourceId(35376)] = GetTimeZoneName(SlotGauge.Invoke(ref roundedDate));
                                formatArgs[Constants.GetResourceId(35380)] = lastDate.ToString(ResourceStrings.GetKey(106));
                                formatArgs[Constants.GetResourceId(35384)] = entry[ResourceStrings.GetKey(10902)];
                                value = string.Format(lineFormat, formatArgs);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            if (entry[ResourceStrings.GetKey(118603)] != null)
                            {
                                // The second property is parsed by ComponentHolder052 instead. It
                                // goes through no DateConverter step and no rounding, and it is
                                // formatted with the same line pattern as the first.
                                lastDate = ComponentHolder052.Invoke(Convert.ToString(entry[ResourceStrings.GetKey(118603)]));
                                string lineFormat = ResourceStrings.GetKey(118542);
                                formatArgs = new object[Constants.GetResourceId(35388)];
                                stamp = SlotGauge.Invoke(ref lastDate);
                                formatArgs[Constants.GetResourceId(35392)] = stamp.ToString(ResourceStrings.GetKey(106));
                                formatArgs[Constants.GetResourceId(35396)] = GetTimeZoneName(SlotGauge.Invoke(ref lastDate));
                                formatArgs[Constants.GetResourceId(35400)] = lastDate.ToString(ResourceStrings.GetKey(106));
                                formatArgs[Constants.GetResourceId(35404)] = entry[ResourceStrings.GetKey(10902)];
                                value2 = string.Format(lineFormat, formatArgs);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                report.Append(string.Format(ResourceStrings.GetKey(118628), value) + Environment.NewLine);
                report.Append(string.Format(ResourceStrings.GetKey(118691), value2) + Environment.NewLine);
            }
            catch (Exception ex)
            {
                // A failure outside the per-section catches is shown with the exception text.
                // Execution then falls through, so whatever the report holds so far is still
                // rendered below.
                MessageBox.Show(string.Format(ResourceStrings.GetKey(118754), ex));
            }

            FilterPanel.Enabled = Constants.GetResourceId(35408) != 0;
            output.BackColor = HighlightColor;
            output.ForeColor = SelfHolder392.Invoke();
            output.Text = report.ToString();
            // The two manual buttons are enabled only when the rendered text is longer than a
            // constant threshold. Otherwise their states are left unchanged.
            if (output.Text.Length > Constants.GetResourceId(35412))
            {
                manualApplyButton.Enabled = Constants.GetResourceId(35416) != 0;
                manualResetButton.Enabled = Constants.GetResourceId(35420) != 0;
            }

            messageLabel.Text = "";
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(itemCount);
            // Focus goes to SecondarySearchBox when StaticHolder059 accepts it, and to
            // selectedItem only otherwise. At most one of the two is tried.
            if (StaticHolder059.Apply(SecondarySearchBox))
            {
                bool focused = ComponentHolder084.Apply(SecondarySearchBox.Control);
            }
            else if (StaticHolder059.Apply(selectedItem))
            {
                bool focused = ComponentHolder084.Apply(selectedItem.Control);
            }

            SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
            // loadButton visibility is set again from a constant. This is reached only on paths
            // that did not return early.
            loadButton.Visible = Constants.GetResourceId(35424) != 0;
        }
    }
}
