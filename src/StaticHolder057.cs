using System;
namespace App { internal sealed class StaticHolder057 { internal static void Invoke(EventHandler handler, object sender, EventArgs e) { handler(sender, e); } } }
