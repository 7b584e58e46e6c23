using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The splash screen that Program.SplashApplication shows while the main window is created.
    /// </summary>
    internal sealed class ConfigurationRecord : Form
    {
    }
}
