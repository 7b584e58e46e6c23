using System.ComponentModel;
namespace App { internal sealed class Holder85 { internal static bool InvokeOn(BackgroundWorker worker) { return worker.CancellationPending; } } }
