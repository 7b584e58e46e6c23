using System.ComponentModel;
namespace App { internal sealed class SingletonHolder110 { internal static void InvokeOn(BackgroundWorker worker, bool value) { worker.WorkerSupportsCancellation = value; } } }
