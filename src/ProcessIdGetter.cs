namespace App { internal sealed class ProcessIdGetter { internal static int Call(CommandRunner runner) { return runner.ProcessId; } } }
