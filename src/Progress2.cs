using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Keeps the sort state of the main window's grids.
    /// </summary>
    public sealed class Progress2
    {
    }
}
