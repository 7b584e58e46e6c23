namespace App { internal sealed class LexerState { internal static ManagementObjectTag InvokeOn(ConnectionSettings settings) { return settings.ComputerDirectoryEntry; } } }
