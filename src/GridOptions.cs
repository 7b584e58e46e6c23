using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The busy indicator that the main window and its tool windows show while work runs.
    /// </summary>
    public sealed class GridOptions : Control
    {
    }
}
