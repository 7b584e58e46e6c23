using System.IO;
namespace App { internal sealed class TimerBell { internal static NotifyFilters Invoke(FileWatcher fileWatcher) { return fileWatcher.NotifyFilter; } internal static NotifyFilters Call(FileWatcher fileWatcher) { return fileWatcher.NotifyFilter; } } }
