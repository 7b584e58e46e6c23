using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A labelled input field of the main window.
    /// </summary>
    public sealed class ConnectionSettings2 : UserControl
    {
    }
}
