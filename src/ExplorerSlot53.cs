using System.ComponentModel;
namespace App { internal sealed class ExplorerSlot53 { internal static void InvokeOn(BackgroundWorker worker, RunWorkerCompletedEventHandler handler) { worker.RunWorkerCompleted += handler; } } }
