using System.IO;

namespace App
{
    public sealed partial class MainForm
    {
        // A file or folder event of the folder watcher: its change, its name and its path go
        // into the log.
        private void ReportExportError(object sender, ErrorEventArgs2 e)
        {
            var args = (FileSystemEventArgs)e.Arguments;
            PostLogEntry(args.ChangeType.ToString(), args.Name, args.FullPath);
        }

        // An item created under the watched folder.
        private void ReportSyncError(object sender, ErrorEventArgs2 e)
        {
            ReportExportError(sender, e);
        }

        // An item deleted under the watched folder.
        private void ReportAccessError(object sender, ErrorEventArgs2 e)
        {
            ReportExportError(sender, e);
        }

        // A renamed item: its old name and its new path.
        private void ReportLoadError(object sender, ErrorEventArgs2 e)
        {
            var args = (RenamedEventArgs)e.Arguments;
            PostLogEntry(args.ChangeType.ToString(), args.OldName, args.FullPath);
        }

        // The watcher has started on its folder.
        private void ReportParseError(object sender, ErrorEventArgs2 e)
        {
            PostLogEntry(e.ArgType.ToString(), e.Watcher.Path, e.Watcher.Filter);
        }

        // The watcher failed: the error and the folder.
        private void ReportSaveError(object sender, ErrorEventArgs2 e)
        {
            var args = (ErrorEventArgs)e.Arguments;
            PostLogEntry(e.ArgType.ToString(), args.GetException().Message, e.Watcher.Path);
        }

        // The watched folder became available or unavailable.
        private void ShowPathStatus(object sender, ErrorEventArgs2 e)
        {
            var args = (PathAvailabilityEventArgs)e.Arguments;
            PostLogEntry(e.ArgType.ToString(), e.Watcher.Path, args.PathIsAvailable.ToString());
        }
    }
}
