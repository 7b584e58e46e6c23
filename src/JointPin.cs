namespace App { internal sealed class JointPin { internal static void Call(ConnectionSettings settings, bool value) { settings.IsEnabled = value; } } }
