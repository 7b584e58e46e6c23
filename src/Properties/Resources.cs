using System.Drawing;

namespace App.Properties
{
    /// <summary>
    /// The program's images and texts. The original pictures are not part of these sources: each
    /// is a blank placeholder of icon size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap InboundIcon { get { return Blank(); } }
        internal static Bitmap OutBoundUnLocked { get { return Blank(); } }
        internal static Bitmap OutBoundLocked { get { return Blank(); } }
        internal static Bitmap ProgramIcon { get { return Blank(); } }
        internal static Bitmap ProgramIcon2 { get { return Blank(); } }
        internal static Bitmap ProgramIcon3 { get { return Blank(); } }
        internal static Bitmap Hard_Drive1 { get { return Blank(); } }
        internal static Bitmap Network_Drive1 { get { return Blank(); } }
        internal static Bitmap Optical_Drive1 { get { return Blank(); } }

        // The choices that the result grid's filter box offers.
        internal static string SelectAll { get { return "Select all"; } }
        internal static string AllFiles { get { return "All files"; } }
        internal static string AllEventLogEntries { get { return "All event log entries"; } }
        internal static string NoFiles { get { return "No files"; } }
    }
}
