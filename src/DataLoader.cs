using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Holds the state of the main window's current data session.
    /// </summary>
    public sealed class DataLoader
    {
    }
}
