using System.IO;
namespace App { internal sealed class StepIndicator { internal static void Invoke(PathAvailabilityWatcher watcher, NotifyFilters value) { watcher.NotifyFilter = value; } internal static void Call(FileSystemWatcher watcher, NotifyFilters value) { watcher.NotifyFilter = value; } } }
