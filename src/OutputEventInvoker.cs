using System;
namespace App { internal sealed class OutputEventInvoker { internal static void Invoke(EventHandler<LoadEventArgs> handler, object sender, LoadEventArgs e) { handler(sender, e); } } }
