using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The directory target box: the directory jobs read its text and select its entries by index.
    /// </summary>
    public sealed class ControlHost : ComboBox
    {
    }
}
