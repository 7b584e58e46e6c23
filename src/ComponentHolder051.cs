namespace App { internal sealed class ComponentHolder051 { internal static object Payload; } }
