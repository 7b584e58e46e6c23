using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Caching;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Management.Automation;
using System.ServiceProcess;

namespace App
{
    /// <summary>
    /// Static holder for settings that the static constructor fills in once, on first use of any
    /// member. Nothing here locks, so values set later from several threads are last-writer-wins.
    /// </summary>
    public static class AppSettings
    {
        #region labels

        // Global variables

        private static String baseTitle;
        private static bool useBaseTitle;
        static String logFolder;
        static String machineName;
        static String userDataPath;

        private static bool isAutoUpdate;
        private static string statusText;
        private static bool isDebugMode;
        private static bool isVerbose;
        private static string proxyAddress;
        private static string proxyUser;
        private static string proxyPassword;
        private static bool isProxyEnabled;
        private static string outputPath;
        private static string archivePath;
        private static string backupPath;
        private static string currentLabel;
        private static string previousLabel;
        private static bool isSilent;
        public static string DisplayName;
        public static int ColumnWidth;
        public static string PaddingText;

        static String dateStamp;
        private static bool curComputerWin8Plus, remComputerWin8Plus;
        private static NetworkInterface curComputerActiveNic;
        private static bool isFileWatcherRunning;
        private static DateTime dtTimeNow;

        /// <summary>
        /// Set only by the static constructor, since the setter is private. CurrentLabel takes a
        /// copy of this value at startup.
        /// </summary>
        public static string BaseTitle
        {
            get
            {
                return baseTitle;
            }
            private set
            {
                baseTitle = value;
            }
        }

        public static bool UseBaseTitle
        {
            get
            {
                return useBaseTitle;
            }
            private set
            {
                useBaseTitle = value;
            }
        }

        public static string LogFolder
        {
            get
            {
                return logFolder;
            }
            set
            {
                logFolder = value;
            }
        }

        /// <summary>
        /// Read-only from outside; assigned once during static construction.
        /// </summary>
        public static string MachineName
        {
            get
            {
                return machineName;
            }
            private set
            {
                machineName = value;
            }
        }

        /// <summary>
        /// Built in the static constructor by a chain of path calls; other code cannot reassign it.
        /// </summary>
        public static string UserDataPath
        {
            get
            {
                return userDataPath;
            }
            private set
            {
                userDataPath = value;
            }
        }

        public static bool IsAutoUpdate
        {
            get
            {
                return isAutoUpdate;
            }
            set
            {
                isAutoUpdate = value;
            }
        }

        public static string StatusText
        {
            get
            {
                return statusText;
            }
            set
            {
                statusText = value;
            }
        }

        public static bool IsDebugMode
        {
            get
            {
                return isDebugMode;
            }
            set
            {
                isDebugMode = value;
            }
        }

        public static bool IsVerbose
        {
            get
            {
                return isVerbose;
            }
            set
            {
                isVerbose = value;
            }
        }

        public static string ProxyAddress
        {
            get
            {
                return proxyAddress;
            }
            set
            {
                proxyAddress = value;
            }
        }

        public static string ProxyUser
        {
            get
            {
                return proxyUser;
            }
            set
            {
                proxyUser = value;
            }
        }

        /// <summary>
        /// Kept in memory as a plain string for the life of the process.
        /// </summary>
        public static string ProxyPassword
        {
            get
            {
                return proxyPassword;
            }
            set
            {
                proxyPassword = value;
            }
        }

        public static bool IsProxyEnabled
        {
            get
            {
                return isProxyEnabled;
            }
            set
            {
                isProxyEnabled = value;
            }
        }

        public static string OutputPath
        {
            get
            {
                return outputPath;
            }
            set
            {
                outputPath = value;
            }
        }

        public static string ArchivePath
        {
            get
            {
                return archivePath;
            }
            set
            {
                archivePath = value;
            }
        }

        public static string BackupPath
        {
            get
            {
                return backupPath;
            }
            set
            {
                backupPath = value;
            }
        }

        /// <summary>
        /// Starts out equal to BaseTitle. The banner methods print it on their fourth line, so
        /// changing it changes later banners.
        /// </summary>
        public static string CurrentLabel
        {
            get
            {
                return currentLabel;
            }
            set
            {
                currentLabel = value;
            }
        }

