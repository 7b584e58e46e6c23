namespace App
{
    // The accessors of TaskReportBuilder's private properties, under the names its output handler
    // calls them by: each line of the tool's output sets one property, and the last line of a
    // task writes the row from all of them.
    public static partial class TaskReportBuilder
    {
        private sealed class Holder110 { internal static void Get(string value) { HostName = value; } }
        private sealed class HostNameProvider { internal static string Get() { return HostName; } }
        private sealed class ExplorerSlot76 { internal static string Get() { return Task; } }
        private sealed class SingletonHolder32 { internal static void Get(string value) { TaskName = value; } }
        private sealed class SharedInstanceHolder012 { internal static void Get(string value) { TaskName = value; } }
        private sealed class SelfHolder25 { internal static string Get() { return TaskName; } }
        private sealed class SelfHolder052 { internal static void Get(string value) { NextRunTime = value; } }
        private sealed class IconHolder { internal static string Get() { return NextRunTime; } }
        private sealed class SharedInstanceHolder093 { internal static void Get(string value) { Status = value; } }
        private sealed class SingletonHolder101 { internal static string Get() { return Status; } }
        private sealed class SingletonHolder77 { internal static void Get(string value) { LogonMode = value; } }
        private sealed class SelfHolder802 { internal static string Get() { return LogonMode; } }
    }
}
