namespace App { internal sealed class ComponentHolder061 { internal static void Call(ChangeEventHandler handler, object sender, WatcherBinding e) { handler(sender, e); } } }