        /// <summary>
        /// Starts out equal to LogFolder, not to an earlier label.
        /// </summary>
        public static string PreviousLabel
        {
            get
            {
                return previousLabel;
            }
            set
            {
                previousLabel = value;
            }
        }
        /// <summary>
        /// Starts out equal to UseBaseTitle.
        /// </summary>
        public static bool IsSilent
        {
            get
            {
                return isSilent;
            }
            set
            {
                isSilent = value;
            }
        }

        // Other global variables
        public static bool CurComputerWin8Plus
        {
            get { return curComputerWin8Plus; }
            set { curComputerWin8Plus = value; }
        }

        public static bool RemComputerWin8Plus
        {
            get { return remComputerWin8Plus; }
            set { remComputerWin8Plus = value; }
        }

        public static NetworkInterface CurComputerActiveNicName
        {
            get { return curComputerActiveNic; }
            set { curComputerActiveNic = value; }
        }

        public static bool IsFileWatcherRunning
        {
            get { return isFileWatcherRunning; }
            set { isFileWatcherRunning = value; }
        }

        /// <summary>
        /// Passes through to a private property that wraps evtLogAccessible, so all three names
        /// read and write the same bool.
        /// </summary>
        public static bool isEvtLogAccessible
        {
            get { return AppSettings.isEvtLogAccessibleValue; }
            set { AppSettings.isEvtLogAccessibleValue = value; }
        }

        /// <summary>
        /// Has no setter. The value is fixed by the static constructor and reused as the rule line
        /// in every banner.
        /// </summary>
        public static string DateStamp
        {
            get { return dateStamp; }
        }

