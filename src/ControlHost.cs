using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Hosts the directory target that the directory searches read.
    /// </summary>
    public sealed class ControlHost : UserControl
    {
    }
}
