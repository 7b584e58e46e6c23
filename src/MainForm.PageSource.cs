using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The paging control that each grid load of the main window creates afresh.
        /// </summary>
        public sealed class PageSource : UserControl
        {
        }
    }
}