        public static DateTime DtTimeNow
        {
            get { return dtTimeNow; }
            set { dtTimeNow = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// The order matters. CurrentLabel, PreviousLabel and IsSilent copy values assigned earlier
        /// in this constructor. ColumnWidth and PaddingText measure DateStamp and CurrentLabel, so
        /// both of those must be set first. If any call here throws, the type fails to initialise
        /// and every later access throws TypeInitializationException.
        /// </summary>
        static AppSettings()
        {
            BaseTitle = BlockPool.CallOn(TitleSource.Call());
            UseBaseTitle = MemberPanel.Call();
            LogFolder = BlockPool.CallOn(SelfHolder16.Call());
            MachineName = Holder1422.Call();
            UserDataPath = BlockPool.CallOn(SelfHolder812.CallOn(PathSource.CallOn(ExplorerSlot50.Call())));
            IsAutoUpdate = Constants.GetResourceId(56) != 0;
            StatusText = "";
            IsDebugMode = Constants.GetResourceId(60) != 0;
            IsVerbose = Constants.GetResourceId(64) != 0;
            ProxyAddress = "";
            ProxyUser = "";
            ProxyPassword = "";
            IsProxyEnabled = Constants.GetResourceId(68) != 0;
            OutputPath = "";
            ArchivePath = "";
            BackupPath = "";
            // This copies the current value. Changing BaseTitle later does not update
            // CurrentLabel.
            CurrentLabel = BaseTitle;
            PreviousLabel = LogFolder;
            IsSilent = UseBaseTitle;

            // This is a run of one repeated character. Its length sets the banner width used by
            // the calculations below.
            dateStamp = CharString.Call((char)Constants.GetResourceId(72), Constants.GetResourceId(76));
            
            DisplayName = CharString.Call((char)Constants.GetResourceId(80), Constants.GetResourceId(84));
            // The width is derived from the rule length minus CurrentLabel's length plus constant
            // adjustments. If CurrentLabel is longer than the rule, the result can be zero or
            // negative.
            ColumnWidth = StaticHolder043.CallOn(DateStamp) - (Constants.GetResourceId(88) + StaticHolder043.CallOn(CurrentLabel)) + Constants.GetResourceId(92);
            // Integer division, so an odd remainder is dropped. A negative difference gives a
            // negative count, which the character-repeat call has to handle.
            PaddingText = CharString.Call((char)Constants.GetResourceId(96), (StaticHolder043.CallOn(DateStamp) - StaticHolder043.CallOn(CurrentLabel)) / Constants.GetResourceId(100));
        }

        /// <summary>
        /// Writes a five-line banner into the box: title with timestamp, rule, centred text, padded
        /// label, rule. The colour is applied before any text is appended.
        /// </summary>
        public static void AppendColoredText(RichTextBox richTextBox, Color color, string text)
        {
            // The pads are integer arithmetic on the text length. Text longer than the fixed width
            // makes them negative. rightPad is computed from leftPad, so together they absorb the
            // remainder left by the division.
            int leftPad = (Constants.GetResourceId(0) - StaticHolder043.CallOn(text) - Constants.GetResourceId(4)) / Constants.GetResourceId(8);
            int rightPad = Constants.GetResourceId(12) - leftPad - Constants.GetResourceId(16) - StaticHolder043.CallOn(text);

            SelfHolder88.CallOn(richTextBox, color);
            // Takes the time once, so the timestamp in the title line matches the moment of the
            // call.
            DateTime now = SharedInstanceHolder086.Call();
            // Each call reads the box's current text and writes back the text with a line added.
            // Appending one line at a time keeps the earlier lines in order.
            ControlTextSetter.CallOn(richTextBox, Aligner.Call(ComponentHolder111.CallOn(richTextBox), ExplorerSlot15.Call(StringFormatter.Call(ResourceStrings.GetKey(1), (object)ColumnWidth, ResourceStrings.GetKey(96)), BaseTitle, StaticHolder123.Call(ResourceStrings.GetKey(99), InstanceHolder054.Call(ref now, ResourceStrings.GetKey(106)))), NewLineProvider.Call()));
            ControlTextSetter.CallOn(richTextBox, Aligner.Call(ComponentHolder111.CallOn(richTextBox), DateStamp, NewLineProvider.Call()));
            ControlTextSetter.CallOn(richTextBox, Aligner.Call(ComponentHolder111.CallOn(richTextBox), StringFormatter2.Call(ResourceStrings.GetKey(161), CharString.Call((char)Constants.GetResourceId(20), leftPad), text, CharString.Call((char)Constants.GetResourceId(24), rightPad)), NewLineProvider.Call()));
            ControlTextSetter.CallOn(richTextBox, SelfHolder422.Call(ComponentHolder111.CallOn(richTextBox), PaddingText, CurrentLabel, NewLineProvider.Call()));
            ControlTextSetter.CallOn(richTextBox, Aligner.Call(ComponentHolder111.CallOn(richTextBox), DateStamp, NewLineProvider.Call()));
        }

        /// <summary>
        /// Builds the same five-line banner as AppendColoredText, but as a string with no colour.
        /// It uses its own constant slots for the widths and pad characters, so the two layouts can
        /// differ.
        /// </summary>
        public static string FormatLogLine(string text)
        {
            // The result starts empty, so the first line has nothing before it.
            String result = "";
            int leftPad = (Constants.GetResourceId(28) - StaticHolder043.CallOn(text) - Constants.GetResourceId(32)) / Constants.GetResourceId(36);
            int rightPad = Constants.GetResourceId(40) - leftPad - Constants.GetResourceId(44) - StaticHolder043.CallOn(text);
            DateTime now = SharedInstanceHolder086.Call();
            result = Aligner.Call(result, ExplorerSlot15.Call(StringFormatter.Call(ResourceStrings.GetKey(1), (object)ColumnWidth, ResourceStrings.GetKey(96)), BaseTitle, StaticHolder123.Call(ResourceStrings.GetKey(99), InstanceHolder054.Call(ref now, ResourceStrings.GetKey(106)))), NewLineProvider.Call());
            result = Aligner.Call(result, DateStamp, NewLineProvider.Call());
            result = Aligner.Call(result, StringFormatter2.Call(ResourceStrings.GetKey(161), CharString.Call((char)Constants.GetResourceId(48), leftPad), text, CharString.Call((char)Constants.GetResourceId(52), rightPad)), NewLineProvider.Call());
            result = SelfHolder422.Call(result, PaddingText, CurrentLabel, NewLineProvider.Call());
            result = Aligner.Call(result, DateStamp, NewLineProvider.Call());
            return result;
        }
        #endregion

        private static bool isEvtLogAccessibleValue
        {
            get { return AppSettings.evtLogAccessible; }
            set { AppSettings.evtLogAccessible = value; }
        }

        private static bool evtLogAccessible;
    }
}
