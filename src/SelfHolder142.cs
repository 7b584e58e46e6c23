namespace App { internal sealed class SelfHolder142 { internal static bool Call(CommandRunner runner) { return runner.HasExited; } } }
