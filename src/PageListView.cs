using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The list view that the main window fills page by page.
    /// </summary>
    public sealed class PageListView : ListView
    {
    }
}
