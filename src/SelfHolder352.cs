using System.ComponentModel;
namespace App { internal sealed class SelfHolder352 { internal static void InvokeOn(BackgroundWorker worker, DoWorkEventHandler handler) { worker.DoWork += handler; } } }
