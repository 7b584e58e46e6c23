using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        // Collects the target's installed programs from its registry in the background
        // (LoadContext.CollectInstalledPrograms) and binds the result to the grid when that
        // succeeds (RefreshGrid).
        private void LoadInstalledPrograms3()
        {
            if (!BeginInventoryLoad())
            {
                return;
            }
            LoadContext programsLoad = new LoadContext();
            programsLoad.Owner = this;
            programsLoad.Grid = resultsGrid3;
            programsLoad.ResultTable = new DataTable();
            programsLoad.ServiceDisplayNames = new Dictionary<string, string>();
            programsLoad.LogLines = new List<string>();
            Loader = new PageSource();
            Loader.RefreshPaging();
            programsLoad.PageSize = Loader.PageSize;
            programsLoad.CountTask = StartInventoryWorker(programsLoad.CollectInstalledPrograms, programsLoad.RefreshGrid);
        }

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
            var scope = new ManagementScope(ResourceStrings.GetKey(740) + machine + ResourceStrings.GetKey(745) + namespacePath);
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
