using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Reads values from the target computer for the main window's reports.
    /// </summary>
    public sealed class Counter
    {
    }
}
