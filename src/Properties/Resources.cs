using System.Drawing;

namespace App.Properties
{
    /// <summary>
    /// The program's images. The original pictures are not part of these sources: each is a
    /// blank placeholder of icon size.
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
    }
}
