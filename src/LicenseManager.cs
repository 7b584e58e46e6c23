/*
 * Collects license details and machine information and turns them into display text. License data
 * comes from two assembly attributes and from an integer stamp read out of the running assembly's
 * own file bytes. Machine data comes from WMI queries through the QueryWmi overloads and from
 * registry reads on the machine named by AppSettings.CurrentLabel. A calendar view of a year is
 * also built, with computed dates marked in the grid. Shared static properties link the pieces:
 * callers fill LicenseExpires, MaxUsageDays and RemainingUsageDays before GetUsageStatusText reads
 * them, and two QueryWmi overloads write LastMgtObjColExceptionMsg. Many failures are shown in a
 * MessageBox and come back as empty, null or default results rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    public sealed partial class LicenseManager
    {
        #region Properties and Globals

        /// <summary>
        /// Shared group box slot for status display; nothing here reads or assigns it, so it stays
        /// null until other code sets it.
        /// </summary>
        public static GroupBox StatusGroupBox;

        /// <summary>
        /// Set once when the type initializes, from Constants.GetResourceId. Because the field is
        /// public and mutable, any caller can change it afterwards for all users of the class.
        /// </summary>
        public static int LicenseKeyOffset = Constants.GetResourceId(2492);

        /// <summary>
        /// Initialized the same way as LicenseKeyOffset and equally writable by any caller.
        /// </summary>
        public static int LicenseKeyLength = Constants.GetResourceId(2496);

        /// <summary>
        /// Read fresh from the executing assembly's AssemblyDescriptionAttribute on every access,
        /// so it reflects build-time metadata and never a value stored at run time.
        /// </summary>
        public static string StoredLicenseKey
        {
            get
            {
                // The inherit flag passed to GetCustomAttributes is true only when the looked-up
                // constant is non-zero.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), Constants.GetResourceId(864) != 0);
                if (attributes.Length != 0)
                {
                    // The attribute is picked by a looked-up index rather than the first element,
                    // so that index must stay below attributes.Length or the access throws
                    // IndexOutOfRangeException.
                    return ((AssemblyDescriptionAttribute)attributes[Constants.GetResourceId(868)]).Description;
                }
                // With no description attribute present, callers get an empty string instead of
                // null.
                return "";
            }
        }

        public static string StoredLicenseFile
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), Constants.GetResourceId(924) != 0);
                if (attributes.Length != 0)
                {
                    // As with StoredLicenseKey, the looked-up index must fall inside the returned
                    // attribute array.
                    return ((AssemblyCopyrightAttribute)attributes[Constants.GetResourceId(928)]).Copyright;
                }
                return "";
            }
        }

        /// <summary>
        /// Shared expiry date; GetUsageStatusText formats it, or uses a fixed text when its Year
        /// equals a looked-up constant.
        /// </summary>
        public static DateTime LicenseExpires { get; set; }

        /// <summary>
        /// Compared by GetUsageStatusText against a looked-up constant to choose between the
        /// expiry-date text and the remaining-days text.
        /// </summary>
        public static int MaxUsageDays { get; set; }

        /// <summary>
        /// Printed by GetUsageStatusText; a value of zero is swapped for a looked-up number and a
        /// different word in the status text.
        /// </summary>
        public static int RemainingUsageDays { get; set; }

        public static bool HasMaxUsageDays { get; set; }

        public static int CurrentUsageDays { get; set; }

        public static bool NewValidLicenseEntered { get; set; }

        public static string LicensedTo { get; set; }

        public static string LicensedFeature { get; set; }

        public static int NumberOfLicenses { get; set; }

        public static string LicensedDomain { get; set; }

        public static bool ISAPPSTOREAPP { get; set; }

        public static bool OffScreenCoord { get; set; }

        public static bool PrefsChangedSaved { get; set; }

        /// <summary>
        /// Filled with the full exception text, ToString including the stack trace, by the QueryWmi
        /// overloads that take LogErrors when LogErrors is false. It is never cleared, so it keeps
        /// the last such failure even after later queries succeed.
        /// </summary>
        public static string LastMgtObjColExceptionMsg { get; set; }

        #endregion

        #region Supporting methods

        /// <summary>
        /// Reads a leading block of the running assembly file, takes an int32 from it as an offset,
        /// reads a second int32 at that offset plus a fixed amount as a count of seconds, and adds
        /// those seconds to a fixed base DateTime. The result is then shifted by the local zone's
        /// UTC offset.
        /// </summary>
        public static DateTime ReadLicenseExpiry()
        {
            // Location is the path of the loaded assembly file on disk, so the bytes read are
            // those of the file the process is running from.
            string location = Assembly.GetExecutingAssembly().Location;
            // Both int32 reads below must fall inside this buffer; if headerOffset plus the fixed
            // amount plus four exceeds its length, BitConverter.ToInt32 throws.
            byte[] buffer = new byte[Constants.GetResourceId(872)];
            Stream stream = null;
            try
            {
                stream = File.Open(location, FileMode.Open, FileAccess.Read);
                // The return value of Read is not checked, so when fewer bytes are delivered the
                // rest of the buffer keeps its zero fill and the later reads see zeros there.
                stream.Read(buffer, Constants.GetResourceId(884), Constants.GetResourceId(888));
            }
            finally
            {
                // The finally block closes the stream even when Open or Read throws; the exception
                // still reaches the caller, since there is no catch.
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // BitConverter uses the machine's byte order, which is little-endian on the x86 and
            // x64 Windows hosts this code targets.
            int headerOffset = BitConverter.ToInt32(buffer, Constants.GetResourceId(892));
            // The second read depends on the first: its position is the value just read plus a
            // fixed amount, so a zero-filled or wrong first value moves this read elsewhere in the
            // buffer.
            int seconds = BitConverter.ToInt32(buffer, headerOffset + Constants.GetResourceId(896));
            DateTime stamp = new DateTime(Constants.GetResourceId(900), Constants.GetResourceId(904), Constants.GetResourceId(908), Constants.GetResourceId(912), Constants.GetResourceId(916), Constants.GetResourceId(920));
            // AddSeconds accepts a negative count, so a negative stored value moves the stamp
            // before the base date.
            stamp = stamp.AddSeconds(seconds);
            // GetUtcOffset is evaluated at the stamp itself, so the daylight-saving rules that
            // applied on that date decide the offset.
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(stamp);
            // Only the whole-hours part of the offset is added. A zone at UTC+5:30 adds 5 hours
            // and the 30 minutes are dropped; a negative offset such as UTC-3 moves the stamp back
            // 3 hours.
            stamp = stamp.AddHours(offset.Hours);
            return stamp;
        }

        /// <summary>
        /// Maps the entry assembly's processor architecture to a display name by comparing the
        /// enum's name with three looked-up strings.
        /// </summary>
        public static string GetArchitectureName()
        {
            // GetEntryAssembly is the process's startup assembly, not this class's assembly, so
            // the result describes how the host executable was built.
            ProcessorArchitecture architecture = Assembly.GetEntryAssembly().GetName().ProcessorArchitecture;
            string archstring = "";
            string name = architecture.ToString();
            if (name != null)
            {
                // The three checks are exclusive; the first one whose looked-up name equals the
                // enum's name chooses the text.
                if (name == ResourceStrings.GetKey(692))
                {
                    archstring = ResourceStrings.GetKey(719);
                }
                else if (name == ResourceStrings.GetKey(703))
                {
                    archstring = ResourceStrings.GetKey(726);
                }
                else if (name == ResourceStrings.GetKey(710))
                {
                    archstring = ResourceStrings.GetKey(733);
                }
            }
            // Any architecture that matches none of the three names, such as an unspecified one,
            // gives an empty string.
            return archstring;
        }

        /// <summary>
        /// Runs a WMI query against the scope built from systemname and componentinterested. It
        /// returns the searcher's collection, or null when the query throws a COMException or
        /// ManagementException, in which case the message has already been shown to the user.
        /// </summary>
        public static ManagementObjectCollection QueryWmi(string systemname, string componentinterested, string querystr)
        {
            // The scope path is two looked-up fragments with systemname and componentinterested
            // placed between and after them; neither argument is checked, so empty or null values
            // flow straight into the path.
            string path = ResourceStrings.GetKey(740) + systemname + ResourceStrings.GetKey(745) + componentinterested;
            ManagementObjectCollection objs = null;
            ManagementScope scope = new ManagementScope(path);
            // When AppSettings.IsProxyEnabled is true, this block is skipped: the scope keeps its
            // default options and no explicit Connect is made here.
            if (!AppSettings.IsProxyEnabled)
            {
                if (scope.IsConnected)
                {
                    MessageBox.Show(ResourceStrings.GetKey(758));
                }
                ConnectionOptions connectionOpts = new ConnectionOptions();
                // Username, Password and Authority are taken from AppSettings.OutputPath,
                // AppSettings.BackupPath and AppSettings.ProxyUser, the last placed into a
                // looked-up format string.
                connectionOpts.Username = AppSettings.OutputPath;
                connectionOpts.Password = AppSettings.BackupPath;
                connectionOpts.Authority = string.Format(ResourceStrings.GetKey(793), AppSettings.ProxyUser);
                scope.Options = connectionOpts;
                // Connect runs before the try block, so a connection failure throws out of this
                // method to the caller instead of being shown and turned into null.
                scope.Connect();
            }

            try
            {
                ObjectQuery oq = new ObjectQuery(querystr);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(scope, oq);
                // Only exceptions thrown while building the query or calling Get are caught below;
                // anything raised later while enumerating the collection surfaces in the caller's
                // loop.
                objs = mos.Get();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (ManagementException e)
            {
                MessageBox.Show(e.Message);
            }
            // Null means the query failed and its message was shown; callers must check for null
            // before enumerating.
            return objs;
        }

        /// <summary>
        /// Same flow as the first overload, but any exception from the query is caught, and
        /// LogErrors chooses whether it is shown or quietly stored.
        /// </summary>
        public static ManagementObjectCollection QueryWmi(string systemname, string componentinterested, string querystr, bool LogErrors)
        {
            string path = ResourceStrings.GetKey(740) + systemname + ResourceStrings.GetKey(745) + componentinterested;
            ManagementObjectCollection objs = null;
            ManagementScope scope = new ManagementScope(path);
            if (!AppSettings.IsProxyEnabled)
            {
                if (scope.IsConnected)
                {
                    MessageBox.Show(ResourceStrings.GetKey(758));
                }
                ConnectionOptions connectionOpts = new ConnectionOptions();
                connectionOpts.Username = AppSettings.OutputPath;
                connectionOpts.Password = AppSettings.BackupPath;
                connectionOpts.Authority = string.Format(ResourceStrings.GetKey(793), AppSettings.ProxyUser);
                scope.Options = connectionOpts;
                scope.Connect();
            }

            try
            {
                ObjectQuery oq = new ObjectQuery(querystr);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(scope, oq);
                objs = mos.Get();
            }
            catch (Exception e)
            {
                // With LogErrors true the message goes to a MessageBox; otherwise the full
                // exception text goes to LastMgtObjColExceptionMsg and nothing is displayed.
                // Either way null is returned.
                if (LogErrors)
                    MessageBox.Show(e.Message);
                else
                    LastMgtObjColExceptionMsg = e.ToString();
            }
            // As in the first overload, Connect sits outside the try, so connection failures still
            // throw regardless of LogErrors.
            return objs;
        }

        /// <summary>
        /// Runs the query with caller-supplied EnumerationOptions. Unlike the first two overloads,
        /// it sets impersonation and packet-privacy authentication instead of explicit credentials,
        /// and it never calls Connect itself.
        /// </summary>
        public static ManagementObjectCollection QueryWmi(string systemname, string componentinterested, string querystr, EnumerationOptions EnumerateOptions)
        {
            string path = ResourceStrings.GetKey(740) + systemname + ResourceStrings.GetKey(745) + componentinterested;
            ManagementObjectCollection objs = null;
            ManagementScope scope = new ManagementScope(path);
            // When AppSettings.IsProxyEnabled is true the scope keeps default options, as in the
            // other overloads.
            if (!AppSettings.IsProxyEnabled)
            {
                ConnectionOptions connectionOpts = new ConnectionOptions();
                // Impersonate lets the remote side act with the caller's identity, and
                // PacketPrivacy encrypts the traffic; both are standard ConnectionOptions
                // settings.
                connectionOpts.Impersonation = ImpersonationLevel.Impersonate;
                connectionOpts.Authentication = AuthenticationLevel.PacketPrivacy;
                ConnectionOptions connOptions = connectionOpts;
                scope.Options = connOptions;
            }

            try
            {
                ObjectQuery oq = new ObjectQuery(querystr);
                // The EnumerationOptions object is handed straight to the searcher, so settings
                // such as timeouts or forward-only behaviour follow whatever the caller passed.
                ManagementObjectSearcher mos = new ManagementObjectSearcher(scope, oq, EnumerateOptions);
                objs = mos.Get();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (ManagementException e)
            {
                MessageBox.Show(e.Message);
            }
            // Null again signals a query failure that has already been shown in a MessageBox.
            return objs;
        }

        /// <summary>
        /// Combines the third overload's connection settings and EnumerationOptions with the second
        /// overload's LogErrors handling, catching every exception type from the query.
        /// </summary>
        public static ManagementObjectCollection QueryWmi(string systemname, string componentinterested, string querystr, bool LogErrors, EnumerationOptions EnumerateOptions)
        {
            string path = ResourceStrings.GetKey(740) + systemname + ResourceStrings.GetKey(745) + componentinterested;
            ManagementObjectCollection objs = null;
            ManagementScope scope = new ManagementScope(path);
            if (!AppSettings.IsProxyEnabled)
            {
                ConnectionOptions connectionOpts = new ConnectionOptions();
                connectionOpts.Impersonation = ImpersonationLevel.Impersonate;
                connectionOpts.Authentication = AuthenticationLevel.PacketPrivacy;
                ConnectionOptions connOptions = connectionOpts;
                scope.Options = connOptions;
            }
            try
            {
                ObjectQuery oq = new ObjectQuery(querystr);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(scope, oq, EnumerateOptions);
                objs = mos.Get();
            }
            catch (Exception e)
            {
                if (LogErrors)
                    MessageBox.Show(e.Message);
                else
                    LastMgtObjColExceptionMsg = e.ToString();
            }
            return objs;
        }

        /// <summary>
        /// Picks a unit by repeatedly dividing the byte count while its integer quotient exceeds a
        /// threshold, with each pass advancing order to the next unit string. The chosen value is
        /// then formatted with the unit from sizes[order].
        /// </summary>
        public static string FormatByteSize(float bytes)
        {
            // Five unit strings are assigned at looked-up indexes; order has to land on one of
            // them, so an input large enough to push order past the array's length throws
            // IndexOutOfRangeException.
            string[] sizes = new string[Constants.GetResourceId(948)];
            sizes[Constants.GetResourceId(952)] = ResourceStrings.GetKey(822);
            sizes[Constants.GetResourceId(956)] = ResourceStrings.GetKey(825);
            sizes[Constants.GetResourceId(960)] = ResourceStrings.GetKey(830);
            sizes[Constants.GetResourceId(964)] = ResourceStrings.GetKey(835);
            sizes[Constants.GetResourceId(968)] = ResourceStrings.GetKey(840);
            double size = Constants.GetDoubleValue(972);
            int order = Constants.GetResourceId(980);
            // The test truncates bytes divided by a divisor to int before comparing, so fractions
            // never keep the loop going on their own.
            while ((int)(bytes / Constants.GetFloatValue(1000)) > Constants.GetResourceId(1004))
            {
                // size is computed from bytes before this pass divides it, and in double
                // precision, while bytes keeps shrinking in float.
                size = bytes / Constants.GetDoubleValue(984);
                // Every pass advances order, so the number of passes equals how far past the first
                // unit the result moves.
                order += Constants.GetResourceId(992);
                bytes /= Constants.GetFloatValue(996);
            }
            // When the loop never runs, size keeps its starting value; if that equals the value
            // compared here, the untouched byte count is shown instead.
            size = size == Constants.GetDoubleValue(1008) ? bytes : size;
            // A looked-up format string combines the number and the unit, so its placeholders
            // decide rounding and layout.
            return string.Format(ResourceStrings.GetKey(845), size, sizes[order]);
        }

        /// <summary>
        /// Joins the items with separator after every item, including the last. For example
        /// {"a","b"} with "," gives "a,b," and an empty array gives "".
        /// </summary>
        public static string JoinWithSeparator(object values, string separator)
        {
            // The cast throws InvalidCastException unless values is really a string array; a null
            // values casts to null and then fails when the foreach starts.
            string[] items = (string[])values;
            string joined = "";
            foreach (string item in items)
            {
                // Repeated concatenation copies the growing string each time, so cost rises with
                // the square of the total length on long arrays.
                joined = joined + item + separator;
            }
            return joined;
        }

        /// <summary>
        /// Parses a fixed-layout timestamp into a DateTime, or returns DateTime.MinValue when the
        /// text fails the guard or has the wrong length.
        /// </summary>
        public static DateTime ParseDate(string text)
        {
            // MinValue is the not-parsed result; callers should compare against it rather than
            // expect an exception for unusable input.
            DateTime result = DateTime.MinValue;
            // Two checks are turned into 0 or 1 and compared with looked-up constants: one on
            // whether text is null, and one on where a marker character first appears in text.
            // Both must pass before any parsing.
            if ((text == null ? 1 : 0) == Constants.GetResourceId(1024) && (text.IndexOf((char)Constants.GetResourceId(1028)) == Constants.GetResourceId(1032) ? 1 : 0) == Constants.GetResourceId(1036))
            {
                // The stamp runs from a looked-up start up to the marker's position plus a fixed
                // amount, so its length depends on where the marker sits.
                string stamp = text.Substring(Constants.GetResourceId(1040), text.IndexOf((char)Constants.GetResourceId(1044)) + Constants.GetResourceId(1048));
                // Parsing goes ahead only for one exact stamp length, which keeps every
                // fixed-position Substring call below inside the string.
                if (stamp.Length == Constants.GetResourceId(1052))
                {
                    // Each field is cut at a fixed position and width and read with int.Parse, so
                    // a non-digit character throws FormatException, which this method does not
                    // catch.
                    int year = int.Parse(stamp.Substring(Constants.GetResourceId(1056), Constants.GetResourceId(1060)));
                    int month = int.Parse(stamp.Substring(Constants.GetResourceId(1064), Constants.GetResourceId(1068)));
                    int day = int.Parse(stamp.Substring(Constants.GetResourceId(1072), Constants.GetResourceId(1076)));
                    int hour = int.Parse(stamp.Substring(Constants.GetResourceId(1080), Constants.GetResourceId(1084)));
                    int minute = int.Parse(stamp.Substring(Constants.GetResourceId(1088), Constants.GetResourceId(1092)));
                    int second = int.Parse(stamp.Substring(Constants.GetResourceId(1096), Constants.GetResourceId(1100)));
                    int millisecond = int.Parse(stamp.Substring(Constants.GetResourceId(1104), Constants.GetResourceId(1108)));
                    // Field values that fail DateTime's range rules, such as month 13, throw
                    // ArgumentOutOfRangeException here instead of returning MinValue.
                    result = new DateTime(year, month, day, hour, minute, second, millisecond);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one property from each of two WMI queries on systemname and combines them into a
        /// description. The second value picks the branch, and inside the first branch the first
        /// value refines the text.
        /// </summary>
        public static string GetWmiDeviceInfo(string systemname)
        {
            string firstValue = "";
            string secondValue = "";
            string description = "";
            try
            {
                // The three-argument QueryWmi returns null on a query error after showing it,
                // which is why each collection is checked before the loop.
                ManagementObjectCollection objs = QueryWmi(systemname, ResourceStrings.GetKey(870), ResourceStrings.GetKey(881));
                if (objs != null)
                foreach (ManagementObject obj in objs)
                {
                    // When several objects come back, each one overwrites firstValue, so the last
                    // object enumerated decides the value.
                    firstValue = obj[ResourceStrings.GetKey(942)].ToString();
                }
                // A separate query is needed for the second property; its last object wins the
                // same way.
                objs = QueryWmi(systemname, ResourceStrings.GetKey(870), ResourceStrings.GetKey(957));
                if (objs != null)
                foreach (ManagementObject obj in objs)
                {
                    secondValue = obj[ResourceStrings.GetKey(1034)].ToString();
                }
                // secondValue is compared with looked-up strings; if neither query produced a
                // value, both stay empty and the final else branch applies.
                if (secondValue == ResourceStrings.GetKey(1045))
                {
                    // A default description for this branch is set first, so an unrecognised
                    // firstValue still gives text instead of an empty string.
                    description = ResourceStrings.GetKey(1076);
                    if (firstValue == ResourceStrings.GetKey(1091))
                        description = ResourceStrings.GetKey(1322);
                    else if (firstValue == ResourceStrings.GetKey(1124))
                        description = ResourceStrings.GetKey(1371);
                    else if (firstValue == ResourceStrings.GetKey(1157))
                        description = ResourceStrings.GetKey(1404);
                    else if (firstValue == ResourceStrings.GetKey(1190))
                        description = ResourceStrings.GetKey(1435);
                    else if (firstValue == ResourceStrings.GetKey(1223))
                        description = ResourceStrings.GetKey(1480);
                    else if (firstValue == ResourceStrings.GetKey(1256))
                        description = ResourceStrings.GetKey(1497);
                    else if (firstValue == ResourceStrings.GetKey(1289))
                        description = ResourceStrings.GetKey(1534);
                }
                else if (secondValue == ResourceStrings.GetKey(1569))
                {
                    description = ResourceStrings.GetKey(1616);
                }
                else if (secondValue == ResourceStrings.GetKey(1665))
                {
                    // In this branch the description is the very string secondValue was compared
                    // against.
                    description = ResourceStrings.GetKey(1665);
                }
                else
                {
                    // Every secondValue that matches none of the three strings gets this fallback
                    // text.
                    description = ResourceStrings.GetKey(1686);
                }
            }
            catch (ManagementException e)
            {
                // Only ManagementException is caught. A property that comes back null makes
                // ToString throw NullReferenceException, and that propagates to the caller, as do
                // connection failures from QueryWmi.
                MessageBox.Show(e.Message);
            }
            return description;
        }

        /// <summary>
        /// Runs one WMI query on systemname and appends a mapped label for each returned object's
        /// property, giving one concatenated string.
        /// </summary>
        public static string GetWmiDeviceList(string systemname)
        {
            string devices = "";
            try
            {
                ManagementObjectCollection objs = QueryWmi(systemname, ResourceStrings.GetKey(870), ResourceStrings.GetKey(1719));
                if (objs != null)
                foreach (ManagementObject obj in objs)
                {
                    // Each raw property value is replaced by the label paired with it; values
                    // matching none of the six strings get the fallback label.
                    string value = obj[ResourceStrings.GetKey(1806)].ToString();
                    if (value == ResourceStrings.GetKey(1827))
                        value = ResourceStrings.GetKey(1845);
                    else if (value == ResourceStrings.GetKey(1830))
                        value = ResourceStrings.GetKey(1890);
                    else if (value == ResourceStrings.GetKey(1833))
                        value = ResourceStrings.GetKey(1927);
                    else if (value == ResourceStrings.GetKey(1836))
                        value = ResourceStrings.GetKey(1962);
                    else if (value == ResourceStrings.GetKey(1839))
                        value = ResourceStrings.GetKey(1989);
                    else if (value == ResourceStrings.GetKey(1842))
                        value = ResourceStrings.GetKey(2038);
                    else
                        value = ResourceStrings.GetKey(2089);
                    // Labels are appended with nothing between them, so any separation has to come
                    // from the looked-up label texts themselves.
                    devices += value;
                }
            }
            catch (ManagementException e)
            {
                MessageBox.Show(e.Message);
            }
            // An empty string means no objects were returned or the query failed.
            return devices;
        }

        /// <summary>
        /// Lists subkey names under subKeyPath whose name contains a fixed substring. The key is
        /// opened through RegistryKey.OpenRemoteBaseKey on the machine named by
        /// AppSettings.CurrentLabel, with the hive and view chosen by hiveSelector.
        /// </summary>
        public static List<string> ListRegistrySubkeys(int hiveSelector, string subKeyPath, string keyFilter)
        {
            List<string> entries = new List<string>();
            RegistryKey key = null;
            try
            {
                // Only two selector values open a key; any other value leaves key null and the
                // method returns an empty list.
                if (hiveSelector == Constants.GetResourceId(1172))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1176), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1180)).OpenSubKey(subKeyPath);
                }
                else if (hiveSelector == Constants.GetResourceId(1184))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1188), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1192)).OpenSubKey(subKeyPath);
                }
                // OpenSubKey returns null when the path is absent, and that case also yields an
                // empty list instead of an error.
                if (key != null)
                {
                    foreach (string name in key.GetSubKeyNames())
                    {
                        if (name != null)
                        {
                            // The substring test is case-sensitive, since string.Contains compares
                            // ordinally.
                            if (name.Contains(ResourceStrings.GetKey(2146)))
                            {
                                // Each entry pairs the subkey name with a fixed second text
                                // through a shared looked-up format, the same format the
                                // value-listing methods use for name and data.
                                string entry = string.Format(ResourceStrings.GetKey(2173), name, ResourceStrings.GetKey(2192));
                                entries.Add(entry);
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught and shown with its message and stack trace; access
                // errors such as SecurityException or UnauthorizedAccessException, and a remote
                // machine that cannot be reached, propagate to the caller.
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Same flow as ListRegistrySubkeys, but with its own selector values, hive and view
        /// constants and name filter, so the two methods can target different hive and view pairs.
        /// </summary>
        public static List<string> ListRegistrySubkeysWow(int hiveSelector, string subKeyPath, string keyFilter)
        {
            List<string> entries = new List<string>();
            RegistryKey key = null;
            try
            {
                if (hiveSelector == Constants.GetResourceId(1204))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1208), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1212)).OpenSubKey(subKeyPath);
                }
                else if (hiveSelector == Constants.GetResourceId(1216))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1220), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1224)).OpenSubKey(subKeyPath);
                }
                if (key != null)
                {
                    foreach (string name in key.GetSubKeyNames())
                    {
                        if (name != null)
                        {
                            if (name.Contains(ResourceStrings.GetKey(2422)))
                            {
                                string entry = string.Format(ResourceStrings.GetKey(2173), name, ResourceStrings.GetKey(2192));
                                entries.Add(entry);
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Reads one multi-string value from a fixed key on AppSettings.CurrentLabel and returns
        /// its items as a list; an absent key or value gives an empty list.
        /// </summary>
        public static List<string> ListInstalledSoftwareKeys()
        {
            string[] names = null;
            List<string> entries = new List<string>();
            try
            {
                // This call passes no RegistryView, so the default view is used, unlike the other
                // registry methods, which pass one explicitly.
                RegistryKey key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1236), AppSettings.CurrentLabel).OpenSubKey(ResourceStrings.GetKey(2451));
                if (key != null)
                {
                    // The direct cast throws InvalidCastException if the stored value is not a
                    // string array; only IOException is caught here.
                    names = (string[])key.GetValue(ResourceStrings.GetKey(2548));
                    if (names != null)
                    {
                        // Items are copied in stored order, and duplicates or empty strings are
                        // kept as they are.
                        foreach (string name in names)
                        {
                            entries.Add(name);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Lists every value under subKeyPath as a formatted name and data pair, converting the
        /// data by its RegistryValueKind compared with looked-up kind numbers.
        /// </summary>
        public static List<string> ListRegistryValues(int hiveSelector, string subKeyPath, string keyFilter)
        {
            List<string> entries = new List<string>();
            RegistryKey key = null;
            object value = null;
            try
            {
                if (hiveSelector == Constants.GetResourceId(1248))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1252), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1256)).OpenSubKey(subKeyPath);
                }
                else if (hiveSelector == Constants.GetResourceId(1260))
                {
                    key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1264), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1268)).OpenSubKey(subKeyPath);
                }
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        if (name != null)
                        {
                            // The kind is cast to int and compared with looked-up numbers; only
                            // the Unknown case names the enum member directly.
                            RegistryValueKind kind = key.GetValueKind(name);
                            if ((int)kind == Constants.GetResourceId(1276))
                            {
                                // The value exists, so the "" default is not used. The cast to
                                // byte[] must match the stored kind or it throws.
                                value = (byte[])key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1280));
                                // BitConverter.ToString renders bytes as hyphen-separated hex
                                // pairs, so {0x0A, 0xFF} becomes "0A-FF".
                                value = BitConverter.ToString((byte[])value);
                            }
                            else if ((int)kind == Constants.GetResourceId(1284))
                            {
                                // Convert.ToInt32 accepts the boxed number GetValue returns for
                                // this kind.
                                value = Convert.ToInt32(key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1288)));
                            }
                            else if ((int)kind == Constants.GetResourceId(1292))
                            {
                                value = (string)key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1296));
                            }
                            else if ((int)kind == Constants.GetResourceId(1300))
                            {
                                value = (string[])key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1304));
                            }
                            else if ((int)kind == Constants.GetResourceId(1308))
                            {
                                // This kind's data is not read; a fixed looked-up text stands in
                                // for it.
                                value = ResourceStrings.GetKey(2603);
                            }
                            else if ((int)kind == Constants.GetResourceId(1312))
                            {
                                // Converted with Convert.ToInt64, so a 64-bit stored number keeps
                                // its full range.
                                value = Convert.ToInt64(key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1316)));
                            }
                            else if ((int)kind == Constants.GetResourceId(1320))
                            {
                                value = (string)key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1324));
                            }
                            else if (kind == RegistryValueKind.Unknown)
                            {
                                value = ResourceStrings.GetKey(2612);
                            }
                            // Every value name yields one entry, in the order GetValueNames
                            // returns them.
                            string entry = string.Format(ResourceStrings.GetKey(2173), name, value);
                            entries.Add(entry);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // As in the other registry methods, only IOException is shown here; other
                // exceptions reach the caller.
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Lists each value under subKeyPath in a fixed hive and view as a name and text pair,
        /// reading every value as a string.
        /// </summary>
        public static List<string> ListRegistryValueStrings(string subKeyPath, string keyFilter)
        {
            List<string> entries = new List<string>();
            string text = "";
            try
            {
                RegistryKey key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1332), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1336)).OpenSubKey(subKeyPath);
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        if (name != null)
                        {
                            // The kind only chooses which RegistryValueOptions to pass. Both
                            // branches cast to string, so a value whose data is not a string, such
                            // as a number or byte array, throws InvalidCastException.
                            text = (int)key.GetValueKind(name) == Constants.GetResourceId(1344)
                                ? (string)key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1352))
                                : (string)key.GetValue(name, "", (RegistryValueOptions)Constants.GetResourceId(1348));
                            // Entries use the same name and data format as ListRegistryValues.
                            string entry = string.Format(ResourceStrings.GetKey(2173), name, text);
                            entries.Add(entry);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Walks each subkey of a fixed base path and reports values whose names contain a fixed
        /// substring, each with its key path, data and the key's last write time when that can be
        /// read.
        /// </summary>
        public static List<string> ListRegistryValuesWithData()
        {
            List<string> entries = new List<string>();
            // The hive handle for NativeRegistry is built from a looked-up number, separately from
            // the RegistryHive used for the managed calls, so the two must name the same hive for
            // the timestamp to belong to the listed key.
            UIntPtr hive = new UIntPtr((uint)Constants.GetResourceId(1360));
            string lastWrite = "";
            RegistryKey root = null;
            RegistryKey subKey = null;
            object value = null;
            string basePath = ResourceStrings.GetKey(2627);
            try
            {
                // The root is opened only to list its subkey names; each subkey is then reopened
                // below from a fresh base key by its full path.
                root = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1364), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1368)).OpenSubKey(basePath);
                if (root != null)
                {
                    foreach (string subKeyName in root.GetSubKeyNames())
                    {
                        if (subKeyName != null)
                        {
                            subKey = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1376), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1380)).OpenSubKey(basePath + ResourceStrings.GetKey(2732) + subKeyName);
                            if (subKey != null)
                            {
                                // lastWrite is cleared for every subkey, so when its timestamp
                                // cannot be read the entries show empty text instead of the
                                // previous subkey's time.
                                lastWrite = "";
                                try
                                {
                                    // RegistryKey.ToString gives the key's full name, which starts
                                    // with the hive name; a looked-up prefix is stripped so the
                                    // path is relative to the hive passed to NativeRegistry.
                                    string keyPath = root.ToString().Replace(ResourceStrings.GetKey(2735), "") + ResourceStrings.GetKey(2732) + subKeyName;
                                    // Any failure here, including from the native lookup, is
                                    // swallowed by the empty catch, which leaves lastWrite empty
                                    // and lets value listing continue.
                                    DateTime written = NativeRegistry.GetKeyLastWriteTime(hive, keyPath, Constants.GetResourceId(1384));
                                    lastWrite = string.Format(ResourceStrings.GetKey(2774), written.ToString(ResourceStrings.GetKey(106)));
                                }
                                catch
                                {
                                }
                                foreach (string valueName in subKey.GetValueNames())
                                {
                                    if (valueName != null)
                                    {
                                        // The name filter is case-sensitive, as string.Contains
                                        // compares ordinally.
                                        if (valueName.Contains(ResourceStrings.GetKey(2781)))
                                        {
                                            RegistryValueKind kind = subKey.GetValueKind(valueName);
                                            if ((int)kind == Constants.GetResourceId(1392))
                                            {
                                                value = (byte[])subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1396));
                                                value = BitConverter.ToString((byte[])value);
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1400))
                                            {
                                                value = Convert.ToInt32(subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1404)));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1408))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1412));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1416))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1420));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1424))
                                            {
                                                value = ResourceStrings.GetKey(2603);
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1428))
                                            {
                                                value = Convert.ToInt64(subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1432)));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1436))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1440));
                                            }
                                            else if (kind == RegistryValueKind.Unknown)
                                            {
                                                value = ResourceStrings.GetKey(2612);
                                            }
                                            string format = ResourceStrings.GetKey(2798);
                                            // The four arguments are the subkey's full path, the
                                            // value name, the converted data and the last write
                                            // text, placed at looked-up indexes into the shared
                                            // four-field format.
                                            object[] args = new object[Constants.GetResourceId(1444)];
                                            args[Constants.GetResourceId(1448)] = basePath + ResourceStrings.GetKey(2732) + subKeyName;
                                            args[Constants.GetResourceId(1452)] = valueName;
                                            args[Constants.GetResourceId(1456)] = value;
                                            args[Constants.GetResourceId(1460)] = lastWrite;
                                            // A value whose name passes the filter produces one
                                            // entry; subkeys with no matching names add nothing.
                                            string entry = string.Format(format, args);
                                            entries.Add(entry);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Same walk as ListRegistryValuesWithData, with its own hive handle, hive and view
        /// constants, so the same base path can be listed under a different hive and view pair.
        /// </summary>
        public static List<string> ListRegistryValuesWithDataWow()
        {
            List<string> entries = new List<string>();
            UIntPtr hive = new UIntPtr((uint)Constants.GetResourceId(1472));
            string lastWrite = "";
            RegistryKey root = null;
            RegistryKey subKey = null;
            object value = null;
            string basePath = ResourceStrings.GetKey(2627);
            try
            {
                // Both the root and each subkey open use this method's constants, keeping the
                // listing inside one hive and view.
                root = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1476), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1480)).OpenSubKey(basePath);
                if (root != null)
                {
                    foreach (string subKeyName in root.GetSubKeyNames())
                    {
                        if (subKeyName != null)
                        {
                            subKey = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1488), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(1492)).OpenSubKey(basePath + ResourceStrings.GetKey(2732) + subKeyName);
                            if (subKey != null)
                            {
                                lastWrite = "";
                                try
                                {
                                    string keyPath = root.ToString().Replace(ResourceStrings.GetKey(2735), "") + ResourceStrings.GetKey(2732) + subKeyName;
                                    DateTime written = NativeRegistry.GetKeyLastWriteTime(hive, keyPath, Constants.GetResourceId(1496));
                                    lastWrite = string.Format(ResourceStrings.GetKey(2774), written.ToString(ResourceStrings.GetKey(106)));
                                }
                                catch
                                {
                                }
                                foreach (string valueName in subKey.GetValueNames())
                                {
                                    if (valueName != null)
                                    {
                                        if (valueName.Contains(ResourceStrings.GetKey(2781)))
                                        {
                                            RegistryValueKind kind = subKey.GetValueKind(valueName);
                                            if ((int)kind == Constants.GetResourceId(1504))
                                            {
                                                value = (byte[])subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1508));
                                                value = BitConverter.ToString((byte[])value);
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1512))
                                            {
                                                value = Convert.ToInt32(subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1516)));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1520))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1524));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1528))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1532));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1536))
                                            {
                                                value = ResourceStrings.GetKey(2603);
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1540))
                                            {
                                                value = Convert.ToInt64(subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1544)));
                                            }
                                            else if ((int)kind == Constants.GetResourceId(1548))
                                            {
                                                value = (string)subKey.GetValue(valueName, "", (RegistryValueOptions)Constants.GetResourceId(1552));
                                            }
                                            else if (kind == RegistryValueKind.Unknown)
                                            {
                                                value = ResourceStrings.GetKey(2612);
                                            }
                                            string format = ResourceStrings.GetKey(2798);
                                            object[] args = new object[Constants.GetResourceId(1556)];
                                            args[Constants.GetResourceId(1560)] = basePath + ResourceStrings.GetKey(2732) + subKeyName;
                                            args[Constants.GetResourceId(1564)] = valueName;
                                            args[Constants.GetResourceId(1568)] = value;
                                            args[Constants.GetResourceId(1572)] = lastWrite;
                                            string entry = string.Format(format, args);
                                            entries.Add(entry);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                string context = ResourceStrings.GetKey(2199);
                MessageBox.Show(string.Format(ResourceStrings.GetKey(2399), context, ex.Message, ex.StackTrace));
            }
            return entries;
        }

        /// <summary>
        /// Trims the identifier, applies two looked-up replacements in order, and wraps the result
        /// in a looked-up prefix and suffix.
        /// </summary>
        public static string SanitizeIdentifier(string identifier)
        {
            // A null identifier throws NullReferenceException at Trim. The second Replace works on
            // the first one's output, so swapping their order can change the result when the
            // replacements overlap.
            return ResourceStrings.GetKey(2928) + identifier.Trim().Replace(ResourceStrings.GetKey(2931), ResourceStrings.GetKey(2936)).Replace(ResourceStrings.GetKey(2941), ResourceStrings.GetKey(2946)) + ResourceStrings.GetKey(2949);
        }

        /// <summary>
        /// Reads a text value from a fixed key on machineName, splits it into a leading and a
        /// trailing number, and compares them with looked-up thresholds. Any failure returns the
        /// initial result.
        /// </summary>
        public static bool IsWindowsVersionAtLeast(string machineName)
        {
            // The starting result is whatever a looked-up constant gives, and it is returned
            // unchanged on every failure path.
            bool result = Constants.GetResourceId(1584) != 0;
            object[] parts = new object[Constants.GetResourceId(1588)];
            try
            {
                RegistryKey key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(1592), machineName, (RegistryView)Constants.GetResourceId(1596)).OpenSubKey(ResourceStrings.GetKey(2952));
                if (key != null)
                {
                    // GetValue falls back to "" when the value is absent, so version is never null
                    // here; the empty text then fails numeric conversion and lands in the catch.
                    object version = key.GetValue(ResourceStrings.GetKey(3041), "", (RegistryValueOptions)Constants.GetResourceId(1600)).ToString();
                    if (version != null)
                    {
                        char[] firstSeparator = new char[Constants.GetResourceId(1608)];
                        firstSeparator[Constants.GetResourceId(1612)] = (char)Constants.GetResourceId(1616);
                        // The leading number is the text before the first separator character.
                        parts[Constants.GetResourceId(1604)] = version.ToString().Split(firstSeparator).First();
                        char[] lastSeparator = new char[Constants.GetResourceId(1624)];
                        lastSeparator[Constants.GetResourceId(1628)] = (char)Constants.GetResourceId(1632);
                        // The trailing number is the text after the last occurrence of the second
                        // separator, so in a value with more than two parts the middle parts are
                        // skipped.
                        parts[Constants.GetResourceId(1620)] = version.ToString().Split(lastSeparator).Last();
                        int major = Convert.ToInt32(parts[Constants.GetResourceId(1636)]);
                        int minor = Convert.ToInt32(parts[Constants.GetResourceId(1640)]);
                        // The first test passes on a larger leading number alone; the second needs
                        // an equal leading number and a large enough trailing one.
                        result = (major > Constants.GetResourceId(1644) || major == Constants.GetResourceId(1648) && minor >= Constants.GetResourceId(1652))
                            ? Constants.GetResourceId(1660) != 0
                            : Constants.GetResourceId(1656) != 0;
                    }
                }
                // Any exception inside the try, including Close on a key that could not be opened
                // or a non-numeric part, lands in the empty catch and leaves the initial result.
                key.Close();
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Colours every regex match of pattern in the box's text, optionally applying a font style
        /// from a looked-up constant, and can reset the selection and scroll afterwards.
        /// </summary>
        public static void HighlightMatches(RichTextBox box, string pattern, Color color, bool bold, bool resetSelection)
        {
            // The pattern is compiled as a regular expression, so an invalid pattern throws
            // ArgumentException before any text changes.
            Regex regex = new Regex(pattern);
            foreach (Match match in regex.Matches(box.Text))
            {
                // Matches are found on the text as it is before any formatting, and formatting
                // does not change the text, so their indexes stay valid while the loop runs.
                box.Select(match.Index, match.Length);
                box.SelectionColor = color;
                if (bold)
                {
                    // A new Font is built from the box's base font, not from the match's current
                    // font, so styles already present on that text are replaced.
                    box.SelectionFont = new Font(box.Font, (FontStyle)Constants.GetResourceId(1664));
                }
            }
            // Without the reset the last match stays selected; with it the caret moves to a
            // looked-up position and the box scrolls to it.
            if (resetSelection)
            {
                box.SelectionStart = Constants.GetResourceId(1668);
                box.SelectionLength = Constants.GetResourceId(1672);
                box.ScrollToCaret();
            }
        }

        /// <summary>
        /// Replaces every regex match of find with replacement, shifting each later selection by
        /// the length change built up from earlier replacements.
        /// </summary>
        public static void ReplaceText(RichTextBox box, string find, string replacement)
        {
            int offset = Constants.GetResourceId(1676);
            // delta is the change in text length per replacement; for find "ab" and replacement
            // "xyz" it is 1.
            int delta = replacement.Length - find.Length;
            // All matches are computed once on the unchanged text, so their indexes become stale
            // as replacements land, which is why offset is needed.
            foreach (Match match in Regex.Matches(box.Text, find))
            {
                // Selection length is find.Length rather than match.Length, so find is expected to
                // match only text of its own length, as a plain literal does.
                box.Select(match.Index + offset, find.Length);
                // offset grows after the selection and before the text is replaced. With delta 1,
                // a match at index 5 preceded by two replacements is selected at 5 plus the
                // starting offset plus 2.
                offset += delta;
                box.SelectedText = replacement;
            }
        }

        /// <summary>
        /// Derives a month and day in year from a fixed chain of integer quotients and remainders
        /// of the year, then builds the date. Every step uses integer division, so fractions are
        /// dropped at each stage.
        /// </summary>
        private static DateTime GetEasterSunday(int year)
        {
            // The three remainders and quotients here split the year into the parts the later sums
            // combine.
            int golden = year % Constants.GetResourceId(1688);
            int century = year / Constants.GetResourceId(1692);
            int yearOfCentury = year % Constants.GetResourceId(1696);
            int leapCenturies = century / Constants.GetResourceId(1700);
            int centuryRemainder = century % Constants.GetResourceId(1704);
            int leapYears = yearOfCentury / Constants.GetResourceId(1708);
            int yearRemainder = yearOfCentury % Constants.GetResourceId(1712);
            int correction = (Constants.GetResourceId(1716) * century + Constants.GetResourceId(1720)) / Constants.GetResourceId(1724);
            // C# % keeps the sign of the dividend, so if the sum before it went negative this
            // intermediate could be negative, and later steps take it as it is.
            int epact = (Constants.GetResourceId(1728) * golden + century - leapCenturies - correction + Constants.GetResourceId(1732)) % Constants.GetResourceId(1736);
            int weekdayOffset = (Constants.GetResourceId(1740) * centuryRemainder + Constants.GetResourceId(1744) * leapYears - yearRemainder + Constants.GetResourceId(1748) - epact) % Constants.GetResourceId(1752);
            int adjustment = (golden + Constants.GetResourceId(1756) * epact + Constants.GetResourceId(1760) * weekdayOffset) / Constants.GetResourceId(1764);
            int total = epact + weekdayOffset - Constants.GetResourceId(1768) * adjustment - Constants.GetResourceId(1772);
            // The month comes from total with a shift and an integer division, and the day from a
            // remainder of total combined with that month.
            int month = (total + Constants.GetResourceId(1776)) / Constants.GetResourceId(1780);
            int day = (total + Constants.GetResourceId(1784) * month + Constants.GetResourceId(1788)) % Constants.GetResourceId(1792);
            // The DateTime constructor throws ArgumentOutOfRangeException if the arithmetic ever
            // produces an invalid month or day for that year.
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Computes a weekday number for a calendar date with integer arithmetic. BuildCalendarText
        /// uses it to find where each month starts in the grid and to index dayNames.
        /// </summary>
        private static int GetDayOfWeek(int day, int month, int year)
        {
            // Months up to a threshold are moved forward and counted in the previous year, and the
            // rest are moved back, which shifts the month numbering that the formula uses.
            if (month <= Constants.GetResourceId(1796))
            {
                month += Constants.GetResourceId(1800);
                year -= Constants.GetResourceId(1804);
            }
            else
            {
                month -= Constants.GetResourceId(1808);
            }
            // century and yearOfCentury come from the possibly adjusted year, so a date in an
            // early month can draw on the year before.
            int century = year / Constants.GetResourceId(1812);
            int yearOfCentury = year % Constants.GetResourceId(1816);
            // The result is a remainder, and C# % keeps the dividend's sign, so it stays strictly
            // between minus and plus the modulus; a negative sum gives a negative number.
            return ((Constants.GetResourceId(1820) * month - Constants.GetResourceId(1824)) / Constants.GetResourceId(1828) + day + yearOfCentury + yearOfCentury / Constants.GetResourceId(1832) + century / Constants.GetResourceId(1836) + Constants.GetResourceId(1840) - Constants.GetResourceId(1844) * century) % Constants.GetResourceId(1848);
        }

        /// <summary>
        /// Tests year against three divisors in nested checks and returns a looked-up constant or
        /// comparison at each exit.
        /// </summary>
        private static bool IsLeapYear(int year)
        {
            // The outer test picks between a direct constant result and the inner divisibility
            // checks.
            if (year % Constants.GetResourceId(1852) != 0)
            {
                if (year % Constants.GetResourceId(1856) == 0)
                {
                    return (year % Constants.GetResourceId(1860) == Constants.GetResourceId(1864) ? 1 : 0) == Constants.GetResourceId(1868);
                }
                return Constants.GetResourceId(1872) != 0;
            }
            return Constants.GetResourceId(1876) != 0;
        }

        /// <summary>
        /// Formats date with a looked-up pattern; mode 0 uses it as given, while a second looked-up
        /// mode converts it to local time and appends an abbreviation of the local zone's name. Any
        /// other mode returns an empty string.
        /// </summary>
        public static string FormatLocalTime(DateTime date, int mode)
        {
            string formatted = "";
            TimeZone zone = TimeZone.CurrentTimeZone;
            // The daylight or standard zone name is chosen by whether the local form of date falls
            // in daylight saving time.
            string zoneName = zone.IsDaylightSavingTime(date.ToLocalTime()) ? zone.DaylightName : zone.StandardName;
            // Every character of the looked-up string counts as a separator, since it is passed as
            // a char array.
            string[] words = zoneName.Split(ResourceStrings.GetKey(3070).ToCharArray());
            string abbreviation = "";
            foreach (string word in words)
            {
                // One character per word at a looked-up index forms the abbreviation; an empty
                // word, from two separators in a row, or a shorter word throws
                // IndexOutOfRangeException.
                abbreviation += word[Constants.GetResourceId(1900)];
            }
            // Mode 0 neither converts date to local time nor uses the abbreviation built above.
            if (mode == 0)
            {
                formatted = string.Format(ResourceStrings.GetKey(3073), date.ToString(ResourceStrings.GetKey(3088)));
            }
            else if (mode == Constants.GetResourceId(1908))
            {
                string format = ResourceStrings.GetKey(3135);
                // ToLocalTime treats a DateTime of Kind Unspecified as UTC and leaves a Local one
                // unchanged, so the caller's Kind decides whether a shift happens.
                DateTime local = date.ToLocalTime();
                formatted = string.Format(format, local.ToString(ResourceStrings.GetKey(3088)), abbreviation);
            }
            return formatted;
        }

        /// <summary>
        /// Returns a fixed-size array of dates for year, some fixed days of a month and some found
        /// by stepping from a starting day to a given weekday. BuildCalendarText reads this array
        /// by index, so slot positions must stay as they are.
        /// </summary>
        public static DateTime[] GetCalendarDates(int year)
        {
            // The array length must cover every index assigned below; an unassigned slot holds
            // default(DateTime).
            DateTime[] dates = new DateTime[Constants.GetResourceId(1912)];

            DateTime firstDate = new DateTime(year, Constants.GetResourceId(1916), Constants.GetResourceId(1920));
            // Steps from the starting day until its DayOfWeek, cast to int, equals a looked-up
            // number; DayOfWeek numbers Sunday as 0 through Saturday as 6.
            while ((int)firstDate.DayOfWeek != Constants.GetResourceId(1932))
            {
                firstDate = firstDate.AddDays(Constants.GetDoubleValue(1924));
            }
            // After the weekday is found, a fixed number of days is added, so this slot is a set
            // distance from the first matching weekday.
            firstDate = firstDate.AddDays(Constants.GetDoubleValue(1936));

            // GetEasterSunday's arithmetic result fills one slot without any weekday search.
            DateTime easter = GetEasterSunday(year);

            DateTime secondDate = new DateTime(year, Constants.GetResourceId(1944), Constants.GetResourceId(1948));
            while ((int)secondDate.DayOfWeek != Constants.GetResourceId(1960))
            {
                secondDate = secondDate.AddDays(Constants.GetDoubleValue(1952));
            }

            DateTime thirdDate = new DateTime(year, Constants.GetResourceId(1964), Constants.GetResourceId(1968));
            while ((int)thirdDate.DayOfWeek != Constants.GetResourceId(1980))
            {
                thirdDate = thirdDate.AddDays(Constants.GetDoubleValue(1972));
            }

            DateTime fourthDate = new DateTime(year, Constants.GetResourceId(1984), Constants.GetResourceId(1988));
            while ((int)fourthDate.DayOfWeek != Constants.GetResourceId(2000))
            {
                fourthDate = fourthDate.AddDays(Constants.GetDoubleValue(1992));
            }

            DateTime fifthDate = new DateTime(year, Constants.GetResourceId(2004), Constants.GetResourceId(2008));
            while ((int)fifthDate.DayOfWeek != Constants.GetResourceId(2020))
            {
                fifthDate = fifthDate.AddDays(Constants.GetDoubleValue(2012));
            }
            fifthDate = fifthDate.AddDays(Constants.GetDoubleValue(2024));

            // Slots are assigned at looked-up indexes; holiday numbering in BuildCalendarText
            // counts from these positions.
            dates[Constants.GetResourceId(2032)] = new DateTime(year, Constants.GetResourceId(2036), Constants.GetResourceId(2040));
            dates[Constants.GetResourceId(2044)] = firstDate;
            dates[Constants.GetResourceId(2048)] = easter;
            dates[Constants.GetResourceId(2052)] = secondDate;
            dates[Constants.GetResourceId(2056)] = new DateTime(year, Constants.GetResourceId(2060), Constants.GetResourceId(2064));
            dates[Constants.GetResourceId(2068)] = thirdDate;
            dates[Constants.GetResourceId(2072)] = fourthDate;
            dates[Constants.GetResourceId(2076)] = fifthDate;
            dates[Constants.GetResourceId(2080)] = new DateTime(year, Constants.GetResourceId(2084), Constants.GetResourceId(2088));
            dates[Constants.GetResourceId(2092)] = new DateTime(year, Constants.GetResourceId(2096), Constants.GetResourceId(2100));
            dates[Constants.GetResourceId(2104)] = new DateTime(year, Constants.GetResourceId(2108), Constants.GetResourceId(2112));
            // The same year always yields the same array, since nothing here depends on the
            // current date.
            return dates;
        }

        /// <summary>
        /// Builds a plain-text calendar for year, laid out in bands of months side by side, where
        /// each week line holds one week of every month in the band. Today's date and the dates
        /// from GetCalendarDates are replaced by markers, and notes are added beside certain
        /// months.
        /// </summary>
        public static StringBuilder BuildCalendarText(int year)
        {
            // Month names sit at looked-up indexes and are read in order through monthIndex, which
            // keeps counting across bands.
            string[] monthNames = new string[Constants.GetResourceId(2116)];
            monthNames[Constants.GetResourceId(2120)] = ResourceStrings.GetKey(3150);
            monthNames[Constants.GetResourceId(2124)] = ResourceStrings.GetKey(3165);
            monthNames[Constants.GetResourceId(2128)] = ResourceStrings.GetKey(3182);
            monthNames[Constants.GetResourceId(2132)] = ResourceStrings.GetKey(3193);
            monthNames[Constants.GetResourceId(2136)] = ResourceStrings.GetKey(3204);
            monthNames[Constants.GetResourceId(2140)] = ResourceStrings.GetKey(3211);
            monthNames[Constants.GetResourceId(2144)] = ResourceStrings.GetKey(3220);
            monthNames[Constants.GetResourceId(2148)] = ResourceStrings.GetKey(3229);
            monthNames[Constants.GetResourceId(2152)] = ResourceStrings.GetKey(3242);
            monthNames[Constants.GetResourceId(2156)] = ResourceStrings.GetKey(3261);
            monthNames[Constants.GetResourceId(2160)] = ResourceStrings.GetKey(3276);
            monthNames[Constants.GetResourceId(2164)] = ResourceStrings.GetKey(3293);

            // dayNames is indexed with GetDayOfWeek results, so its length must cover every value
            // that method returns for the dates passed in.
            string[] dayNames = new string[Constants.GetResourceId(2168)];
            dayNames[Constants.GetResourceId(2172)] = ResourceStrings.GetKey(3310);
            dayNames[Constants.GetResourceId(2176)] = ResourceStrings.GetKey(3317);
            dayNames[Constants.GetResourceId(2180)] = ResourceStrings.GetKey(3324);
            dayNames[Constants.GetResourceId(2184)] = ResourceStrings.GetKey(3331);
            dayNames[Constants.GetResourceId(2188)] = ResourceStrings.GetKey(3338);
            dayNames[Constants.GetResourceId(2192)] = ResourceStrings.GetKey(3345);
            dayNames[Constants.GetResourceId(2196)] = ResourceStrings.GetKey(3352);

            StringBuilder sB = new StringBuilder();
            // columns sets how many months share a band; the month-number arithmetic below depends
            // on it.
            int columns = Constants.GetResourceId(2200);
            int monthIndex = Constants.GetResourceId(2204);
            // The dates are computed once per call and reused for every cell and note.
            DateTime[] holidays = GetCalendarDates(year);
            DateTime today = DateTime.Today;

            sB.Append(string.Format(ResourceStrings.GetKey(3359), year) + Environment.NewLine);
            // Each pass produces one band: a separator line, the month-name header, the weekday
            // header and the week lines.
            for (int row = Constants.GetResourceId(2208); row <= Constants.GetResourceId(2476); row += Constants.GetResourceId(2472))
            {
                sB.Append(ResourceStrings.GetKey(3372) + Environment.NewLine);
                // monthIndex is not reset per band, so the second band's headers continue with the
                // month names after the first band's.
                for (int column = Constants.GetResourceId(2212); column <= columns + Constants.GetResourceId(2244); column += Constants.GetResourceId(2240))
                {
                    string monthName = monthNames[monthIndex];
                    monthIndex += Constants.GetResourceId(2216);
                    // Centres the name: half the spare width plus a fixed margin goes before it,
                    // and trailing takes the rest, so each header cell has a fixed total width.
                    int padding = (Constants.GetResourceId(2220) - monthName.Length) / Constants.GetResourceId(2224) + Constants.GetResourceId(2228);
                    sB.Append(ResourceStrings.GetKey(3586));
                    // A format string is assembled at run time with padding as its width, so the
                    // padding length is set per month.
                    sB.Append(string.Format(ResourceStrings.GetKey(3591) + padding.ToString() + ResourceStrings.GetKey(96), ""));
                    sB.Append(string.Format(monthName, new object[Constants.GetResourceId(2232)]));
                    // trailing is the header width minus the name and the leading padding; a name
                    // wider than the header makes it negative.
                    int trailing = Constants.GetResourceId(2236) - monthName.Length - padding;
                    sB.Append(string.Format(ResourceStrings.GetKey(3591) + trailing.ToString() + ResourceStrings.GetKey(96), ResourceStrings.GetKey(3598)));
                }
                sB.Append(Environment.NewLine);
                sB.Append(ResourceStrings.GetKey(3609) + Environment.NewLine);
                // One weekday header block is written per month column in the band.
                for (int column = Constants.GetResourceId(2248); column <= columns + Constants.GetResourceId(2256); column += Constants.GetResourceId(2252))
                {
                    sB.Append(ResourceStrings.GetKey(3823));
                }
                sB.Append(Environment.NewLine);
                // Each pass writes one text line holding the same week row of every month in the
                // band.
                for (int week = Constants.GetResourceId(2260); week <= Constants.GetResourceId(2468); week += Constants.GetResourceId(2464))
                {
                    for (int column = Constants.GetResourceId(2264); column <= columns + Constants.GetResourceId(2460); column += Constants.GetResourceId(2456))
                    {
                        // The month number for this column comes from the column and, for bands
                        // after the first, an added shift by columns.
                        int month = row == 0
                            ? column + Constants.GetResourceId(2276)
                            : column + Constants.GetResourceId(2268) + columns + Constants.GetResourceId(2272);
                        sB.Append(string.Format(ResourceStrings.GetKey(3586), new object[Constants.GetResourceId(2280)]));
                        // One band's month number is recomputed with a different formula,
                        // overriding the value chosen above.
                        if (row == Constants.GetResourceId(2284))
                        {
                            month = column + Constants.GetResourceId(2288) + columns + Constants.GetResourceId(2292);
                        }
                        // DaysInMonth caps the day numbers printed for this month.
                        int daysInMonth = DaysInMonth(month, year);
                        for (int weekday = Constants.GetResourceId(2296); weekday <= Constants.GetResourceId(2344); weekday += Constants.GetResourceId(2340))
                        {
                            // The day for a cell is its grid position, week times the row width
                            // plus the weekday, shifted by the weekday on which the month starts.
                            // Cells before the first day or after the last fall outside the
                            // accepted range and print as blanks.
                            int day = week * Constants.GetResourceId(2300) + weekday + Constants.GetResourceId(2304) - GetDayOfWeek(Constants.GetResourceId(2308), month, year);
                            if (day > Constants.GetResourceId(2312) && day <= daysInMonth)
                            {
                                // Today is tested first and continue skips the holiday check, so
                                // today's marker takes the place of any holiday marker on the same
                                // day.
                                if (today.Year == year && today.Month == month && today.Day == day)
                                {
                                    sB.Append(string.Format(ResourceStrings.GetKey(3878), ResourceStrings.GetKey(3889)));
                                    continue;
                                }
                                bool marked = Constants.GetResourceId(2316) != 0;
                                // Each slot of holidays is checked against this day; a match
                                // writes a number derived from the slot index instead of the day.
                                for (int holiday = Constants.GetResourceId(2320); holiday < Constants.GetResourceId(2336); holiday += Constants.GetResourceId(2332))
                                {
                                    if (year == holidays[holiday].Year && month == holidays[holiday].Month && day == holidays[holiday].Day)
                                    {
                                        sB.Append(string.Format(ResourceStrings.GetKey(3878), Constants.GetResourceId(2324) + holiday));
                                        marked = Constants.GetResourceId(2328) != 0;
                                    }
                                }
                                // Plain day numbers are written only when no slot matched.
                                if (!marked)
                                {
                                    sB.Append(string.Format(ResourceStrings.GetKey(3878), day));
                                }
                            }
                            else
                            {
                                // Blank cells keep the columns aligned for days outside the month.
                                sB.Append(ResourceStrings.GetKey(3894));
                            }
                        }
                        // A separator follows each month's block so the notes and the next month
                        // start in a fixed position.
                        sB.Append(ResourceStrings.GetKey(3901));
                        // For three chosen months, particular week lines get a note after that
                        // month's block, drawn from holidays dates or from dayNames at
                        // GetDayOfWeek of fixed days.
                        if (month == Constants.GetResourceId(2348))
                        {
                            if (week == 0)
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(3910), dayNames[GetDayOfWeek(Constants.GetResourceId(2352), Constants.GetResourceId(2356), year)]));
                            }
                            if (week == Constants.GetResourceId(2360))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(3975), holidays[Constants.GetResourceId(2364)].ToString(ResourceStrings.GetKey(4028))));
                            }
                            if (week == Constants.GetResourceId(2368))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4041), holidays[Constants.GetResourceId(2372)].ToString(ResourceStrings.GetKey(4028))));
                            }
                        }
                        if (month == Constants.GetResourceId(2376))
                        {
                            if (week == 0)
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4096), holidays[Constants.GetResourceId(2380)].ToString(ResourceStrings.GetKey(4028))));
                            }
                            if (week == Constants.GetResourceId(2384))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4153), dayNames[GetDayOfWeek(Constants.GetResourceId(2388), Constants.GetResourceId(2392), year)]));
                            }
                            if (week == Constants.GetResourceId(2396))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4212), holidays[Constants.GetResourceId(2400)].ToString(ResourceStrings.GetKey(4028))));
                            }
                        }
                        if (month == Constants.GetResourceId(2404))
                        {
                            if (week == 0)
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4269), holidays[Constants.GetResourceId(2408)].ToString(ResourceStrings.GetKey(4028))));
                            }
                            if (week == Constants.GetResourceId(2412))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4320), holidays[Constants.GetResourceId(2416)].ToString(ResourceStrings.GetKey(4028))));
                            }
                            if (week == Constants.GetResourceId(2420))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4385), dayNames[GetDayOfWeek(Constants.GetResourceId(2424), Constants.GetResourceId(2428), year)]));
                            }
                            if (week == Constants.GetResourceId(2432))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4454), dayNames[GetDayOfWeek(Constants.GetResourceId(2436), Constants.GetResourceId(2440), year)]));
                            }
                            if (week == Constants.GetResourceId(2444))
                            {
                                sB.Append(string.Format(ResourceStrings.GetKey(4519), dayNames[GetDayOfWeek(Constants.GetResourceId(2448), Constants.GetResourceId(2452), year)]));
                            }
                        }
                    }
                    // One line ends after every month in the band has written this week row.
                    sB.Append(Environment.NewLine);
                }
                // A closing line ends each band.
                sB.Append(ResourceStrings.GetKey(4578) + Environment.NewLine);
            }
            return sB;
        }

        /// <summary>
        /// Builds a status line from shared license state, so LicenseExpires, MaxUsageDays and
        /// RemainingUsageDays must be set before the call.
        /// </summary>
        public static string GetUsageStatusText()
        {
            string status = "";
            // A MaxUsageDays equal to this looked-up constant selects the expiry-date text instead
            // of the day-count text.
            if (MaxUsageDays == Constants.GetResourceId(2480))
            {
                DateTime expires = LicenseExpires;
                string text;
                // An expiry whose Year equals a looked-up constant gets fixed text instead of a
                // formatted date.
                if (expires.Year == Constants.GetResourceId(2484))
                {
                    text = ResourceStrings.GetKey(4792);
                }
                else
                {
                    string format = ResourceStrings.GetKey(4837);
                    DateTime expiry = LicenseExpires;
                    // The expiry date is printed with a looked-up date pattern.
                    text = string.Format(format, expiry.ToString(ResourceStrings.GetKey(106)));
                }
                status = text;
            }
            else
            {
                // When RemainingUsageDays is zero, a looked-up number and one word are shown;
                // otherwise the real count and another word fill the format.
                status = string.Format(ResourceStrings.GetKey(4882),
                    RemainingUsageDays == 0 ? Constants.GetResourceId(2488) : RemainingUsageDays,
                    RemainingUsageDays == 0 ? ResourceStrings.GetKey(4954) : ResourceStrings.GetKey(4945));
            }
            // Every path assigns status, so the result is never null, though a looked-up format
            // may still produce an empty string.
            return status;
        }

        #endregion
    }
}
