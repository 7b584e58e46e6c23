using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The first step of Main: prepares Windows Forms before any window is created.
    /// </summary>
    internal static class StartupInitializer
    {
        internal static void Initialize()
        {
            Application.EnableVisualStyles();
        }
    }
}
