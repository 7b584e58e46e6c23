using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // The same notice, for a system report that is still running.
        private void ShowInfoLabel10()
        {
            ShowInfoLabel20();
        }

        // The same as SelectCell, under the name the accounts grid uses.
        private void SelectGridCell(DataGridView grid, DataGridViewCellEventArgs cell)
        {
            SelectCell(grid, new Point(cell.ColumnIndex, cell.RowIndex));
        }

        // A connected scope on the machine's namespace.
        private ManagementScope ConnectToScope(string machine, string namespacePath)
        {
            var scope = new ManagementScope(string.Format(@"\\{0}\{1}", machine, namespacePath));
            scope.Connect();
            return scope;
        }

        // A byte count as the window shows sizes.
        private string FormatBytes(double bytes)
        {
            return LicenseManager.FormatByteSize((float)bytes);
        }

        // The language that an installed program's language id names, by its display name or
        // its culture name.
        private string BuildLookupText(int lookupId, bool displayName)
        {
            var culture = new CultureInfo(lookupId);
            return displayName ? culture.DisplayName : culture.Name;
        }

        // The bytes of all files under the folder.
        private long GetFolderSize(string folderPath)
        {
            return new DirectoryInfo(folderPath).EnumerateFiles("*", SearchOption.AllDirectories).Sum(file => file.Length);
        }
    }
}
