namespace App { internal sealed class SecretStore { internal static string Password; } }
