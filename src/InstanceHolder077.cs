using System.ComponentModel;
namespace App { internal sealed class InstanceHolder077 { internal static void InvokeOn(BackgroundWorker worker, object argument) { worker.RunWorkerAsync(argument); } } }
