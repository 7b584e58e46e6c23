using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public sealed partial class IconExtractor
        {
            /// <summary>An icon location "path,index" split into its parts (ParseIconLocation).</summary>
            public struct IconLocation
            {
                public string FilePath;

                public int Index;
            }

            [DllImport("Shell32.dll", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto)]
            private static extern uint ExtractIconEx(string fileName, int iconIndex, IntPtr[] largeIcons, IntPtr[] smallIcons, uint iconCount);

            [DllImport("user32.dll", EntryPoint = "DestroyIcon", SetLastError = true)]
            private static extern int DestroyIcon(IntPtr icon);
        }
    }
}
