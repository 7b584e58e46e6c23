namespace App { internal sealed class RunningQuery { internal static bool Call(CommandRunner runner) { return runner.IsRunning; } } }
