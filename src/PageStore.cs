using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Keeps the names of the main window's pages and which one is current.
    /// </summary>
    public sealed class PageStore
    {
    }
}
